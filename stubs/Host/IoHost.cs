// Host example, I/O side: stands in for the editor's handling of an I/O-driver part (its
// IodManager), which is not part of this repository. It keeps the project's I/O tree as the
// bytes of each node, rebuilds the nodes from them through the driver, answers the drivers'
// calls back (IIODriverHost), shows the tree and the driver's setup page, binds variables to
// terminals and prints the tree, its captions, IEC addresses and errors to standard output.
// Verbs (key=value, --key value or lines of an @file), run in order (model= when the driver is
// created; without load= a new tree is built first):
//   model=N  load=FILE  press=BUTTON[,DIALOG-CLICK|BOX=VALUE...]  bind=PATH,bit|word[,in|out][,ARRAY]
//   set=NAME,VALUE (a setup-page control by its Name: a box's text or a list's item)
//   key=KEYS  setup  cancel  check  change-model=N  logic=bitN:0|1 / logic=dwordN:V  about  save=FILE  --auto
// Dialog clicks, in order through nested dialogs: a control's text or Name ("Group/Text"), a tab
// page, a grid cell "Column/Value" ("dbl:" to double-click), a tree node "Parent/Text", NAME=VALUE.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BradeVel.IODriver.Library;

namespace Host
{
	public class IoHost : IIODriverHost
	{
		/// <summary>one node of the project: its level and the bytes the driver gave</summary>
		class Node
		{
			public int Level;
			public byte[] Bytes;
			public List<Node> Kids = new List<Node>();
		}

		/// <summary>a variable of the programming software</summary>
		class Variable
		{
			public eIoVarType VarType;
			public eIoInOutType IoType;
			public int Elements;
		}

		public readonly IodManagerBase Manager;
		public TextWriter Out = Console.Out;
		public readonly Dictionary<int, bool> LogicBits = new Dictionary<int, bool>();
		public readonly Dictionary<int, uint> LogicDWords = new Dictionary<int, uint>();
		readonly Type m_Type;
		readonly CultureInfo m_Ci = CultureInfo.CurrentUICulture;
		readonly Dictionary<int, Variable> m_Vars = new Dictionary<int, Variable>();
		Node m_Root;
		Form m_Window;
		TreeView m_TreeView;
		TabPage m_SetupTab;

		/// <summary>creates the driver as the editor does and sets its board model</summary>
		public IoHost(Type managerType, int model)
		{
			m_Type = managerType;
			IodManagerBase.Host = this;
			Manager = (IodManagerBase)Activator.CreateInstance(managerType);
			Manager.SetModel(model);
		}

		/// <summary>identifies a driver through its statics, before any instance exists</summary>
		public static void Identify(Type managerType, TextWriter output)
		{
			CultureInfo ci = CultureInfo.CurrentUICulture;
			object ok = Static(managerType, "_CheckDriver");
			output.WriteLine("driver: {0} [{1}]{2}", Static(managerType, "_GetDriverName", ci), Static(managerType, "_GetDriverIdentity"),
				ok is bool && !(bool)ok ? " (check failed)" : "");
			IODriverInstructionInfo[] infos = Static(managerType, "GetInstructionInfo", ci) as IODriverInstructionInfo[];
			foreach (IODriverInstructionInfo info in infos ?? new IODriverInstructionInfo[0])
				output.WriteLine("instruction {0} ({1}) {2}: {3}", info.Mnemonic, info.Code, string.Join(",", info.Operands), info.Description);
		}

		static object Static(Type type, string name, params object[] args)
		{
			MethodInfo m = type.GetMethod(name, BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy);
			return m == null ? null : m.Invoke(null, args);
		}

		#region project tree
		/// <summary>a new project: the driver node and its children with the driver's defaults</summary>
		public void NewTree()
		{
			IONodeData[] chain = { Manager.CreateNodeData(0, 0) };
			Manager.SetDefaultToNode(0, chain, 0);
			m_Root = Build(chain);
			Changed();
		}

