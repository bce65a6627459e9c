/*
 * Tests the ROC_ETIP node page, its tag files and the tag-file editor. With also passes the
 * driver's IDriverAPIs, whose indexer reads the saved "[node]" keys. Tag files live in the
 * driver's EXT data under a model number and appear in the page as "TagData" plus that number:
 * Files writes them with a use count, while Load and Count reopen the EXT data to see what a save
 * left there. Buttons that open modal windows are clicked inside Dialogs, whose timer answers
 * those windows while the click blocks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BradeVel.BaseClasses.EditDriver;
using BradeVel.Drivers.ROC_ETIP;
using Xunit;
using static Tests.Drivers;

namespace Tests
{
	/// <summary>
	/// 014 ROC_ETIP's node page, tag files and tag-file editor as the editor reaches them through
	/// DriverProperty, on the native stand-in ROC_ETIP.w32. Modal windows are answered by Dialogs().
	/// </summary>
	public class P014_RocEtipTests
	{
		static void With(Action<BradeVel.Drivers.ROC_ETIP.DriverProperty, uint, IDriverAPIs> job)
		{
			Drivers.With(new BradeVel.Drivers.ROC_ETIP.DriverProperty(), "ROC_ETIP", (dp, id) => job(dp, id, dp.DriverAPIs(id)));
		}

		static Control Ctl(Control root, string name)
		{
			// Find searches all descendants; [0] throws when no control has that name.
			return root.Controls.Find(name, true)[0];
		}

		static void Click(Control root, string name)
		{
			((Button)Ctl(root, name)).PerformClick();
		}

		/// <summary>The node page, shown without blocking, loaded and handed the addresses in use.</summary>
		static DriverControl Page(BradeVel.Drivers.ROC_ETIP.DriverProperty dp, uint id, params AddressInformation[] addrs)
		{
			// The page goes on a shown form before loading; the address array passed in is the one
			// tests later read back, so changes the page makes to its entries' Model and Name show
			// there.
			var page = (DriverControl)dp.NewGUI(id, "guimachinelan");
			var form = new Form();
			form.Controls.Add(page);
			form.Show();
			Assert.Equal(0u, page.UpdateData(false));
			page.NotifyUsingAddressName("PLC1", addrs);
			return page;
		}

		/// <summary>
		/// Runs body and answers each modal window it opens, in order, with the next step (a window
		/// left open is closed). Returns the texts of each window.
		/// </summary>
		static List<string> Dialogs(Action body, params Action<Form>[] steps)
		{
			// seen collects one text per window, next holds the answers in order, and done keeps a
			// window from being handled on a later tick.
			var seen = new List<string>();
			var next = new Queue<Action<Form>>(steps);
			var done = new HashSet<Form>();
			// Ticks run while a modal window's own message loop is pumping, so they reach windows
			// opened by body. A body that opens no window returns with seen empty.
			var timer = new Timer { Interval = 20 };
			timer.Tick += (s, e) =>
			{
				foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible && done.Add(f)).ToArray())
				{
					// The window's title and every control's text are recorded before the step
					// acts on it.
					seen.Add(f.Text + ": " + string.Join(" ", Controls(f).Select(c => c.Text)));
					// Once the steps run out, a window is closed unanswered.
					if (next.Count > 0) next.Dequeue()(f);
					if (f.Visible) f.Close();
				}
			};
			timer.Start();
			try
			{
				body();
			}
			finally
			{
				// Disposing the timer stops it firing after body returns.
				timer.Dispose();
			}
			return seen;
		}

		static Action<Form> Answer(string button)
		{
			// Stripping "&" lets "Yes" match a button captioned "&Yes"; First throws when no
			// button matches.
			return f => Controls(f).OfType<Button>().First(b => b.Text.Replace("&", "") == button).PerformClick();
		}

		static IEnumerable<Control> Controls(Control root)
		{
			// Depth-first: each control comes before its children.
			return root.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Controls(c)));
		}

		static void SetTag(Form f, string name, string type, int size)
		{
			Ctl(f, "tbTagName").Text = name;
			Ctl(f, "cbDataType").Text = type;
			((NumericUpDown)Ctl(f, "udArraySize")).Value = size;
		}

		/// <summary>Tag files in the driver's EXT data; each is used by count nodes.</summary>
		static EXTFile Files(IDriverAPIs api, int count, params string[][] files)
		{
			// Each name list becomes a new tag file with PLCVersion 17 and DINT tags of array size
			// 0, stored with SetModel and given count uses; with no lists the EXT data is only
			// loaded and saved. The tests expect the first file made this way to be model 4 and
			// the next model 5.
			var ext = new EXTFile();
			Assert.True(ext.LoadEXTFile(api, EXTFile.LAST_MODEL));
			foreach (string[] tags in files)
			{
				var storage = new DriverStorage { PLCVersion = 17 };
				Assert.True(storage.InitNew(ext));
				foreach (string t in tags) storage.Tags.Add(t, new DriverTag(t, "DINT", 0));
				Assert.True(ext.SetModel(storage.Model, storage.Name, storage.GetImage()));
				for (int i = 0; i < count; i++) ext.AddRefModel(storage.Model);
			}
			ext.SaveEXTFile();
			return ext;
		}

		static DriverStorage Load(IDriverAPIs api, ushort model)
		{
			var ext = new EXTFile();
			ext.LoadEXTFile(api, EXTFile.LAST_MODEL);
			var storage = new DriverStorage();
			// Fails the test when the EXT data holds no such model.
			Assert.True(storage.Load(ext, model));
			return storage;
		}

		static int Count(IDriverAPIs api, int model)
		{
			var ext = new EXTFile();
			ext.LoadEXTFile(api, EXTFile.LAST_MODEL);
			// Only the use count is returned; the name is dropped.
			ext.GetEXTModelInfo(model, out string name, out int count);
			return count;
		}

		[Fact]
		public void BuiltInSeriesSavesIpAddressAndSlot()
		{
			With((dp, id, api) =>
			{
				Assert.Equal("ROC", dp[id, "makername"]);
				DriverControl page = Page(dp, id);
				((ComboBox)Ctl(page, "cbPlcSeries")).SelectedIndex = 2;
				Ctl(page, "ipControl").Text = "10.0.0.5";
				((NumericUpDown)Ctl(page, "udSlotNumber")).Value = 3;
				Assert.Equal(0u, page.UpdateData(true));
				// Series index 2 uses no tag file: model "2", slot enabled and IOIFile empty.
				Assert.Equal(new[] { "2", "10.0.0.5", "1", "3", "" },
					new[] { "model", "IPAddress", "EnableSlot", "SlotNumber", "IOIFile" }.Select(k => (string)api["[node]," + k]));
				Assert.Contains("Slot number: 3", dp[id, "[node,summary]"].ToString());
			});
		}

		[Fact]
		public void NewTagFileIsCreatedEditedAndSaved()
		{
			With((dp, id, api) =>
			{
				DriverControl page = Page(dp, id);
				((ComboBox)Ctl(page, "cbPlcSeries")).SelectedIndex = 4;
				Dialogs(() => Click(page, "btNew"), f =>
				{
					SetTag(f, "Motor", "BOOL", 0);
					Click(f, "btAdd");
					SetTag(f, "Speed", "DINT", 4);
					Click(f, "btAdd");
					Click(f, "btOK");
				});
				Assert.Equal(0u, page.UpdateData(true));
				Assert.Equal("4", api["[node],model"]);
				Assert.Equal("TagData4", api["[node],IOIFile"]);
				DriverStorage storage = Load(api, 4);
				Assert.Equal(new[] { "Motor BOOL 0", "Speed DINT 4" }, storage.Tags.Values.Cast<DriverTag>().Select(t => t.Name + " " + t.DataType + " " + t.ArraySize));
				Assert.Equal(17, storage.PLCVersion);
				// The new file is model 4 with one use, the node's.
				Assert.Equal(1, Count(api, 4));
			});
		}

		[Fact]
		public void ImportKeepsControllerTagsOnlyAndReportsBadLine()
		{
			string path = Path.GetTempFileName();
			File.WriteAllLines(path, new[] { "PLCVersion=16", "# tags", "Motor,BOOL", "PRG:Main.Step,INT", "Bad name,INT", "Speed,DINT,10" });
			With((dp, id, api) =>
			{
				DriverControl page = Page(dp, id);
				((ComboBox)Ctl(page, "cbPlcSeries")).SelectedIndex = 4;
				string log = null;
				// The first step fills in the import window; a bad line makes a second window, the
				// import log, appear.
				Dialogs(() => Click(page, "btImport"), f =>
				{
					Ctl(f, "tbPath").Text = path;
					((CheckBox)Ctl(f, "chControllerOnly")).Checked = true;
					Click(f, "btOK");
				}, f =>
				{
					log = Ctl(f, "tbImportLog").Text;
					Click(f, "btOK");
				});
				Assert.Equal("Line 5 was not imported: Bad name,INT", log.Trim());
				Assert.Equal(0u, page.UpdateData(true));
				DriverStorage storage = Load(api, 4);
				Assert.Equal(new[] { "Motor", "Speed" }, storage.Tags.Keys.Cast<string>());
				// The PLC version comes from the imported file.
				Assert.Equal(16, storage.PLCVersion);

				// Without bad lines the import is saved at once, program tags included.
				File.WriteAllLines(path, new[] { "Motor,BOOL", "PRG:Main.Step,INT" });
				EXTFile ext = Files(api, 0);
				var fresh = new DriverStorage();
				Assert.True(fresh.InitNew(ext));
				// Initialize with a path imports directly and returns VALID_NO_DLG, showing no
				// window.
				Assert.Equal(INIT_RET_VALUE.VALID_NO_DLG, new IOIEntryList(new System.Collections.ArrayList())
					.Initialize(ext, new XMLFile(), fresh.Model, fresh.Name, true, true, path, IMPORT_DATA_RANGE.ALL, false));
				Assert.True(fresh.Load(ext, fresh.Model));
				Assert.Equal(2, fresh.Tags.Count);
			});
			File.Delete(path);
		}

		[Fact]
		public void SwitchingTagFileMovesUseCountsAndNodeAddresses()
		{
			With((dp, id, api) =>
			{
				// TagData4 starts with one use and TagData5 with none.
				Files(api, 1, new[] { "Motor" });
				Files(api, 0, new[] { "Motor" });
				api["[node],model"] = "4";
				var addrs = new[] { new AddressInformation(4, "[PLC1]Motor"), new AddressInformation(4, "[PLC2]Motor") };
				DriverControl page = Page(dp, id, addrs);
				// Changing the file asks first; Yes moves the PLC1 address to model 5, and the
				// PLC2 address is left on 4.
				Dialogs(() => ((ComboBox)Ctl(page, "cbIOIFile")).SelectedItem = "TagData5", Answer("Yes"));
				Assert.Equal(new ushort[] { 5, 4 }, addrs.Select(a => a.Model));
				// The file no node uses any more is offered for deletion on save: kept here.
				List<string> seen = Dialogs(() => Assert.Equal(0u, page.UpdateData(true)), Answer("No"));
				Assert.StartsWith("Delete tag files", seen.Single());
				Assert.Equal("5", api["[node],model"]);
				Assert.Equal(new[] { 0, 1 }, new[] { Count(api, 4), Count(api, 5) });
			});
		}

		[Fact]
		public void LeavingTheTagFileForTwoBuiltInSeriesAndComingBackKeepsItsUse()
		{
			With((dp, id, api) =>
			{
				Files(api, 1, new[] { "Motor" });
				api["[node],model"] = "4";
				DriverControl page = Page(dp, id);
				var series = (ComboBox)Ctl(page, "cbPlcSeries");
				series.SelectedIndex = 0;
				// Stepping through two series without a file and back to TagData4 before saving
				// leaves no file unused, so no window appears and the use count stays 1.
				series.SelectedIndex = 1;
				series.SelectedIndex = 4;
				((ComboBox)Ctl(page, "cbIOIFile")).SelectedItem = "TagData4";
				Assert.Empty(Dialogs(() => Assert.Equal(0u, page.UpdateData(true))));
				Assert.Equal(1, Count(api, 4));
			});
		}

		[Fact]
		public void RenamedInUseTagIsRenamedInHostAddresses()
		{
			With((dp, id, api) =>
			{
				Files(api, 1, new[] { "Motor", "Speed" });
				api["[node],model"] = "4";
				// Only entries on model 4 are renamed: the tag before "." is replaced, the array
				// entry names another tag and the model 0 entry is left alone.
				var addrs = new[] { new AddressInformation(4, "[PLC1]Motor.Run"), new AddressInformation(4, "[PLC1]Speed[2]"), new AddressInformation(0, "[PLC1]Motor") };
				DriverControl page = Page(dp, id, addrs);
				Dialogs(() => Click(page, "btEdit"), f =>
				{
					((ListView)Ctl(f, "lvTags")).Items[0].Selected = true;
					Ctl(f, "tbTagName").Text = "Pump";
					Click(f, "btChange");
					Click(f, "btOK");
				});
				Assert.Equal(new[] { "[PLC1]Pump.Run", "[PLC1]Speed[2]", "[PLC1]Motor" }, addrs.Select(a => a.Name));
				Assert.Equal(0u, page.UpdateData(true));
				Assert.Equal("-3", api["[node],model"]);
				Assert.Equal(new[] { "Pump", "Speed" }, Enumerable.Range(0, 2).Select(i => ((DriverTag)Load(api, 4).Tags.GetByArrayIndex(i)).Name));
				// The bracket prefix, the array index and the member after it are removed from the
				// address.
				Assert.Equal("PRG:P1.T", DriverStorage.GetTagNameFromAddress("[P]PRG:P1.T[3].x"));
			});
		}

		[Fact]
		public void NodeDeletedReleasesItsTagFile()
		{
			With((dp, id, api) =>
			{
				Files(api, 2, new[] { "Motor" });
				// Deleting a node on model 4 drops one of the two uses; model 2 is a series
				// without a file, so that call leaves the count unchanged and still returns 0.
				Assert.Equal(0u, dp.NodeDeleted(id, 4));
				Assert.Equal(0u, dp.NodeDeleted(id, 2));
				Assert.Equal(1, Count(api, 4));
			});
		}
	}
}
