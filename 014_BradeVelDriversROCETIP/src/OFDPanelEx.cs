/*
 * Shows a small modal picker for an import file, with a path box, a Browse button that opens the
 * system open-file dialog, the caller's option panel, and OK and Cancel buttons. The panel's check
 * box holds the "controller tags only" choice, which the caller reads through ImportControllerOnly
 * after Show returns. Show copies the typed path into SelectedPath only when OK is accepted on an
 * existing file.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace BradeVel.Drivers.ROC_ETIP
{
	/// <summary>
	/// The extra panel of the import file picker: "import controller tags only".
	/// </summary>
	public class OFDPanelEx : UserControl
	{
		private CheckBox chControllerOnly;

		public OFDPanelEx(bool bControllerOnly)
		{
			chControllerOnly = new CheckBox();
			chControllerOnly.Name = "chControllerOnly";
			// The caption comes from the assembly's String resources through
			// OpenFileDialog.GetString, which is internal so this panel can share it.
			chControllerOnly.Text = OpenFileDialog.GetString("OFD_CONTROLLER_ONLY");
			chControllerOnly.Checked = bControllerOnly;
			chControllerOnly.Location = new Point(0, 0);
			chControllerOnly.Size = new Size(384, 24);
			Controls.Add(chControllerOnly);
			Size = new Size(384, 24);
		}

		public bool ImportControllerOnly
		{
			get { return chControllerOnly.Checked; }
		}
	}

	/// <summary>
	/// File picker holding an OFDPanelEx: a path box, Browse (the system open dialog with the
	/// filter and title), the panel, OK and Cancel.
	/// </summary>
	public class OpenFileDialog
	{
		private Control m_Owner;
		private string m_strInitialDir;
		private string m_strSelectedPath;
		private string m_strFilter;
		private string m_strTitle;
		private OFDPanelEx m_Panel;

		public OpenFileDialog(Control owner, string strInitialDir, string strFileName, string strFilter, string strTitle, OFDPanelEx panel)
		{
			m_Owner = owner;
			m_strInitialDir = strInitialDir;
			m_strSelectedPath = strFileName;
			m_strFilter = strFilter;
			m_strTitle = strTitle;
			m_Panel = panel;
		}

		public string SelectedPath
		{
			get { return m_strSelectedPath; }
		}

		/// <summary>
		/// Shows the picker; true when OK was pressed on an existing file.
		/// </summary>
		public bool Show()
		{
			Form form = new Form();
			form.Text = m_strTitle;
			form.FormBorderStyle = FormBorderStyle.FixedDialog;
			form.StartPosition = FormStartPosition.CenterParent;
			form.MinimizeBox = form.MaximizeBox = false;
			form.ClientSize = new Size(400, 104);
			TextBox tbPath = new TextBox();
			tbPath.Name = "tbPath";
			tbPath.Text = m_strSelectedPath;
			tbPath.SetBounds(8, 10, 300, 20);
			Button btBrowse = NewButton(form, "btBrowse", GetString("OFD_BROWSE"), 316, 8);
			m_Panel.Location = new Point(8, 40);
			Button btOK = NewButton(form, "btOK", GetString("OFD_OK"), 236, 72);
			Button btCancel = NewButton(form, "btCancel", GetString("OFD_CANCEL"), 316, 72);
			btCancel.DialogResult = DialogResult.Cancel;
			form.Controls.AddRange(new Control[]{tbPath, m_Panel});
			form.AcceptButton = btOK;
			form.CancelButton = btCancel;
			btBrowse.Click += delegate
			{
				System.Windows.Forms.OpenFileDialog ofd = new System.Windows.Forms.OpenFileDialog();
				ofd.Filter = m_strFilter;
				ofd.Title = m_strTitle;
				ofd.InitialDirectory = m_strInitialDir;
				if( ofd.ShowDialog(form) == DialogResult.OK )
				{
					// Browse only fills the path box; the path is not checked until OK is pressed.
					tbPath.Text = ofd.FileName;
				}
			};
			// btOK has no DialogResult of its own, so the form stays open until the path names an
			// existing file; setting form.DialogResult then ends the modal loop.
			btOK.Click += delegate
			{
				if( File.Exists(tbPath.Text) )
				{
					form.DialogResult = DialogResult.OK;
				}
				else
				{
					tbPath.Focus();
				}
			};
			// With no owner, or an owner not placed on a form, the dialog is shown without a
			// parent.
			bool bOK = form.ShowDialog(m_Owner == null ? null : m_Owner.FindForm()) == DialogResult.OK;
			// The panel is detached before Dispose, because disposing a form disposes its child
			// controls; this keeps the caller's panel and its check box state usable after Show.
			form.Controls.Remove(m_Panel);
			form.Dispose();
			// Cancel, Escape or closing the window leaves SelectedPath at its earlier value, which
			// at first is the constructor's file name.
			if( bOK )
			{
				m_strSelectedPath = tbPath.Text;
			}
			return bOK;
		}

		private static Button NewButton(Form form, string strName, string strText, int x, int y)
		{
			Button bt = new Button();
			bt.Name = strName;
			bt.Text = strText;
			bt.SetBounds(x, y, 76, 24);
			form.Controls.Add(bt);
			return bt;
		}

		internal static string GetString(string strKey)
		{
			return new System.Resources.ResourceManager("BradeVel.Drivers.ROC_ETIP.String", typeof(OpenFileDialog).Assembly).GetString(strKey);
		}
	}
}