		Node Build(IONodeData[] chain)
		{
			int level = chain.Length - 1;
			Node n = new Node { Level = level };
			if (level + 1 < Manager.LevelCount)
				for (int i = 0, count = Manager.GetChildrenCount(level, chain); i < count; i++)
				{
					IONodeData[] sub = Append(chain, Manager.CreateNodeData(level + 1, i));
					Manager.SetDefaultToNode(level + 1, sub, i);
					n.Kids.Add(Build(sub));
				}
			n.Bytes = chain[level].GetBytes();
			return n;
		}

		static IONodeData[] Append(IONodeData[] chain, IONodeData data)
		{
			IONodeData[] ret = new IONodeData[chain.Length + 1];
			chain.CopyTo(ret, 0);
			ret[chain.Length] = data;
			return ret;
		}

		/// <summary>the tree rebuilt from the stored bytes</summary>
		public IOTreeNode Tree
		{
			get { return m_Root == null ? null : ToTree(m_Root, new IONodeData[0], 0); }
		}

		IOTreeNode ToTree(Node n, IONodeData[] parent, int index)
		{
			IONodeData[] chain = Append(parent, Manager.CreateNodeData(n.Level, index, n.Bytes));
			return new IOTreeNode(chain, n.Kids.Select((k, i) => ToTree(k, chain, i)).ToArray());
		}

		/// <summary>every node of the tree, top-down in tree order</summary>
		public IEnumerable<IOTreeNode> Nodes(IOTreeNode node)
		{
			yield return node;
			foreach (IOTreeNode kid in node.Children)
				foreach (IOTreeNode n in Nodes(kid))
					yield return n;
		}

		public IOTreeNode Find(string path)
		{
			return Nodes(Tree).FirstOrDefault(n => Manager.GetIECAddress(n.Data.Level, n.ChainOfData) == path || CaptionPath(n) == path
				|| Manager.GetCaption(n.Data.Level, n.ChainOfData, IodManagerBase.CaptionType.Editor) == path);
		}

		string CaptionPath(IOTreeNode n)
		{
			return string.Join("/", Enumerable.Range(1, n.ChainOfData.Length - 1).Select(l =>
				Manager.GetCaption(l, n.ChainOfData.Take(l + 1).ToArray(), IodManagerBase.CaptionType.Editor)));
		}

		/// <summary>the node at the place the chain names (child positions by Index); a place one past the last child is added</summary>
		Node At(int level, IONodeData[] chain, out Node parent)
		{
			Node n = m_Root;
			parent = null;
			for (int l = 1; l <= level; l++)
			{
				parent = n;
				int i = chain[l].Index;
				if (i >= parent.Kids.Count)
				{
					i = parent.Kids.Count;
					parent.Kids.Add(new Node { Level = l });
				}
				n = parent.Kids[i];
			}
			return n;
		}

		/// <summary>the tree changed: redraw the tree view</summary>
		void Changed()
		{
			if (m_TreeView == null)
				return;
			m_TreeView.BeginUpdate();
			m_TreeView.Nodes.Clear();
			m_TreeView.ImageList.Images.Clear();
			AddTreeNode(m_TreeView.Nodes, Tree);
			m_TreeView.ExpandAll();
			m_TreeView.EndUpdate();
		}

		void AddTreeNode(TreeNodeCollection into, IOTreeNode node)
		{
			int level = node.Data.Level;
			TreeNode t = into.Add(Manager.GetCaption(level, node.ChainOfData, IodManagerBase.CaptionType.Editor) + "  "
				+ Manager.GetIECAddress(level, node.ChainOfData));
			System.Drawing.Image image = Manager.GetImage(level, node.ChainOfData);
			if (image != null)
			{
				m_TreeView.ImageList.Images.Add(image);
				t.ImageIndex = t.SelectedImageIndex = m_TreeView.ImageList.Images.Count - 1;
			}
			foreach (IOTreeNode kid in node.Children)
				AddTreeNode(t.Nodes, kid);
		}

