/*
 * Fills the device-type combo box for one of three group names and records, in the table m_Tbl,
 * which numeric key belongs to each name shown. The constructor creates the table, so
 * ControlInitialize must run after it. Each case adds a name to the list, stores that name under
 * its key, then calls SetSeparator with null or ".". A group name that matches no case leaves the
 * list empty and the separator untouched.
 */
using System.Collections;
using System.Windows.Forms;
using BradeVel.BaseClasses.EditDriver;

namespace BradeVel.Drivers.OBTENIX_FSIO
{
	/// <summary>
	/// DeviceControl ‚ÌŠT—v‚Ì à–¾‚Å‚·B
	/// </summary>
	public class DeviceControl : BradeVel.BaseClasses.EditDriver.DeviceControl
	{

		/// <summary> 
		/// Žå—v‚ÈƒfƒUƒCƒ“ •Ï”B
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public DeviceControl() : base()
		{
			// ‚±‚Ì‚à‚¤‚PŒÂ‚ÌŒÄ‚Ño‚µ‚Í InitializeComponent ‚ÌŒãAA ) ‚Ì’†‚ÉÝ’è‚µ‚Ü‚·B
			InitializeComponent();
			// Created here so that ControlInitialize can write into it. Assigning through the
			// Hashtable indexer replaces a value already stored under the same key instead of
			// throwing.
			m_Tbl		=	new Hashtable();
		}

		/// <summary> 
		/// Žg—p’†‚Ì‚·‚×‚Ä‚ÌƒŠƒ\[ƒX‚ðƒNƒŠ[ƒ“ƒAƒbƒv‚·‚éB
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

		#region ƒRƒ“ƒ|[ƒlƒ“ƒg ƒfƒUƒCƒi¶¬‚³‚ê‚½ƒR[ƒh 
		/// <summary> 
		/// ƒfƒUƒCƒi ƒTƒ|[ƒg‚É•K—v‚Èƒƒ\ƒbƒh‚Å‚·BƒƒCƒNƒƒR[ƒhƒGƒfƒBƒ^[‚Ì
		/// à—e‚ð•ÏX‚µ‚È‚¢‚Å‚­‚¾‚³‚¢B
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion

		/// <summary>
		/// —v‹ßº•ñ‚Ìˆø‚¢‚½ƒR[ƒhƒXƒLƒ‹‚ðŽŽ‚·B
		/// </summary>
		public override void ControlInitialize(string strGroup, ushort usModel, string strAddress)
		{
			// If the named control is not a ComboBox the cast throws. If ControlGet gives null,
			// the first Items call below throws.
			ComboBox comDev = (ComboBox)ControlGet("ComboDeviceType");

			// The case strings are the same group names that DriverProperty.NewGUI uses to create
			// this control.
			switch(strGroup)
			{
			// Keys are not contiguous (0, 1, 2, then 16 to 19), so a name's position in the combo
			// list is not its key. For example, "W30." is item 3 but key 16.
			case "guidsystemdevice":
				comDev.Items.Add("BD");
				m_Tbl[0]	=	"BD";
				comDev.Items.Add("DI");
				m_Tbl[1]	=	"DI";
				comDev.Items.Add("SI");
				m_Tbl[2]	=	"SI";
				comDev.Items.Add("W30.");
				m_Tbl[16]	=	"W30.";
				comDev.Items.Add("W31.");
				m_Tbl[17]	=	"W31.";
				comDev.Items.Add("W32.");
				m_Tbl[18]	=	"W32.";
				comDev.Items.Add("W33.");
				m_Tbl[19]	=	"W33.";
				SetSeparator(null);
				break;
			case "guibitdevice":
				comDev.Items.Add("B");
				m_Tbl[128]	=	"B";
				comDev.Items.Add("M");
				m_Tbl[129]	=	"M";
				comDev.Items.Add("K");
				m_Tbl[132]	=	"K";
				comDev.Items.Add("L");
				m_Tbl[136]	=	"L";
				comDev.Items.Add("D");
				m_Tbl[131]	=	"D";
				comDev.Items.Add("F");
				m_Tbl[130]	=	"F";
				comDev.Items.Add("A");
				m_Tbl[133]	=	"A";
				comDev.Items.Add("T");
				m_Tbl[224]	=	"T";
//  2009/2/27 submit rev7‚Ì‹@”\‚ŒÇ—L‚Ì‹@”\–½—ß‚ð’Ç‰Á‚·‚éB
				comDev.Items.Add("C");
				m_Tbl[226]	=	"C";
//  2009/2/27 submit rev7‚Ì‹@”\‚ŒÇ—L‚Ì‹@”\–½—ß‚ð’Ç‰Á‚·‚éB
				comDev.Items.Add("BD");
				m_Tbl[0]	=	"BD";
				comDev.Items.Add("DI");
				m_Tbl[1]	=	"DI";
				comDev.Items.Add("SI");
				m_Tbl[2]	=	"SI";
				comDev.Items.Add("W24.");
				m_Tbl[21]	=	"W24.";
				comDev.Items.Add("W30.");
				m_Tbl[16]	=	"W30.";
				comDev.Items.Add("W31.");
				m_Tbl[17]	=	"W31.";
				comDev.Items.Add("W32.");
				m_Tbl[18]	=	"W32.";
				comDev.Items.Add("W33.");
				m_Tbl[19]	=	"W33.";
				comDev.Items.Add("W34.");
				m_Tbl[20]	=	"W34.";
				// The bit group is the only one that sets "." as the separator; the other two
				// groups pass null.
				SetSeparator(".");
				break;
			case "guiworddevice":
				comDev.Items.Add("BD");
				m_Tbl[0]	=	"BD";
				comDev.Items.Add("DI");
				m_Tbl[1]	=	"DI";
				comDev.Items.Add("SI");
				m_Tbl[2]	=	"SI";
				comDev.Items.Add("W24.");
				m_Tbl[21]	=	"W24.";
				comDev.Items.Add("TR");
				m_Tbl[98]	=	"TR";
				comDev.Items.Add("TS");
				m_Tbl[101]	=	"TS";
				comDev.Items.Add("W9.");
				m_Tbl[99]	=	"W9.";
				comDev.Items.Add("CR");
				m_Tbl[97]	=	"CR";
				comDev.Items.Add("CS");
				m_Tbl[100]	=	"CS";
				comDev.Items.Add("W30.");
				m_Tbl[16]	=	"W30.";
				comDev.Items.Add("W31.");
				m_Tbl[17]	=	"W31.";
				comDev.Items.Add("W32.");
				m_Tbl[18]	=	"W32.";
				comDev.Items.Add("W33.");
				m_Tbl[19]	=	"W33.";
				comDev.Items.Add("W34.");
				m_Tbl[20]	=	"W34.";
				comDev.Items.Add("WB");
				// Keys 128 to 136 are reused here with "W"-prefixed names, so the same key yields
				// "B" in the bit group and "WB" in the word group. The table is filled per control
				// instance.
				m_Tbl[128]	=	"WB";
				comDev.Items.Add("WM");
				m_Tbl[129]	=	"WM";
				comDev.Items.Add("WK");
				m_Tbl[132]	=	"WK";
				comDev.Items.Add("WL");
				m_Tbl[136]	=	"WL";
				comDev.Items.Add("WD");
				m_Tbl[131]	=	"WD";
				comDev.Items.Add("WF");
				m_Tbl[130]	=	"WF";
				comDev.Items.Add("WA");
				m_Tbl[133]	=	"WA";
				SetSeparator(null);
				break;
			}
		}
	}
}
