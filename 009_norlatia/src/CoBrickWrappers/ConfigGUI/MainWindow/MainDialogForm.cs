/*
 * A modal settings dialog that hosts a NetworkPanel and closes with OK only after the project
 * builds without errors. The Project, RootNode and Manager setters pass their values on to the
 * panel, and Initialize then prepares the panel. The OK button first checks the project's item
 * count. It then runs CalculatePI and Generate under a progress dialog and finally writes LGIOCFG
 * data. Any failure along the way sets DialogResult to None, so the dialog stays open.
 */
using System;
using System.Windows.Forms;

using norlatia.Exceptions;
using norlatia.Misc;

namespace norlatia.CoBrickWrappers.ConfigGUI.MainWindow
{
public class MainDialogForm : Form
{
  #region Fields

  private System.ComponentModel.Container components;
  private norlatia.CoBrickWrappers.CoBrickNode.ProjectWrapper m_Project;
  private Button m_Cancel;
  private Button m_OK;
  private NetworkPanel m_NetworkPanel;
  private norlatia.IOWindowItems.LGIOCFG m_LGIOCFG;
  protected IodManager m_Manager;

  #endregion

  #region Constructors

  public MainDialogForm()
  {
    InitializeComponent();

    // This runs after InitializeComponent, because that call creates both the panel and the
    // button.
    m_NetworkPanel.p_OKButton = m_OK;
  }

  #endregion
  #region Destructor

  protected override void Dispose(bool disposing)
  {
    if (disposing && (components != null))
    {
      components.Dispose();
    }
    base.Dispose(disposing);
  }

  #endregion