		public void Print()
		{
			for (int l = 0; l < Manager.LevelCount; l++)
				Out.Write("{0}{1}", l == 0 ? "levels: " : " / ", Manager.GetLevelName(l));
			Out.WriteLine();
			foreach (IOTreeNode n in Nodes(Tree))
			{
				int level = n.Data.Level;
				eIoVarType vt;
				eIoInOutType io;
				string kind = Manager.GetTerminalType(level, n.ChainOfData, out vt, out io) ? string.Format("  {0} {1}", Name(vt), Name(io)) : "";
				Out.WriteLine("{0}{1}  {2}{3}{4}", new string(' ', 2 * level), Manager.GetCaption(level, n.ChainOfData, IodManagerBase.CaptionType.Editor),
					Manager.GetIECAddress(level, n.ChainOfData), kind, n.Data.IsUseVarID && n.Data.VarID != 0xffff ? "  var " + n.Data.VarID : "");
			}
		}

		static string Name(eIoVarType t)
		{
			return t == eIoVarType.BIT ? "bit" : t == eIoVarType.WORD ? "word" : "none";
		}

		static string Name(eIoInOutType t)
		{
			return t == eIoInOutType.IN ? "in" : t == eIoInOutType.OUT ? "out" : t == eIoInOutType.MOSI ? "in/out" : "none";
		}
		#endregion

		#region IIODriverHost: the drivers' calls back
		public IOTreeNode GetIOTree(IodManagerBase manager, int drvid)
		{
			// one driver per host: its tree, whatever id the driver gives
			return Tree;
		}

		public void UpdateNode(IodManagerBase manager, int drvid, int level, IONodeData[] chainOfData, IONodeData data, bool rebuildChildren)
		{
			Node parent;
			Node n = At(level, chainOfData, out parent);
			n.Bytes = data.GetBytes();
			if (rebuildChildren)
			{
				IONodeData[] chain = chainOfData.Take(level).ToArray();
				n.Kids = Build(Append(chain, data)).Kids;
			}
			Changed();
		}

		public void DeleteNode(IodManagerBase manager, int drvid, int level, IONodeData[] chainOfData)
		{
			Node parent;
			Node n = At(level, chainOfData, out parent);
			if (parent != null)
				parent.Kids.Remove(n);
			Changed();
		}

		public bool GetLogicSystemInfoBit(int bitNo, out bool value)
		{
			return LogicBits.TryGetValue(bitNo, out value);
		}

		public bool GetLogicSystemInfoDWord(int index, out uint value)
		{
			return LogicDWords.TryGetValue(index, out value);
		}
		#endregion

		#region editor jobs
		/// <summary>
		/// Binds a new variable to a terminal: the terminal's type first, then CheckError from the
		/// driver down to the terminal. Returns null when bound, else the error text.
		/// </summary>
		public string Bind(string path, eIoVarType vartype, eIoInOutType iotype, int elements)
		{
			IOTreeNode node = Find(path);
			eIoVarType vt;
			eIoInOutType io;
			if (node == null || !Manager.GetTerminalType(node.Data.Level, node.ChainOfData, out vt, out io))
				return Report(path + ": no terminal");
			// checked as it will be bound: a driver may require terminals to hold a variable
			int id = m_Vars.Count == 0 ? 1 : m_Vars.Keys.Max() + 1;
			node.Data.VarID = id;
			for (int l = 0; l <= node.Data.Level; l++)
			{
				int err = Manager.CheckError(l, node.ChainOfData.Take(l + 1).ToArray(), vartype, iotype, elements);
				if (err != 0)
					return Report(string.Format("{0}: error {1}: {2}", path, err, Manager.GetErrorString(err, m_Ci)));
			}
			m_Vars[id] = new Variable { VarType = vartype, IoType = iotype, Elements = elements };
			node.Data.VarID = id;
			node.Data.DevOffset = id;
			node.Data.BitNo = 0;
			UpdateNode(Manager, node.ChainOfData[0].ID, node.Data.Level, node.ChainOfData, node.Data, false);
			Out.WriteLine("{0}: bound var {1}", path, id);
			return null;
		}

