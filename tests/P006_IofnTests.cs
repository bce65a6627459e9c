/*
 * Drives the iofn IodManager and its setup page through IoHost. Units are added, changed and
 * deleted by setting page controls and pressing buttons. The tests then read back the page's unit
 * list, the terminal captions with their IEC addresses, the Check report and a saved file. A new
 * tree already holds an FN-X16TS in slot 0, which the counts include until that unit is deleted.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BradeVel.IODriver.Library;
using Host;
using Xunit;

namespace Tests
{
	/// <summary>006 iofn through its IodManager and setup page as the host example drives them.</summary>
	public class P006_IofnTests
	{
		static void With(Action<IoHost> job)
		{
			IoHost host = new IoHost(typeof(iofn.IodManager), 0) { Out = TextWriter.Null };
			try
			{
				host.NewTree();
				job(host);
			}
			finally
			{
				host.Close();
			}
		}

		/// <summary>adds a unit on the setup page as a user does: type, slot number, Add</summary>
		static void Add(IoHost host, string type, string slot)
		{
			// Type and slot must both be set before Add is pressed, since Add reads them from the
			// page.
			host.Set("cbType", type);
			host.Set("tbSlot", slot);
			host.Press("Add");
		}

		/// <summary>"unit/terminal address" of every terminal</summary>
		static string[] Terminals(IoHost host)
		{
			// Level-2 nodes are terminals. Each one is shown as unit caption, "/", terminal
			// caption and IEC address, and the middle field of the address is the slot, as in
			// "Slot 1: FN-X32TS/I31 %IX.0.01.31".
			return host.Nodes(host.Tree).Where(n => n.Data.Level == 2).Select(n => host.Manager.GetCaption(1, n.ChainOfData, IodManagerBase.CaptionType.Editor)
				+ "/" + host.Manager.GetCaption(2, n.ChainOfData, IodManagerBase.CaptionType.Editor) + " " + host.Manager.GetIECAddress(2, n.ChainOfData)).ToArray();
		}

		static string[] PageList(IoHost host)
		{
			// Controls.Find searches the whole window, so lstUnits is found at any depth.
			return ((ListBox)host.ShowWindow().Controls.Find("lstUnits", true)[0]).Items.Cast<string>().ToArray();
		}

		[Fact]
		public void PageAddsChangesAndDeletesUnitsWithTheirTerminals()
		{
			With(host =>
			{
				Add(host, "FN-X32TS", "1");
				Add(host, "FN-AD04AH", "3");
				Add(host, "FN-XY08TS", "7");
				Assert.Equal(new[] { "Slot 0: FN-X16TS", "Slot 1: FN-X32TS", "Slot 3: FN-AD04AH", "Slot 7: FN-XY08TS" }, PageList(host));
				string[] t = Terminals(host);
				// The count is 16 terminals for the slot 0 unit plus 32, 4 and 16 for the three
				// added units.
				Assert.Equal(16 + 32 + 4 + 16, t.Length);
				Assert.Contains("Slot 1: FN-X32TS/I31 %IX.0.01.31", t);
				Assert.Contains("Slot 3: FN-AD04AH/CH1 %IW.0.03.01", t);
				Assert.Contains("Slot 7: FN-XY08TS/I7 %IX.0.07.07", t);
				Assert.Contains("Slot 7: FN-XY08TS/Q0 %QX.0.07.00", t);
				// Selecting an entry and pressing Delete removes that unit. Selecting another,
				// picking a new type and pressing Change replaces the unit in place, and its
				// terminals follow the new type.
				host.Set("lstUnits", "Slot 0: FN-X16TS");
				host.Press("Delete");
				host.Set("lstUnits", "Slot 3: FN-AD04AH");
				host.Set("cbType", "FN-DA02AH");
				host.Press("Change");
				Assert.Equal(new[] { "Slot 1: FN-X32TS", "Slot 3: FN-DA02AH", "Slot 7: FN-XY08TS" }, PageList(host));
				Assert.Contains("Slot 3: FN-DA02AH/CH2 %QW.0.03.02", Terminals(host));
				// After slot 0 is deleted and slot 3 becomes a two-channel output unit, 32 + 2 +
				// 16 terminals remain.
				Assert.Equal(32 + 2 + 16, Terminals(host).Length);
			});
		}

		[Fact]
		public void CheckReportsOverlappingSlotsAndSlotsPast63()
		{
			With(host =>
			{
				// Some units span several slots: slot 12 runs into 14, and 30 runs into 33. Each
				// overlapping pair is reported once, on the lower slot. The unit at 64 goes past
				// slot 63, while the unit at 60 raises no error.
				Add(host, "FN-XY32SK", "12");
				Add(host, "FN-X16TS", "14");
				Add(host, "FN-AD04AH", "60");
				Add(host, "FN-Y08RL", "64");
				Add(host, "FN-XY32SC", "30");
				Add(host, "FN-X16TS", "33");
				StringWriter report = new StringWriter();
				// Out is replaced by a StringWriter so that Check's report lines can be compared.
				host.Out = report;
				Assert.Equal(3, host.Check());
				Assert.Equal(new[] { "Slot 12: FN-XY32SK: error 6: The slot numbers of this unit overlap those of another unit.",
					"Slot 64: FN-Y08RL: error 7: The slot numbers of this unit go past slot 63.",
					"Slot 30: FN-XY32SC: error 6: The slot numbers of this unit overlap those of another unit." },
					report.ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries));
			});
		}

		[Fact]
		public void BadSlotNumberTypedOnThePageIsRefusedWithItsMessage()
		{
			With(host =>
			{
				Button add = (Button)host.ShowWindow().Controls.Find("btAdd", true)[0];
				var messages = new List<string>();
				foreach (string slot in new[] { "", "x", "-1" })
				{
					host.Set("tbSlot", slot);
					// The message box blocks PerformClick. The timer fires every 20 ms on the same
					// UI thread while the box is open, records the text of the last visible modal
					// form, and closes it so the click returns.
					Timer timer = new Timer { Interval = 20 };
					timer.Tick += (s, e) =>
					{
						Form box = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
						if (box == null)
							return;
						timer.Stop();
						// Mono's message box draws its text and keeps it in this field.
						messages.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
						box.Close();
					};
					timer.Start();
					add.PerformClick();
					timer.Dispose();
				}
				Assert.Equal(new[] { "Please enter a slot number.", "The slot number is not a number.", "The slot number is not a number." }, messages);
				// None of the three slot entries is accepted, so the tree still holds only the
				// slot 0 unit.
				Assert.Single(host.Tree.Children);
			});
		}

		[Fact]
		public void TreeAndBindingsSurviveSaveAndReload()
		{
			string file = Path.GetTempFileName();
			string[] saved = null;
			With(host =>
			{
				Add(host, "FN-Y16SK", "1");
				Add(host, "FN-HC10SK", "2");
				// A terminal can be bound by its "unit/terminal" caption. After the reload it is
				// found by its IEC address, %QX.0.01.03.
				Assert.Null(host.Bind("Slot 1: FN-Y16SK/Q3", eIoVarType.BIT, eIoInOutType.OUT, 0));
				saved = Terminals(host);
				host.Save(file);
			});
			With(host =>
			{
				host.Load(file);
				Assert.Equal(saved, Terminals(host));
				Assert.Equal(1, host.Find("%QX.0.01.03").Data.VarID);
			});
			File.Delete(file);
		}

		[Fact]
		public void TerminalsFollowTheirUnitCategory()
		{
			With(host =>
			{
				Add(host, "FN-XY08TS", "1");
				Add(host, "FN-PC10SK", "2");
				// Binding an input variable to an output bit gives error 4, and binding a bit to a
				// counter word gives error 2.
				Assert.Contains("error 4", host.Bind("%QX.0.01.00", eIoVarType.BIT, eIoInOutType.IN, 0));
				Assert.Contains("error 2", host.Bind("%QW.0.02.00", eIoVarType.BIT, eIoInOutType.NONE, 0));
				// counter words are read and written, and every one of them must be assigned
				Assert.Null(host.Bind("%QW.0.02.00", eIoVarType.WORD, eIoInOutType.IN, 0));
				Assert.Null(host.Bind("%QW.0.02.01", eIoVarType.WORD, eIoInOutType.OUT, 0));
				// With two of the counter words bound, Check is expected to count 10 - 2 remaining
				// problems.
				Assert.Equal(10 - 2, host.Check());
			});
		}
	}
}
