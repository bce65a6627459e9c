/*
 * Tests a driver whose node page keeps variable files inside the project's ext file. A
 * variable-file editor (VAREntryList) handles worksheets, variables, structures, arrays, and CSV
 * and IEC import, and device pages address either a device or a named variable. Most actions open
 * modal dialogs, so they run inside Dialogs, which polls with a timer and answers each dialog with
 * the next step built by Press or Structure. Private handlers and fields are reached by reflection
 * through Call and Get. NewExt and SavedFile prepare the ext file, and EXTFile and VARFile reread
 * it to check what was stored.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BradeVel.BaseClasses.EditDriver;
using BradeVel.Drivers.PRIVATO;
using Xunit;
using static Tests.Drivers;

namespace Tests
{
	/// <summary>
	/// 008 PRIVATO's pages and variable files as the editor reaches them through DriverProperty, on
	/// the native stand-in PRIVATO.w32. The dialogs the code opens are answered by Dialogs().
	/// </summary>
	public class P008_PrivatoTests
	{
		static void With(Action<BradeVel.Drivers.PRIVATO.DriverProperty, uint, IDriverAPIs> job)
		{
			// Wraps Drivers.With so that each job also receives the node's IDriverAPIs, which is
			// used to load and save the ext file and to set flags such as "@bool@editextfile".
			Drivers.With(new BradeVel.Drivers.PRIVATO.DriverProperty(), "PRIVATO", (dp, id) => job(dp, id, dp.DriverAPIs(id)));
		}

		const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		static object Call(object o, string method, params object[] args)
		{
			// Takes the first method, public or not, whose name and parameter count match.
			// Overloads with the same count are not told apart.
			return o.GetType().GetMethods(All).First(m => m.Name == method && m.GetParameters().Length == args.Length).Invoke(o, args);
		}

		static T Get<T>(object o, string field)
		{
			// Reads an instance field by name, private ones included. A wrong name makes GetField
			// return null, and the call then throws.
			return (T)o.GetType().GetField(field, All).GetValue(o);
		}

		static Control Ctl(Control root, string name)
		{
			// Searches every nested control and takes the first match. A name that is not found
			// throws.
			return root.Controls.Find(name, true)[0];
		}

		/// <summary>
		/// Runs body and answers each modal dialog it opens, in order of appearance, with the next
		/// step (a dialog left open by its step is closed). Returns "title: texts" of each dialog.
		/// </summary>
		static List<string> Dialogs(Action body, params Action<Form>[] steps)
		{
			var seen = new List<string>();
			var next = new Queue<Action<Form>>(steps);
			// Holds, for each dialog already answered, the number of ticks it has stayed open
			// since then. After more than 25 ticks, about half a second at 20 ms, the dialog is
			// closed so that body can still return.
			var done = new Dictionary<Form, int>();
			var timer = new Timer { Interval = 20 };
			timer.Tick += (s, e) =>
			{
				foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToArray())
				{
					if (done.ContainsKey(f))
					{
						if (++done[f] > 25) f.Close();
						continue;
					}
					done[f] = 0;
					seen.Add(f.Text + ": " + string.Join(" ", Texts(f)));
					// Once the steps run out, any further dialog is simply closed.
					Action<Form> step = next.Count > 0 ? next.Dequeue() : (x => x.Close());
					// The step is queued through BeginInvoke instead of running inside Tick, so a
					// dialog it opens is answered by a later tick.
					f.BeginInvoke((Action)(() => step(f)));	// outside Tick, so that the timer answers nested dialogs
				}
			};
			timer.Start();
			try
			{
				// body runs on the UI thread. The modal loops it starts keep pumping messages,
				// which is what lets the timer fire.
				body();
			}
			finally
			{
				timer.Dispose();
			}
			return seen;
		}

		static IEnumerable<string> Texts(Control c)
		{
			FieldInfo box = c.GetType().GetField("msgbox_text", All);	// Mono's MessageBox form
			// Yields the message-box text when the form has that field, then every non-empty label
			// text found at any depth. Dialogs records these after the title.
			return new[] { box != null ? (string)box.GetValue(c) : "" }
				.Concat(c.Controls.Cast<Control>().SelectMany(x => new[] { x is Label ? x.Text : "" }.Concat(Texts(x)))).Where(t => t != "");
		}

		/// <summary>Clicks the button whose name or text is given.</summary>
		static Action<Form> Press(string button, params string[] fill)
		{
			return f =>
			{
				// fill holds name and value pairs. A drop-down list is set by exact item text, and
				// any other control through its Text.
				for (int i = 0; i < fill.Length; i += 2)
				{
					Control c = Ctl(f, fill[i]);
					if (c is ComboBox cb && cb.DropDownStyle == ComboBoxStyle.DropDownList) cb.SelectedIndex = cb.FindStringExact(fill[i + 1]);
					else c.Text = fill[i + 1];
				}
				// A button is matched by Name or by its text with the & accelerator marker
				// removed, so "Yes" also finds "&Yes".
				Button b = AllControls(f).OfType<Button>().First(x => x.Name == button || x.Text.Replace("&", "") == button);
				b.PerformClick();
			};
		}

		static IEnumerable<Control> AllControls(Control c)
		{
			// Yields every control below c, depth first, each one before its own children.
			return c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(AllControls(x)));
		}

		[Fact]
		public void SerialPortPageIsTheBasePage()
		{
			With((dp, id, api) =>
			{
				DriverControl page = (DriverControl)dp.NewGUI(id, "guiportsio");
				// The serial page is the base PortSIOControl with no driver-specific version.
				Assert.IsType<PortSIOControl>(page);
				Assert.Equal(0u, page.UpdateData(false));
				Assert.Contains("Interface: RS232C", (string)dp.GetPropertySummary(id, "[sio,summary]"));
				Assert.Null(dp.NewGUI(id, "guiportlan"));
			});
		}

		/// <summary>
		/// The node page's New button: confirm, then the variable-file editor (answered by edit),
		/// then the page saves model, file name and use count.
		/// </summary>
		static DriverControl NewFile(BradeVel.Drivers.PRIVATO.DriverProperty dp, uint id, Action<Form> edit)
		{
			DriverControl page = (DriverControl)dp.NewGUI(id, "guimachinesio");
			Assert.Equal(0u, page.UpdateData(false));
			((CheckBox)Ctl(page, "cbVariableData")).Checked = true;
			// Call invokes the private click handler directly. The first dialog is the
			// confirmation, answered Yes, and the second is the variable-file editor, answered by
			// edit.
			List<string> seen = Dialogs(() => Call(page, "btVARFileNew_Click", page, EventArgs.Empty), Press("Yes"), edit);
			Assert.StartsWith("New variable file: Create a new variable file?", seen[0]);
			Assert.Equal(0u, page.UpdateData(true));
			return page;
		}

		[Fact]
		public void NodePageCreatesAVariableFile()
		{
			With((dp, id, api) =>
			{
				NewFile(dp, id, Press("btOK"));
				// The model is stored as a short 1 and the file name as "VarData1". Rereading the
				// ext file with LoadEXTFile(api, 32) shows one node using model 1.
				Assert.Equal(new object[] { (short)1, "VarData1" }, new[] { dp[id, "[node],model"], dp[id, "[node],VARFile"] });
				var ext = new EXTFile();
				Assert.True(ext.LoadEXTFile(api, 32));
				Assert.True(ext.GetEXTModelInfo(1, out string name, out int count));
				Assert.Equal(("VarData1", 1), (name, count));
				var var = new VARFile();
				Assert.True(var.Initialize(ext, 1));
				// A fresh variable file has no variables and no worksheets but 10 data types, so
				// user types start at index 10 in the later tests.
				Assert.Equal(new[] { 0, 0, 10 }, new[] { var.m_VAREntryCount, var.m_WorkSheetCount, (int)var.m_DataTypeCount });
				Assert.Contains("VarData1", dp.GetPropertySummary(id, "[node,summary]").ToString());
				// a project whose ext file is read-only still stores the node's own settings
				api["@bool@editextfile"] = "False";
				var page = (DriverControl)dp.NewGUI(id, "guimachinesio");
				Assert.Equal(0u, page.UpdateData(false));
				((CheckBox)Ctl(page, "cbVariableData")).Checked = false;
				Assert.Equal(0u, page.UpdateData(true));
				// Clearing cbVariableData stores model 0, even though editing of the ext file is
				// switched off.
				Assert.Equal((short)0, dp[id, "[node],model"]);
			});
		}

		/// <summary>
		/// The variable-file editor on model 1 of a fresh EXT file, shown without blocking, on the
		/// list given (0 variables, 1 structures, 2 arrays, 3 worksheets).
		/// </summary>
		static VAREntryList Editor(EXTFile ext, int list)
		{
			var editor = new VAREntryList();
			Assert.True(editor.Initialize(ext, new XMLFile(), 1, "VarData1", true, true));
			// Show is used rather than ShowDialog, so the test keeps control and works the form
			// directly.
			editor.Show();
			((ComboBox)Ctl(editor, "cbListType")).SelectedIndex = list;
			return editor;
		}

		static EXTFile NewExt(IDriverAPIs api)
		{
			var ext = new EXTFile();
			Assert.True(ext.LoadEXTFile(api, 32));
			// CreateVARFile builds the bytes of an empty file for model 1. They are stored as the
			// model's data with a use count of 1, and the ext file is not saved here.
			new VARFile().CreateVARFile(1, "VarData1", 1, out byte[] data);
			ext.SetEXTModelInfo(1, "VarData1", 1);
			ext.SetExtFileData(1, data);
			return ext;
		}

		static string[] Tree(VAREntryList editor)
		{
			// Returns the texts of the top-level nodes only.
			return ((TreeView)Ctl(editor, "tvEntryList")).Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();
		}

		static void Select(VAREntryList editor, string node)
		{
			TreeView tv = (TreeView)Ctl(editor, "tvEntryList");
			tv.SelectedNode = tv.Nodes.Cast<TreeNode>().First(n => n.Text == node);
		}

		static Action<Form> Worksheet(string res, string ws)
		{
			return Press("btOK", "tbResource", res, "tbWorksheet", ws);
		}

		[Fact]
		public void EditorAddsEditsAndDeletesWorksheetsAndVariables()
		{
			With((dp, id, api) =>
			{
				EXTFile ext = NewExt(api);
				VAREntryList editor = Editor(ext, 3);
				Button add = (Button)Ctl(editor, "btAdd");
				// "main" differs from "Main" only in case and is refused with a message, which is
				// answered OK, so only two worksheets remain.
				Dialogs(() => { add.PerformClick(); add.PerformClick(); add.PerformClick(); },
					Worksheet("Res1", "Main"), Worksheet("Res1", "Aux"), Worksheet("Res1", "main"), Press("OK"));
				Assert.Equal(new[] { "Res1.Main", "Res1.Aux" }, Tree(editor));
				Select(editor, "Res1.Aux");
				Dialogs(() => ((Button)Ctl(editor, "btDelete")).PerformClick(), Press("Yes"));
				Assert.Equal(new[] { "Res1.Main" }, Tree(editor));

				((ComboBox)Ctl(editor, "cbListType")).SelectedIndex = 0;
				// The steps answer, in order: the first variable dialog, which opens the address
				// picker through btAddress; the picker, which sets %MW3. and 100; Flag1 with a
				// typed address; and "flag1", whose clash with Flag1 brings up the message at
				// seen[4]. That message is answered OK and the dialog is then cancelled.
				List<string> seen = Dialogs(() => { add.PerformClick(); add.PerformClick(); add.PerformClick(); },
					f => { Press("btAddress", "tbVarName", "Counter1")(f); Press("btOK")(f); },
					Press("BtnEnt", "ComboDeviceType", "%MW3.", "EditAddress", "100"),
					Press("btOK", "tbVarName", "Flag1", "cbDataType", "BOOL", "tbAddress", "%MX1.100.3"),
					Press("btOK", "tbVarName", "flag1", "cbDataType", "BOOL", "tbAddress", "%MX1.1.1"), Press("OK"), Press("btCancel"));
				Assert.Equal("Add variable: A variable of this name already exists in the worksheet.", seen[4]);
				Assert.Equal(new[] { "Counter1", "Flag1" }, Tree(editor));
				VAREntry[] vars = Get<VAREntry[]>(editor, "m_MyVAREntryList");
				// Counter1 is stored with data type 1, device type 129 and address 100. Flag1 is
				// stored with data type 0, device type 128, address 100 and bit 3.
				Assert.Equal(new object[] { (ushort)1, (byte)129, 100u, (ushort)0, (byte)128, 100u, (byte)3 },
					new object[] { vars[0].m_usDataType, vars[0].m_ucDeviceType, vars[0].m_ulAddress, vars[1].m_usDataType, vars[1].m_ucDeviceType, vars[1].m_ulAddress, vars[1].m_ucBitPosition });

				Select(editor, "Counter1");
				// Double-clicking opens the edit dialog, which shows the stored address as
				// "%MW3.100". Changing it to %MW1.7 stores address 7 along with the new comment.
				Dialogs(() => Call(editor, "tvEntryList_DoubleClick", editor, EventArgs.Empty),
					f => { Assert.Equal("%MW3.100", Ctl(f, "tbAddress").Text); Press("btOK", "tbComment", "first counter", "tbAddress", "%MW1.7")(f); });
				Select(editor, "Flag1");
				Dialogs(() => ((Button)Ctl(editor, "btDelete")).PerformClick(), Press("Yes"));
				vars = Get<VAREntry[]>(editor, "m_MyVAREntryList");
				Assert.Equal(("Counter1", "first counter", 7u, 1), (vars[0].m_strVarName, vars[0].m_strComment, vars[0].m_ulAddress, vars.Length));
				// After these edits, GetFileChanged is expected to return -1.
				Assert.Equal(-1, editor.GetFileChanged());
				editor.Close();
			});
		}

		/// <summary>The structure dialog with the members given as name, type pairs.</summary>
		static Action<Form> Structure(string name, params string[] members)
		{
			return f =>
			{
				// The members are added as name and type rows straight into the dialog's private
				// DataTable before OK is pressed.
				var table = Get<System.Data.DataTable>(f, "m_DataTypeMembersTable");
				for (int i = 0; i < members.Length; i += 2) table.Rows.Add(members[i], members[i + 1]);
				Press("btOK", "tbDataType", name)(f);
			};
		}

		[Fact]
		public void EditorAddsStructuresAndArraysAndSavesThem()
		{
			With((dp, id, api) =>
			{
				EXTFile ext = NewExt(api);
				VAREntryList editor = Editor(ext, 1);
				Button add = (Button)Ctl(editor, "btAdd");
				// "Bad" takes MyStruct as a member type, but NOTYPE is unknown. The third dialog
				// is that message, answered OK, and the structure dialog is then cancelled.
				List<string> seen = Dialogs(() => { add.PerformClick(); add.PerformClick(); },
					Structure("MyStruct", "a", "INT", "b", "BOOL"), Structure("Bad", "x", "MyStruct", "y", "NOTYPE"), Press("OK"), Press("btCancel"));
				Assert.Equal("Data type: unknown data type", seen[2]);
				Assert.Equal(new[] { "MyStruct" }, Tree(editor));
				((ComboBox)Ctl(editor, "cbListType")).SelectedIndex = 2;
				// MyArr gets bounds -2..7 and element type MyStruct. Tmp is added only to be
				// deleted.
				Dialogs(() => { add.PerformClick(); add.PerformClick(); },
					Press("btOK", "tbArray", "MyArr", "udStart", "-2", "udEnd", "7", "cbDataType", "MyStruct"),
					Press("btOK", "tbArray", "Tmp", "cbDataType", "INT"));
				Select(editor, "Tmp");
				Dialogs(() => ((Button)Ctl(editor, "btDelete")).PerformClick(), Press("Yes"));
				Assert.Equal(new[] { "MyArr" }, Tree(editor));
				Select(editor, "MyArr");
				Dialogs(() => Call(editor, "tvEntryList_DoubleClick", editor, EventArgs.Empty),
					f => { Assert.Equal(new[] { "-2", "7", "MyStruct" }, new[] { Ctl(f, "udStart").Text, Ctl(f, "udEnd").Text, Ctl(f, "cbDataType").Text }); f.Close(); });

				// OK on the editor asks whether to save, and the answer is Yes. SaveEXTFile then
				// writes the ext file so that a new EXTFile can reread it.
				Dialogs(() => ((Button)Ctl(editor, "btOK")).PerformClick(), Press("Yes"));
				Assert.True(ext.SaveEXTFile());
				var reread = new EXTFile();
				reread.LoadEXTFile(api, 32);
				VARFile file = Editor(reread, 2).m_VARFile;
				// MyStruct sits at index 10 and MyArr at 11, after the 10 built-in types. MyArr
				// records element type 10 (MyStruct), start -2 and 10 elements, since 7 - (-2) + 1
				// = 10.
				VARDataType arr = file.m_stDataTypeList[11];
				Assert.Equal(new object[] { "MyStruct", (short)2, "b", "MyArr", (ushort)10, (short)-2, (ushort)10, (ushort)20 },
					new object[] { file.m_stDataTypeList[10].m_strName, file.m_stDataTypeList[10].m_sSubItemsInfo, file.m_stDataTypeList[10].m_stSubItems[1].m_strName,
						arr.m_strName, arr.m_usArrayType, arr.m_sSubItemsInfo, arr.m_usArraySize, arr.m_usDataTypeSize });
			});
		}

		/// <summary>Imports file (written from lines) into the editor as its Import button does.</summary>
		static List<string> Import(VAREntryList editor, string file, string[] lines, params Action<Form>[] steps)
		{
			File.WriteAllLines(file, lines);
			// The test writes the lines, sets the file dialog's name and calls its FileOk handler
			// directly, so no file dialog is shown.
			Get<OpenFileDialog>(editor, "ImportFileDialog").FileName = file;
			return Dialogs(() => Call(editor, "ImportFileDialog_FileOk", editor, new System.ComponentModel.CancelEventArgs()), steps);
		}

		/// <summary>Saves the failure log under the name the dialog offers.</summary>
		static void SaveLog(Form f)
		{
			// Saving under the offered name puts the log beside the imported file, where the test
			// finds it as vars.log.
			Assert.Equal("Save import error log", f.Text);
			Press("Save")(f);
		}

		[Fact]
		public void CsvImportAddsVariablesAsksBeforeOverwritingAndLogsBadRows()
		{
			With((dp, id, api) =>
			{
				// A directory named after the node id keeps this test's csv and log files apart.
				string dir = Path.Combine(Path.GetTempPath(), "p008csv" + id);
				Directory.CreateDirectory(dir);
				VAREntryList editor = Editor(NewExt(api), 0);
				// There are three valid rows, one with a short address, and a second Counter1. The
				// steps answer the first dialog, the overwrite question naming Counter1, the
				// result message (Yes leads on to the log) and the log's save dialog.
				List<string> seen = Import(editor, Path.Combine(dir, "vars.csv"), new[] {
					"Variable,POU/Worksheet,Datatype,I/O Address,Comment",
					"Counter1,POE\\Res1\\Main.VB,INT,%MW1.100,first counter",
					"Flag1,POE\\Res1\\Main.VB,BOOL,%MX100.3,a flag",
					"Speed,C\\Conf1\\R\\Res1\\Main.VB,DINT,%MW200,\"speed, in rpm\"",
					"Short,POE\\Res1\\Main.VB,INT,%M,too short",
					"Counter1,POE\\Res1\\Main.VB,INT,%MW3.300,again" },
					Press("Yes"), f => { Assert.Equal("Counter1", Ctl(f, "lbVarName").Text); Press("Yes")(f); }, Press("Yes"), SaveLog);
				Assert.StartsWith("Import CSV: 4 variable(s) imported.\n1 variable(s) could not be imported.", seen[2]);
				// The path POE\Res1\Main.VB becomes worksheet "Res1.Main", and
				// C\Conf1\R\Res1\Main.VB becomes "Conf1.Res1.Main", the second entry.
				Assert.Equal(new[] { "Res1.Main", "Conf1.Res1.Main" }, new[] { (string)Ctl(editor, "cbWorksheet").Text, ((ComboBox)Ctl(editor, "cbWorksheet")).Items[1] });
				VAREntry[] vars = Get<VAREntry[]>(editor, "m_MyVAREntryList");
				// The last row overwrote Counter1 with address 300 and comment "again". Speed is
				// in worksheet 1, and its quoted comment keeps the comma.
				Assert.Equal(new object[] { "Counter1", (byte)129, 300u, "again", "Flag1", (byte)3, "Speed", (ushort)1, 200u, "speed, in rpm" },
					new object[] { vars[0].m_strVarName, vars[0].m_ucDeviceType, vars[0].m_ulAddress, vars[0].m_strComment, vars[1].m_strVarName, vars[1].m_ucBitPosition,
						vars[2].m_strVarName, vars[2].m_usWorkSheet, vars[2].m_ulAddress, vars[2].m_strComment });
				string[] log = File.ReadAllLines(Path.Combine(dir, "vars.log"));
				Assert.Equal(Path.Combine(dir, "vars.csv"), log[0]);
				// The log starts with the imported file's path and ends with a "name:reason" line
				// for the refused row.
				Assert.Equal("Short:the address has a wrong format", log.Last());
				editor.Close();
			});
		}

		[Fact]
		public void IecImportAddsStructuresAndArraysAndAsksBeforeOverwriting()
		{
			With((dp, id, api) =>
			{
				string[] iec = { "TYPE", "MyStruct : STRUCT", "    a : INT;", "    b : BOOL;", "END_STRUCT;", "MyArr : ARRAY [0..9] OF MyStruct;",
					"BadArr : ARRAY [0..3] OF NOTYPE;", "END_TYPE" };
				string file = Path.Combine(Path.GetTempPath(), "p008types" + id + ".iec");
				VAREntryList editor = Editor(NewExt(api), 1);
				// BadArr names an unknown element type, so two types import and one fails. The
				// result message is answered No.
				List<string> seen = Import(editor, file, iec, Press("No"));
				Assert.StartsWith("Import IEC: 2 type(s) imported.\n1 type(s) could not be imported.", seen[0]);
				Assert.Equal(new[] { "MyStruct" }, Tree(editor));
				// MyArr is an array, so only MyStruct shows on the structures list. MyArr sits at
				// index 11 with element type 10.
				Assert.Equal((ushort)10, editor.m_VARFile.m_stDataTypeList[11].m_usArrayType);

				// Importing MyArr again as [1..4] OF INT asks before overwriting it. After Yes it
				// has 4 elements starting at 1, with element type 1.
				seen = Import(editor, file, new[] { "TYPE", "MyArr : ARRAY [1..4] OF INT;", "END_TYPE" },
					f => { Assert.Equal("The type already exists. Overwrite it?", Ctl(f, "lbCSVImportWarning").Text); Press("Yes")(f); }, Press("OK"));
				Assert.Equal("Import IEC: 1 type(s) imported.", seen[1]);
				Assert.Equal(((ushort)4, (short)1, (ushort)1), (editor.m_VARFile.m_stDataTypeList[11].m_usArraySize, editor.m_VARFile.m_stDataTypeList[11].m_sSubItemsInfo, editor.m_VARFile.m_stDataTypeList[11].m_usArrayType));
				editor.Close();
			});
		}

		/// <summary>
		/// Saves, through the driver, model 1 used by count nodes: worksheet Res1.Main with Counter1
		/// (INT at %MW1.100) and Arr (ARRAY [0..9] OF DINT).
		/// </summary>
		static void SavedFile(IDriverAPIs api, int count)
		{
			EXTFile ext = NewExt(api);
			var file = new VARFile();
			Assert.True(file.Initialize(ext, 1));
			// A single worksheet is set directly on the file before the variables are saved, so
			// both variables belong to Res1.Main.
			file.m_stWorkSheetList = new[] { new VarWorksheet { m_strConfigurationName = "", m_strResourceName = "Res1", m_strWorkSheetName = "Main" } };
			file.m_WorkSheetCount = 1;
			// Adds ARRAY [0..9] OF DINT under the name MyArr. type receives the new type's index,
			// which becomes Arr's data type.
			Assert.True(file.AddDataType(true, new[] { "MyArr", "0", "9", "DINT" }, out bool modified, out int type));
			Assert.True(file.SaveVARFile(new[] {
				new VAREntry { m_strVarName = "Counter1", m_usDataType = 1, m_ucDeviceType = 128, m_ulAddress = 100, m_strComment = "" },
				new VAREntry { m_strVarName = "Arr", m_usDataType = (ushort)type, m_ucDeviceType = 128, m_ulAddress = 200, m_strComment = "" } }));
			// count is the use count stored for model 1, and NodeDeleted lowers it.
			ext.SetEXTModelInfo(1, "VarData1", count);
			Assert.True(ext.SaveEXTFile());
		}

		static DriverControl DevicePage(BradeVel.Drivers.PRIVATO.DriverProperty dp, uint id, string group, string variable, int bit)
		{
			DriverControl page = (DriverControl)dp.NewGUI(id, group);
			Assert.Equal(0u, page.UpdateData(false));
			((RadioButton)Ctl(page, "rdVariable")).Checked = true;
			Ctl(page, "tbVarName").Text = variable;
			// A negative bit leaves the bit choice as it is, which is how the word-page calls use
			// it.
			if (bit >= 0) ((ComboBox)Ctl(page, "cbVariableBit")).SelectedIndex = bit;
			return page;
		}

		[Fact]
		public void DevicePagePicksAVariableAndReadsItBack()
		{
			With((dp, id, api) =>
			{
				SavedFile(api, 1);
				// Model 1 selects the saved variable file. The address starts as a device address
				// before the page switches to variable mode.
				dp[id, "dev,model"] = "1";
				dp[id, "dev,address"] = "%MW1.0";
				Assert.Equal(0u, DevicePage(dp, id, "guibitdevice", "Counter1", 5).UpdateData(true));
				// A variable address is stored as the worksheet path, the variable name and, on
				// bit pages, the bit number.
				Assert.Equal("Res1.Main.Counter1.5", dp[id, "dev,address"]);
				Assert.Equal(0u, DevicePage(dp, id, "guibitdevice", "Arr.[3]", 20).UpdateData(true));
				Assert.Equal("Res1.Main.Arr.[3].20", dp[id, "dev,address"]);
				DriverControl page = (DriverControl)dp.NewGUI(id, "guibitdevice");
				Assert.Equal(0u, page.UpdateData(false));
				Assert.Equal((true, "Arr.[3]", 20), (((RadioButton)Ctl(page, "rdVariable")).Checked, Ctl(page, "tbVarName").Text, ((ComboBox)Ctl(page, "cbVariableBit")).SelectedIndex));

				// Arr runs from 0 to 9, so element [10] is refused and [9] is accepted.
				Assert.NotEqual(0u, DevicePage(dp, id, "guiworddevice", "Arr.[10]", -1).UpdateData(true));
				Assert.Equal(0u, DevicePage(dp, id, "guiworddevice", "Arr.[9]", -1).UpdateData(true));
				Assert.Equal("Res1.Main.Arr.[9]", dp[id, "dev,address"]);
				dp[id, "dev,address"] = "%MW2.3.40";
				page = (DriverControl)dp.NewGUI(id, "guiworddevice");
				Assert.Equal(0u, page.UpdateData(false));
				// "%MW2.3.40" loads as device type "%MW3.", CPU number 2 and address 40.
				Assert.Equal(("%MW3.", "2", "40"), (Ctl(page, "ComboDeviceType").Text, Ctl(page, "udCPUNo").Text, Ctl(page, "EditAddress").Text));
				// a station number 0 loads as it is stored, and an emptied number is refused, not thrown on
				dp[id, "dev,address"] = "%IW5";
				page = (DriverControl)dp.NewGUI(id, "guiworddevice");
				Assert.Equal(0u, page.UpdateData(false));
				Assert.Equal(("%IW", "0", "5"), (Ctl(page, "ComboDeviceType").Text, Ctl(page, "udCPUNo").Text, Ctl(page, "EditAddress").Text));
				// With the CPU number emptied, BtnEnt must not store anything, so the address
				// stays "%IW5".
				Ctl(page, "udCPUNo").Text = "";
				((Button)Ctl(page, "BtnEnt")).PerformClick();
				Assert.Equal("%IW5", dp[id, "dev,address"]);
			});
		}

		[Fact]
		public void NodeDeletedLowersTheUseCountAndDropsTheFileAtZero()
		{
			With((dp, id, api) =>
			{
				SavedFile(api, 2);
				var ext = new EXTFile();
				// With a use count of 2, the first NodeDeleted only lowers it to 1. It runs
				// outside Dialogs, so it must open no dialog.
				Assert.Equal(0u, dp.NodeDeleted(id, 1));
				ext.LoadEXTFile(api, 32);
				Assert.True(ext.GetEXTModelInfo(1, out string name, out int count));
				Assert.Equal(("VarData1", 1), (name, count));
				// At a count of 1, NodeDeleted reports that the file's data is deleted and removes
				// model 1 together with its ext data.
				List<string> seen = Dialogs(() => dp.NodeDeleted(id, 1), Press("OK"));
				Assert.EndsWith("its data is deleted: VarData1", seen[0]);
				ext.LoadEXTFile(api, 32);
				Assert.False(ext.GetEXTModelInfo(1, out name, out count));
				Assert.Null(api.GetExtFileData(1));
			});
		}
	}
}