		string Report(string error)
		{
			Out.WriteLine(error);
			return error;
		}

		/// <summary>the editor's check pass: every node top-down, with the variable bound to it</summary>
		public int Check()
		{
			int errors = 0;
			foreach (IOTreeNode n in Nodes(Tree))
			{
				Variable v;
				if (!n.Data.IsUseVarID || !m_Vars.TryGetValue(n.Data.VarID, out v))
					v = new Variable();
				int err = Manager.CheckError(n.Data.Level, n.ChainOfData, v.VarType, v.IoType, v.Elements);
				if (err != 0)
				{
					errors++;
					Report(string.Format("{0}: error {1}: {2}", CaptionPath(n), err, Manager.GetErrorString(err, m_Ci)));
				}
			}
			return errors;
		}

		/// <summary>
		/// Changes the board model. A new root from the driver replaces the tree, its children are
		/// built anew and the variables of terminals with the same caption path carry over.
		/// </summary>
		public bool ChangeModel(int model)
		{
			IOTreeNode old = Tree;
			if (!Manager.CanChangeModel(model, old.Data, m_Window, m_Ci))
			{
				Report("model change cancelled");
				return false;
			}
			IONodeData root;
			if (!Manager.ChangeModel(model, old.Data, out root))
			{
				Report("model change failed");
				return false;
			}
			if (root != null)
			{
				m_Root = Build(new IONodeData[] { root });
				foreach (IOTreeNode n in Nodes(old).Where(o => o.Data.IsUseVarID && o.Data.VarID != 0xffff))
				{
					IOTreeNode to = Find(CaptionPath(n));
					if (to == null || !to.Data.IsUseVarID)
						continue;
					to.Data.VarID = n.Data.VarID;
					to.Data.DevOffset = n.Data.DevOffset;
					to.Data.BitNo = n.Data.BitNo;
					UpdateNode(Manager, root.ID, to.Data.Level, to.ChainOfData, to.Data, false);
				}
				Changed();
			}
			object identity = Static(m_Type, "_GetDriverIdentity");
			Out.WriteLine("model {0}: external I/O board {1}", model,
				Manager.GetExtenalIoBoardID(model, identity is IODriverIdentity ? ((IODriverIdentity)identity).SupportMachineType : 0));
			return true;
		}

		/// <summary>the project file: the driver's config data, then the nodes' bytes top-down, then the variables</summary>
		public void Save(string file)
		{
			using (BinaryWriter w = new BinaryWriter(File.Create(file)))
			{
				byte[] config = Manager.GetConfigData();
				w.Write(config == null ? -1 : config.Length);
				if (config != null)
					w.Write(config);
				Write(w, m_Root);
				w.Write(m_Vars.Count);
				foreach (KeyValuePair<int, Variable> v in m_Vars)
				{
					w.Write(v.Key);
					w.Write((int)v.Value.VarType);
					w.Write((int)v.Value.IoType);
					w.Write(v.Value.Elements);
				}
			}
		}

		static void Write(BinaryWriter w, Node n)
		{
			w.Write(n.Level);
			w.Write(n.Bytes.Length);
			w.Write(n.Bytes);
			w.Write(n.Kids.Count);
			foreach (Node k in n.Kids)
				Write(w, k);
		}

		public void Load(string file)
		{
			using (BinaryReader r = new BinaryReader(File.OpenRead(file)))
			{
				int length = r.ReadInt32();
				byte[] config = length < 0 ? null : r.ReadBytes(length);
				// as the editor: the saved nodes are built before the driver gets its data (009 binds them in SetConfigData)
				m_Root = Read(r);
				IOTreeNode saved = Tree;
				Manager.ConfigFilename = Path.ChangeExtension(file, ".cfg");
				Manager.SetConfigData(config);
				m_Vars.Clear();
				for (int i = r.ReadInt32(); i > 0; i--)
					m_Vars[r.ReadInt32()] = new Variable { VarType = (eIoVarType)r.ReadInt32(), IoType = (eIoInOutType)r.ReadInt32(), Elements = r.ReadInt32() };
			}
			Changed();
		}

