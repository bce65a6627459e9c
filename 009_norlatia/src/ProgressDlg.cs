/*
 * Progress window that runs the supplied ProcessFunc on a worker thread started when the form
 * loads. When the work ends, it closes itself with DialogResult OK through Invoke on the UI
 * thread. An exception thrown by the work is stored and exposed through the Exception property for
 * the caller to check after the dialog closes. The PerformStep overloads are called from the
 * worker and marshal bar and label updates onto the UI thread.
 */
using System ;
using System . Drawing ;
using System . Collections ;
using System . ComponentModel ;
using System . Windows . Forms ;
using System . Threading ;
using norlatia . CoBrickWrappers . ThreadGuarding ;
using norlatia . Misc ;
using Ixxat . BrickInterop . CanOpen ;
using System . Globalization ;

namespace norlatia . CoBrickWrappers . ConfigGUI
{
    /// <summary>
    /// Zusammenfassung für ProgressDlg.
    /// </summary>
    public class ProgressDlg : System.Windows.Forms.Form
    {
        private System . Windows . Forms . Label			m_Message;
        private System . Windows . Forms . ProgressBar		m_Progress;

		private delegate void		Step				( ) ;

        public delegate void		ProcessFunc			( ) ;
		private delegate void		CloseFunc			( ) ;

        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.Container components = null;
		public ProcessFunc			m_Func ;
		private Thread				m_Thread ;
		/// <summary>
		/// Typed as Object so that Thread.VolatileWrite(ref object, object) can store the
		/// exception.
		/// </summary>
		private Object				m_Exception ;

        public	string		p_Message					{ set	{ m_Message . Text = value ; } }
        public	Exception	Exception					{ get	{ return ( m_Exception as Exception ) ; } }

        public ProgressDlg ( ProcessFunc pFunc ) 
        {
            //
            // Erforderlich für die Windows Form-Designerunterstützung
            //
            InitializeComponent();
			m_Func			= pFunc ;
		    
			m_Message . Text = StringTbl . PROGBAR_GENERIC ;

        }

        /// <summary>
        /// max becomes the bar's Maximum, and values passed to PerformStep must stay within the
        /// bar's range or setting Value throws ArgumentOutOfRangeException.
        /// </summary>
        public ProgressDlg ( Int32 max , string message , ProcessFunc pFunc ) 
        {
            //
            // Erforderlich für die Windows Form-Designerunterstützung
            //
            InitializeComponent();
			m_Func			= pFunc ;
		    
			m_Progress.Maximum	= max ;
            m_Message.Text		= message ;
        }

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Performs a progress step.
        /// </summary>
		public void		PerformStep	( object sender , ProgressEventArgs e )
		{
			// We need to call the processing gui from another thread, that we need to ensure
			// the proper culture.
			// That is why we are making a copy of the desired culture thereafter we will restore the original culture.
			CultureInfo		pCulture	= m_Thread . CurrentUICulture ;
			CultureInfo		pPrev		= null ;

			// stMessage is looked up while the worker's culture is active, before Invoke. Invoke
			// blocks until the UI update has run, and only then is the previous culture restored.
			pPrev					= StringTbl.Culture ;
			StringTbl.Culture		= pCulture ;

            GuardedProcess		myProc = sender as GuardedProcess ;
			string				stMessage;
			// The sender must be a GuardedProcess, because any other sender makes myProc null and
			// the switch throws. ClearLink and unknown kinds both use the generic text.
			switch (myProc.EventKind)
			{
				case eEventKind.Generate:     
					stMessage = StringTbl.PROGBAR_GENERATE;
					break;
				case eEventKind.Calculate:
					stMessage = StringTbl.PROGBAR_CALCULATE;
					break;
				case eEventKind.ClearLink:
					stMessage = StringTbl.PROGBAR_GENERIC;
					break;
				default:
					stMessage = StringTbl.PROGBAR_GENERIC;
					break;
			}

			// The bar value and message are changed together inside one delegate, so both happen
			// on the UI thread.
			Step		pStep	= new Step ( ( ) => { m_Progress . Value = ( int ) (e . Progress) ; m_Message . Text = stMessage ; } ) ;
			
			m_Progress . Invoke ( pStep ) ;
			StringTbl.Culture	= pPrev ;
		}

		public void		PerformStep	( object sender , Int32 e )
		{
			Step		pStep	= new Step ( ( ) => m_Progress . Value = e ) ;
			
			m_Progress . Invoke ( pStep ) ;
		}

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
			System . ComponentModel . ComponentResourceManager		resources		= new System.ComponentModel.ComponentResourceManager(typeof(ProgressDlg));

            m_Progress		= new System.Windows.Forms.ProgressBar();
			m_Message		= new System . Windows . Forms . Label ( ) ;
            this.SuspendLayout();
            // 
            // m_Progress
            // 
			resources . ApplyResources ( m_Progress , "m_Progress" ) ;
            m_Progress.Name = "m_Progress";
            m_Progress.Step = 1;
			m_Progress . UseWaitCursor = true ;
            // 
            // m_Message
            // 
			resources . ApplyResources ( m_Message , "m_Message" ) ;
            m_Message.Name = "m_Message";
			m_Message . UseWaitCursor = true ;
            // 
            // ProgressDlg
            // 
			resources . ApplyResources ( this , "$this" ) ;
            this.ControlBox = false;
            this.Controls.Add ( this . m_Message ) ;
            this.Controls.Add ( this . m_Progress ) ;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ProgressDlg";
            this.ShowInTaskbar = false;
			this . SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide ;
			this . UseWaitCursor = true ;

			this.Load += new System.EventHandler(this.ProgressDlg_Load);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ProgressDlg_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

		private void ProgressDlg_Load(object sender, System.EventArgs e)
		{
			// Runs on the UI thread from the worker's finally block, so the form closes whether
			// m_Func returns or throws.
			CloseFunc	pCloseFunc	= new CloseFunc ( ( ) => { DialogResult = DialogResult . OK ; Close ( ) ; } ) ;

			// Cleared before the worker starts, so Exception reflects only this run.
			m_Exception			= null ;

			m_Thread				= new Thread ( ( ) => { 
                                                        try
                                                        {
            												m_Func ( ) ; 
                                                        }
                                                        catch ( Exception Ex )
                                                        {
			                                                Thread . VolatileWrite ( ref m_Exception , Ex ) ;
                                                        }
                                                        finally
                                                        {
                                                            Invoke ( pCloseFunc ) ; 
                                                        }
                                                                    } ) ;
			// Set before Start so the worker, and PerformStep's lookups, use a copy of the UI
			// thread's culture.
			m_Thread . CurrentUICulture	= Thread . CurrentThread . CurrentUICulture . Clone ( ) as CultureInfo ;
			m_Thread . Start ( ) ;
		}

		private void ProgressDlg_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			// The worker's own close sets DialogResult to OK before calling Close, so this check
			// does not stop it.
			if ( e . CloseReason == CloseReason.UserClosing && DialogResult == DialogResult . Cancel )		// suppress a close before the thread has not already terminated
				e . Cancel = true ;
		}
    }
}