  #region Component Designer generated code
  /// <summary>
  /// Required method for Designer support - do not modify
  /// the contents of this method with the code editor.
  /// </summary>
  private void InitializeComponent()
  {
    System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainDialogForm));
    this.m_Cancel = new System.Windows.Forms.Button();
    this.m_OK = new System.Windows.Forms.Button();
    this.m_NetworkPanel = new norlatia.CoBrickWrappers.ConfigGUI.MainWindow.NetworkPanel();
    this.SuspendLayout();
    // 
    // m_Cancel
    // 
    resources.ApplyResources(this.m_Cancel, "m_Cancel");
    this.m_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
    this.m_Cancel.Name = "m_Cancel";
    this.m_Cancel.Click += new System.EventHandler(this.m_Cancel_Click);
    // 
    // m_OK
    // 
    resources.ApplyResources(this.m_OK, "m_OK");
    this.m_OK.Name = "m_OK";
    this.m_OK.Click += new System.EventHandler(this.m_OK_Click);
    // 
    // m_NetworkPanel
    // 
    resources.ApplyResources(this.m_NetworkPanel, "m_NetworkPanel");
    this.m_NetworkPanel.Name = "m_NetworkPanel";
    // 
    // MainDialogForm
    // 
    this.AcceptButton = this.m_OK;
    resources.ApplyResources(this, "$this");
    this.CancelButton = this.m_Cancel;
    this.Controls.Add(this.m_NetworkPanel);
    this.Controls.Add(this.m_Cancel);
    this.Controls.Add(this.m_OK);
    this.Name = "MainDialog";
    this.ShowIcon = false;
    this.ShowInTaskbar = false;
    this.ResumeLayout(false);

  }
  #endregion

  #region Methods    

  /// <summary>
  /// The form keeps its own reference because the OK path uses m_Project directly, so this must be
  /// set before the user can press OK.
  /// </summary>
  public norlatia.CoBrickWrappers.CoBrickNode.ProjectWrapper Project 
  {
    set
    {
      m_NetworkPanel.Project = value;

      m_Project = value;
    }
  }

  /// <summary>
  /// This must be set before OK, because ProjectCompile calls MakeConfigData on it.
  /// </summary>
  public norlatia.IOWindowItems.LGIOCFG p_LGIOCFG
  {
    set
    {
      m_LGIOCFG = value;
    }
  }

  public BradeVel.IODriver.Library.IOTreeNode RootNode
  {
    set
    {
      m_NetworkPanel.RootNode = value;
    }
  }

  public IodManager Manager
  {
    set
    {
      m_NetworkPanel.Manager = value;
    }
  }

  public void Initialize()
  {
    m_NetworkPanel.Initialize();
  }

  #endregion

  #region Event Handlers

  /// <summary>
  /// Returns true only if the compile and LGIOCFG output both succeed. Every failure path shows a
  /// message and sets DialogResult to None first.
  /// </summary>
  private bool ProjectCompile()
  {
    ProgressDlg dlg = new ProgressDlg(new ProgressDlg.ProcessFunc(() =>
      {
        // 符号まわりの整合性チェック
        m_Project.CalculatePI();

        // 各種ファイル出力
        m_Project.Generate();
      }));

    // Subscribing before ShowDialog lets both the calculate and generate phases advance the same
    // progress bar.
    m_Project.p_Project.CalculateProgress += new EventHandler<Ixxat.BrickInterop.CanOpen.ProgressEventArgs>(dlg.PerformStep);
    m_Project.p_Project.GenerateProgress += new EventHandler<Ixxat.BrickInterop.CanOpen.ProgressEventArgs>(dlg.PerformStep);

    dlg.ShowDialog();

    // Removing a new delegate still works, because delegates compare equal by target and method.
    m_Project.p_Project.CalculateProgress -= new EventHandler<Ixxat.BrickInterop.CanOpen.ProgressEventArgs>(dlg.PerformStep);
    m_Project.p_Project.GenerateProgress -= new EventHandler<Ixxat.BrickInterop.CanOpen.ProgressEventArgs>(dlg.PerformStep);

    // Dialog's Exception is checked from the most specific type to the general Exception fallback.
    if (dlg.Exception != null)
    {
      if (dlg.Exception is CompileException)
      {
        CompileException ce = dlg.Exception as CompileException;

        ErrorListDialog errDlg = new ErrorListDialog(ce.p_CoBrickErrors);
        errDlg.ShowDialog();

        // If the list holds no errors, it is only informational, so the code goes on to write
        // LGIOCFG.
        if (ce.p_CoBrickErrors.p_Error)
        {
          this.DialogResult = DialogResult.None;
          return false;
        }
      }
      else if (dlg.Exception is System.ApplicationException)
      {
        MessageBox.Show(this, dlg.Exception.Message, StringTbl.MSG_BOX_CAP_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
        this.DialogResult = DialogResult.None;
        return false;
      }
      else
      {
        // Unexpected exceptions are logged in full, but the user sees only a generic message.
        ExceptionLogger.Log(dlg.Exception);

        MessageBox.Show(this, StringTbl.NET_CFG_AFTERCOMPILE_ERROR, StringTbl.MSG_BOX_CAP_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
        this.DialogResult = DialogResult.None;
        return false;
      }
    }

    // This step is reached only when the compile raised no error-level problem.
    try
    {
      // LGIOCFG出力
      m_LGIOCFG.MakeConfigData(m_Project);
    }
    catch (System.ApplicationException ex)
    {
      MessageBox.Show(this, ex.Message, StringTbl.MSG_BOX_CAP_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
      this.DialogResult = DialogResult.None;
      return false;
    }
    catch (Exception ex)
    {
      ExceptionLogger.Log(ex);

      MessageBox.Show(this, StringTbl.NET_CFG_AFTERCOMPILE_ERROR, StringTbl.MSG_BOX_CAP_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
      this.DialogResult = DialogResult.None;
      return false;
    }

    return true;
  }

  private void m_OK_Click(object sender, EventArgs e)
  {
    //GI/GOの数のチェック
    if (!m_Project.CheckLGIOInfSize())
    {
      MessageBox.Show(this, StringTbl.GEN_TOO_MANY_ITEMS, StringTbl.MSG_BOX_CAP_ERROR, MessageBoxButtons.OK,
        MessageBoxIcon.Error);

      this.DialogResult = DialogResult.None;
      return;
    }

    if (!ProjectCompile())
    {
      return;
    }

    // The designer leaves m_OK's DialogResult unset, so the dialog closes only here, after every
    // check has passed.
    this.DialogResult = DialogResult.OK;
  }

  private void m_Cancel_Click(object sender, EventArgs e)
  {
    this.DialogResult = DialogResult.Cancel;
  }

  #endregion
}
}