		static Node Read(BinaryReader r)
		{
			Node n = new Node { Level = r.ReadInt32() };
			n.Bytes = r.ReadBytes(r.ReadInt32());
			for (int i = r.ReadInt32(); i > 0; i--)
				n.Kids.Add(Read(r));
			return n;
		}
		#endregion

		#region window and setup page
		/// <summary>the editor's window: the tree on one tab, the driver's setup page on another</summary>
		public Form ShowWindow()
		{
			if (m_Window != null)
				return m_Window;
			m_Window = new Form { Text = Manager.GetDriverName(m_Ci), Width = 640, Height = 600 };
			TabControl tabs = new TabControl { Dock = DockStyle.Fill };
			TabPage treeTab = new TabPage("I/O");
			m_TreeView = new TreeView { Dock = DockStyle.Fill, ImageList = new ImageList() };
			treeTab.Controls.Add(m_TreeView);
			m_SetupTab = new TabPage("Setup");
			tabs.TabPages.Add(treeTab);
			tabs.TabPages.Add(m_SetupTab);
			m_Window.Controls.Add(tabs);
			m_Window.FormClosing += (s, e) =>
			{
				Manager.Validate();
				Manager.Clear();
			};
			m_Window.Show();
			tabs.SelectedTab = m_SetupTab;
			Changed();
			Manager.ShowDriverSetup(m_SetupTab, Tree);
			// the window grows so that the setup page and what it holds show whole
			int right = 0, bottom = 0;
			foreach (Control page in m_SetupTab.Controls)
				foreach (Control c in page.Controls.Cast<Control>().Concat(new[] { page }))
				{
					right = Math.Max(right, c == page ? c.Right : page.Left + c.Right);
					bottom = Math.Max(bottom, c == page ? c.Bottom : page.Top + c.Bottom);
				}
			m_Window.Width += Math.Max(0, right - m_SetupTab.ClientSize.Width);
			m_Window.Height += Math.Max(0, bottom - m_SetupTab.ClientSize.Height);
			Manager.Reload(Tree.Data.ID);
			Application.DoEvents();
			return m_Window;
		}

		/// <summary>
		/// Presses a button on the setup page and answers the dialog it opens with the clicks given
		/// (control texts, "Group/Text" where one is ambiguous), in order.
		/// A radio button or check box is checked or toggled; for a combo box (found by its
		/// current text) the first click names the item to choose.
		/// </summary>
		public void Press(string button, params string[] dialogClicks)
		{
			ShowWindow();
			// a label or group with the same text is passed over
			Control target = FindControl(m_SetupTab, button, c => c is RadioButton || c is CheckBox || c is ComboBox || c is IButtonControl);
			if (target == null)
			{
				Report("no button " + button);
				return;
			}
			Timer answer = AnswerDialog(dialogClicks);
			if (target is RadioButton)
				((RadioButton)target).Checked = true;
			else if (target is CheckBox)
				((CheckBox)target).Checked = !((CheckBox)target).Checked;
			else if (target is ComboBox)
				((ComboBox)target).SelectedIndex = ((ComboBox)target).FindStringExact(dialogClicks[0]);
			else
				((IButtonControl)target).PerformClick();
			Application.DoEvents();
			answer.Dispose();
		}

		/// <summary>sets a control of the setup page, found by its Name, to a value: a box's text, a list's item with that text</summary>
		public void Set(string name, string value)
		{
			ShowWindow();
			Control c = m_SetupTab.Controls.Find(name, true).FirstOrDefault();
			if (c == null)
				Report("no control " + name);
			else
			{
				c.Text = value;
				// a list box keeps its selection when no item has the text
				if (c is ComboBox && c.Text != value)
					Report("no item " + value + " in " + name);
			}
			Application.DoEvents();
		}

