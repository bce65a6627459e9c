/*
 * Modal dialog for the I/O driver's input type, output type and output keep. The constructor
 * labels the controls from the assembly's StringTbl and loads the driver's current choice. Only
 * the OK click writes back, so Cancel leaves the driver unchanged.
 */
using System;
using System.ComponentModel;
using System.Resources;
using System.Windows.Forms;
using BradeVel.IODriver.Library;

namespace iodio
{
	/// <summary>
	/// driver setup dialog: bit or word input, bit or word output, output keep.
	/// OK writes the choice into the given driver.
	/// </summary>
	internal class DrvSetup : System.Windows.Forms.Form
	{
		/// <summary>
		/// These are keys into the StringTbl resource, not display text.
		/// </summary>
		private const string BIT_NAME = "BitName";
		private const string INT_NAME = "WordName";
		private const string IN_NAME = "Input";
		private const string OUT_NAME = "Output";
		private const string MAINT_NAME = "OutKeep";

		// driver being edited
		private Driver driver = null;

		private System.Windows.Forms.GroupBox gbInput;
		private System.Windows.Forms.RadioButton rbInBit;
		private System.Windows.Forms.RadioButton rbInWord;
		private System.Windows.Forms.GroupBox gbOutput;
		private System.Windows.Forms.RadioButton rbOutBit;
		private System.Windows.Forms.RadioButton rbOutWord;
		private System.Windows.Forms.CheckBox chkOutKeep;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(DrvSetup));
			this.gbInput = new System.Windows.Forms.GroupBox();
			this.rbInBit = new System.Windows.Forms.RadioButton();
			this.rbInWord = new System.Windows.Forms.RadioButton();
			this.gbOutput = new System.Windows.Forms.GroupBox();
			this.rbOutBit = new System.Windows.Forms.RadioButton();
			this.rbOutWord = new System.Windows.Forms.RadioButton();
			this.chkOutKeep = new System.Windows.Forms.CheckBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			resources.ApplyResources(this.rbInBit, "rbInBit");
			resources.ApplyResources(this.rbInWord, "rbInWord");
			this.gbInput.Controls.Add(this.rbInBit);
			this.gbInput.Controls.Add(this.rbInWord);
			resources.ApplyResources(this.gbInput, "gbInput");
			resources.ApplyResources(this.rbOutBit, "rbOutBit");
			resources.ApplyResources(this.rbOutWord, "rbOutWord");
			this.gbOutput.Controls.Add(this.rbOutBit);
			this.gbOutput.Controls.Add(this.rbOutWord);
			resources.ApplyResources(this.gbOutput, "gbOutput");
			resources.ApplyResources(this.chkOutKeep, "chkOutKeep");
			resources.ApplyResources(this.btnOK, "btnOK");
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.Controls.Add(this.gbInput);
			this.Controls.Add(this.gbOutput);
			this.Controls.Add(this.chkOutKeep);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			resources.ApplyResources(this, "$this");
			this.ResumeLayout(false);
		}

		/// <summary>
		/// constructor.
		/// </summary>
		/// <param name="drv">driver to edit</param>
		public DrvSetup(Driver drv)
		{
			InitializeComponent();
			this.driver = drv;
			// the labels are those of the setup page, from the driver's string table
			ResourceManager rm = new ResourceManager(string.Format("{0}.StringTbl", typeof(DrvSetup).Assembly.GetName().Name), typeof(DrvSetup).Assembly);
			// These texts replace any set by ApplyResources, so they must come after
			// InitializeComponent.
			gbInput.Text = rm.GetString(IN_NAME);
			gbOutput.Text = rm.GetString(OUT_NAME);
			rbInBit.Text = rbOutBit.Text = rm.GetString(BIT_NAME);
			rbInWord.Text = rbOutWord.Text = rm.GetString(INT_NAME);
			chkOutKeep.Text = rm.GetString(MAINT_NAME);

			// Any input type other than IO_BOOL shows as word.
			rbInBit.Checked = drv.nInType == eIoVarType.IO_BOOL;
			rbInWord.Checked = !rbInBit.Checked;
			rbOutBit.Checked = drv.nOutType == eIoVarType.IO_BOOL;
			rbOutWord.Checked = !rbOutBit.Checked;
			// Only the value 1 checks output keep; any other value shows unchecked.
			chkOutKeep.Checked = drv.nMaintenance == 1;
		}

		/// <summary>
		/// OK: write the choice into the driver.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// Word is written as IO_UINT, so a type other than IO_BOOL or IO_UINT becomes IO_UINT
			// after OK.
			driver.nInType = rbInBit.Checked ? eIoVarType.IO_BOOL : eIoVarType.IO_UINT;
			driver.nOutType = rbOutBit.Checked ? eIoVarType.IO_BOOL : eIoVarType.IO_UINT;
			driver.nMaintenance = chkOutKeep.Checked ? 1 : 0;
		}
	}
}
