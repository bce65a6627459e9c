/*
 * Port page for a GMU: PageLayout builds timeout and retry spins, and the row titles and the
 * timeout unit label are stored per "[gmu]" key. DoDataExchange moves both values only after every
 * spin passes its range check.
 */
using System;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

namespace BradeVel.BaseClasses.EditDriver
{
	/// <summary>
	/// Port page of a fieldbus module (GMU): timeout and retries, stored under the "[gmu]" keys,
	/// with a comment line.
	/// </summary>
	public class PortGMUControl : DriverControl
	{
		/// <summary>
		/// A spin left out of this list is not range-checked on save.
		/// </summary>
		private static readonly string[]	SPIN_NAMES	= new string[] { "udTimeout", "udRetry" };

		#region Constructor
		public PortGMUControl()
		{
			InitializeComponent();
			Group	= "guiportgmu";
		}

		private void InitializeComponent()
		{
			ResourceManager	resources	= new ResourceManager(typeof(PortGMUControl));
			SuspendLayout();
			Name	= "PortGMUControl";
			Size	= new Size(410, 130);

			int	y	= 8;
			PageLayout.Title(this, resources, "lbTimeout", y);
			PageLayout.Spin(this, resources, "udTimeout", y, 1, 127);
			Label	lbTimeout1	= PageLayout.Add<Label>(this, resources, "lbTimeout1", PageLayout.INPUT_X + 70, y + 3, 40, 20);
			y	+= PageLayout.ROW_HEIGHT;
			PageLayout.Title(this, resources, "lbRetry", y);
			PageLayout.Spin(this, resources, "udRetry", y, 0, 255);
			y	+= PageLayout.ROW_HEIGHT;
			PageLayout.Add<Label>(this, resources, "lbComment", 8, y + 3, 300, 20);
			PageLayout.DefaultButton(this, resources, new EventHandler(bnDefault_Click));
			ResumeLayout(false);

			m_TitleTbl[string.Format("[gmu],{0}", "timeout")]	= ControlGet("lbTimeout").Text;
			m_TitleTbl[string.Format("[gmu],{0}", "retry")]		= ControlGet("lbRetry").Text;
			m_FooterTbl[string.Format("[gmu],{0}", "timeout")]	= lbTimeout1.Text;
		}
		#endregion

		/// <summary>
		/// A number out of its range refuses the whole save.
		/// </summary>
		public override uint DoDataExchange(bool bSave)
		{
			if (bSave && !CheckSpins(SPIN_NAMES))
			{
				return 0xFFFFFFFF;
			}
			DDX_Text(bSave, "udTimeout",	string.Format("[gmu],{0}", "timeout"));
			DDX_Text(bSave, "udRetry",		string.Format("[gmu],{0}", "retry"));
			return 0;
		}

		private void bnDefault_Click(object sender, EventArgs e)
		{
			SetDefaultValue(true);
		}
	}
}