		/// <summary>answers the next modal dialog with the clicks given, then closes it if still open</summary>
		public Timer AnswerDialog(params string[] clicks)
		{
			return Answer(new Queue<string>(clicks), null);
		}

		/// <summary>
		/// Answers the next modal dialog (above the one given) with clicks from the queue until it
		/// closes. A dialog a click opens takes the next clicks; what it leaves goes on here.
		/// </summary>
		Timer Answer(Queue<string> clicks, Form below)
		{
			Timer timer = new Timer { Interval = 50 };
			DateTime end = DateTime.Now.AddSeconds(10);
			bool busy = false;
			List<Form> answered = new List<Form>();
			timer.Tick += (s, e) =>
			{
				// one dialog after the other until disposed or 10 s without one; a dialog without
				// buttons (progress) closes itself
				Form dialog = busy ? null : Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible && f != below);
				if (dialog == null || answered.Contains(dialog) || !All(dialog).Any(c => c is IButtonControl))
				{
					if (!busy && DateTime.Now > end)
						timer.Dispose();
					return;
				}
				busy = true;
				answered.Add(dialog);
				Application.DoEvents();   // let it finish showing (bound grids fill their rows)
				dialog.DialogResult = DialogResult.None;   // Mono's file dialogs are shown again with the last result
				while (clicks.Count > 0 && dialog.Visible && dialog.DialogResult == DialogResult.None)
				{
					string click = clicks.Dequeue();
					using (Answer(clicks, dialog))
						if (!Act(dialog, click))
							Report("no control " + click + " on " + dialog.Text);
				}
				if (dialog.Visible && dialog.DialogResult == DialogResult.None)
					dialog.Close();
				busy = false;
				end = DateTime.Now.AddSeconds(10);
			};
			timer.Start();
			return timer;
		}

		/// <summary>
		/// One click: a control by its text or Name (button, radio button, check box toggled, tab page),
		/// else a grid cell by its value ("Column/Value", column header or Name; "dbl:" first to double-click it)
		/// or a tree node ("Parent/Text") to select;
		/// NAME=VALUE fills a box found by its Name, its label's text or a grid column (header or Name) of the current row.
		/// </summary>
		static bool Act(Control root, string click)
		{
			int eq = click.IndexOf('=');
			Control c = FindControl(root, click) ?? root.Controls.Find(click, true).FirstOrDefault();
			if (c == null && eq > 0)
				return Fill(root, click.Substring(0, eq), click.Substring(eq + 1));
			if (c is RadioButton)
				((RadioButton)c).Checked = true;
			else if (c is CheckBox)
				((CheckBox)c).Checked = !((CheckBox)c).Checked;
			else if (c is TabPage)
				((TabControl)c.Parent).SelectedTab = (TabPage)c;
			else if (c is IButtonControl)
				((IButtonControl)c).PerformClick();
			else
			{
				// "dbl:" first double-clicks the grid cell found
				bool dbl = click.StartsWith("dbl:");
				string[] parts = click.Substring(dbl ? 4 : 0).Split('/');
				string last = parts[parts.Length - 1];
				foreach (DataGridView g in All(root).OfType<DataGridView>())
					foreach (DataGridViewRow row in g.Rows)
						foreach (DataGridViewCell cell in row.Cells)
							if (cell.Visible && Convert.ToString(cell.Value) == last && (parts.Length == 1 || g.Columns[cell.ColumnIndex].HeaderText == parts[0] || g.Columns[cell.ColumnIndex].Name == parts[0]))
							{
								g.ClearSelection();
								g.CurrentCell = cell;
								row.Selected = true;
								if (dbl)
									typeof(DataGridView).GetMethod("OnCellDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(g, new object[] { new DataGridViewCellEventArgs(cell.ColumnIndex, row.Index) });
								return true;
							}
				foreach (TreeView t in All(root).OfType<TreeView>())
				{
					TreeNode node = Nodes(t.Nodes).FirstOrDefault(n => n.Text == last && (parts.Length == 1 || (n.Parent != null && n.Parent.Text == parts[0])));
					if (node != null)
					{
						t.SelectedNode = node;
						return true;
					}
				}
				return false;
			}
			return true;
		}

		static bool Fill(Control root, string name, string value)
		{
			Control box = root.Controls.Find(name, true).FirstOrDefault();
			Label label = All(root).OfType<Label>().FirstOrDefault(l => Text(l) == name);
			if (box == null && label != null)
				box = label.Parent.Controls.Cast<Control>().Where(c => !(c is Label) && !(c is ButtonBase) && c.Visible && c.Left > label.Left
					&& Math.Abs(c.Top - label.Top) < 16).OrderBy(c => c.Left).FirstOrDefault();
			if (box == null)
			{
				DataGridView g = All(root).OfType<DataGridView>().FirstOrDefault(v => v.CurrentRow != null && v.Columns.Cast<DataGridViewColumn>().Any(col => col.HeaderText == name || col.Name == name));
				if (g == null)
					return false;
				DataGridViewColumn column = g.Columns.Cast<DataGridViewColumn>().First(col => col.HeaderText == name || col.Name == name);
				System.Data.DataRowView bound = g.CurrentRow.DataBoundItem as System.Data.DataRowView;
				if (bound != null)   // as the grid commits an edit: into the bound row
					bound.Row[column.DataPropertyName] = Convert.ChangeType(value, bound.Row.Table.Columns[column.DataPropertyName].DataType, CultureInfo.InvariantCulture);
				else
					g.CurrentRow.Cells[column.Index].Value = value;
				return true;
			}
			box.Focus();
			if (box is NumericUpDown)
				((NumericUpDown)box).Value = decimal.Parse(value, CultureInfo.InvariantCulture);
			else if (box is ComboBox && ((ComboBox)box).FindStringExact(value) >= 0)
			{
				((ComboBox)box).SelectedIndex = ((ComboBox)box).FindStringExact(value);
				typeof(ComboBox).GetMethod("OnSelectionChangeCommitted", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { EventArgs.Empty });
			}
			else
				box.Text = value;
			// as leaving the box
			typeof(Control).GetMethod("OnValidating", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { new System.ComponentModel.CancelEventArgs() });
			typeof(Control).GetMethod("OnValidated", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { EventArgs.Empty });
			return true;
		}

		static IEnumerable<Control> All(Control root)
		{
			foreach (Control c in root.Controls)
			{
				yield return c;
				foreach (Control k in All(c))
					yield return k;
			}
		}

		static IEnumerable<TreeNode> Nodes(TreeNodeCollection nodes)
		{
			foreach (TreeNode n in nodes)
			{
				yield return n;
				foreach (TreeNode k in Nodes(n.Nodes))
					yield return k;
			}
		}

		static Control FindControl(Control root, string path, Func<Control, bool> accept = null)
		{
			string[] parts = path.Split('/');
			foreach (Control c in root.Controls)
			{
				if (Text(c) == parts[parts.Length - 1] && (parts.Length == 1 || Text(c.Parent) == parts[0]) && (accept == null || accept(c)))
					return c;
				Control found = FindControl(c, path, accept);
				if (found != null)
					return found;
			}
			return null;
		}

		static string Text(Control c)
		{
			return c.Text.Replace("&", "");
		}

		/// <summary>sends a key press (e.g. Shift+X) to the setup page, as the message loop does before dispatching it</summary>
		public void Key(string keys)
		{
			ShowWindow();
			Keys k = keys.Split('+').Aggregate(Keys.None, (a, p) => a | (Keys)Enum.Parse(typeof(Keys), p.Trim(), true));
			Control page = m_SetupTab.Controls[0];
			Message msg = Message.Create(page.Handle, 0x100, (IntPtr)(int)k, IntPtr.Zero);
			page.PreProcessMessage(ref msg);
			Application.DoEvents();
		}

		public void Close()
		{
			if (m_Window != null && !m_Window.IsDisposed)
				m_Window.Close();
			m_Window = null;
			m_TreeView = null;
			Manager.DisposeDriver();
			if (IodManagerBase.Host == this)
				IodManagerBase.Host = null;
		}
		#endregion

		/// <summary>runs the verbs of the command line on the part's IodManager</summary>
		public static int Run(Assembly asm, Type managerType, string[] args)
		{
			List<KeyValuePair<string, string>> verbs = Verbs(args);
			string model = verbs.Where(v => v.Key == "model").Select(v => v.Value).FirstOrDefault();
			Identify(managerType, Console.Out);
			IoHost host = new IoHost(managerType, model == null ? 0 : int.Parse(model));
			int errors = 0;
			if (!verbs.Any(v => v.Key == "load"))
				host.NewTree();
			foreach (KeyValuePair<string, string> v in verbs)
			{
				string[] p = (v.Value ?? "").Split(',');
				switch (v.Key)
				{
					case "load": host.Load(v.Value); break;
					case "save": host.Save(v.Value); break;
					case "setup": host.ShowWindow(); break;
					case "cancel": host.Manager.CancelEditing(); break;
					case "press": host.Press(p[0], p.Skip(1).ToArray()); break;
					case "set": host.Set(p[0], string.Join(",", p.Skip(1))); break;
					case "bind":
						eIoVarType vt = p[1] == "bit" ? eIoVarType.BIT : p[1] == "word" ? eIoVarType.WORD : eIoVarType.UNKNOWN;
						eIoInOutType io = p.Length > 2 && p[2] == "in" ? eIoInOutType.IN : p.Length > 2 && p[2] == "out" ? eIoInOutType.OUT : eIoInOutType.NONE;
						errors += host.Bind(p[0], vt, io, p.Length > 3 ? int.Parse(p[3]) : 0) == null ? 0 : 1;
						break;
					case "check": errors += host.Check(); break;
					case "change-model":
						using (host.AnswerDialog("OK"))
							errors += host.ChangeModel(int.Parse(v.Value)) ? 0 : 1;
						break;
					case "key": host.Key(v.Value); break;
					case "logic":
						string[] kv = v.Value.Split(':');
						if (kv[0].StartsWith("bit"))
							host.LogicBits[int.Parse(kv[0].Substring(3))] = kv[1] == "1";
						else
							host.LogicDWords[int.Parse(kv[0].Substring(5))] = uint.Parse(kv[1]);
						break;
					case "about":
						host.AnswerDialog("OK");
						host.Manager.AboutDialog(host.m_Window);
						break;
				}
			}
			host.Print();
			if (!verbs.Any(v => v.Key == "auto"))
				Application.Run(host.ShowWindow());
			host.Close();
			return errors == 0 ? 0 : 1;
		}

		/// <summary>key=value, --key value, --flag and @file (one argument a line)</summary>
		static List<KeyValuePair<string, string>> Verbs(string[] args)
		{
			string[] flags = { "auto", "check", "about", "setup", "cancel" };
			List<KeyValuePair<string, string>> ret = new List<KeyValuePair<string, string>>();
			for (int i = 0; i < args.Length; i++)
			{
				string a = args[i];
				if (a.StartsWith("@"))
				{
					ret.AddRange(Verbs(File.ReadAllLines(a.Substring(1)).Where(l => l.Trim().Length > 0).ToArray()));
					continue;
				}
				string key = a.TrimStart('-');
				int eq = key.IndexOf('=');
				if (eq > 0)
					ret.Add(new KeyValuePair<string, string>(key.Substring(0, eq), key.Substring(eq + 1)));
				else if (flags.Contains(key) || !a.StartsWith("--") || i + 1 >= args.Length)
					ret.Add(new KeyValuePair<string, string>(key, null));
				else
					ret.Add(new KeyValuePair<string, string>(key, args[++i]));
			}
			return ret;
		}
	}
}
