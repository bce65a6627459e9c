/*
 * Holds the state of a WinForms settings panel with eight channel tabs, each carrying a largely
 * repeated group of range, unit, format and numeric-input controls. It also keeps a reference to
 * an IodManager, the Module exposed through the read-only Unit property, a ResourceManager, a bool
 * flag and an int index. The channel controls are told apart only by a trailing digit from 1 to 8,
 * so code that reaches the same control on several channels must build or switch on that digit.
 * Every reference field starts null, the flag false and the index 0.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;

using BradeVel.IODriver;
using BradeVel.IODriver.Library;
using System.Resources;

namespace ioexm
{
    public partial class usAnalog3 : System.Windows.Forms.UserControl
	{
        /// <summary>
        /// A compile-time constant, so its value is copied into every place that uses it; any
        /// stored data or lookup that uses the same text has to change together with it.
        /// </summary>
        private const string INPUT_NAME = "InName";
        private const string OUTPUT_NAME = "OutName";

        /// <summary>
        /// Starts as null, so code that reads it must cope with null until something assigns a
        /// manager.
        /// </summary>
        private IodManager m_mgr = null;
        /// <summary>
        /// Backing field for the Unit property; it starts as null, so Unit returns null until this
        /// is set.
        /// </summary>
        private Module     m_unit = null;

        /// <summary>
        /// Has no initializer, so it stays null until assigned, and any text lookup through it must
        /// come after that assignment.
        /// </summary>
        private System.Resources.ResourceManager rm;

        /// <summary>
        /// Starts false, so code that checks it treats the control as not done loading until it is
        /// set to true.
        /// </summary>
        private bool m_LoadEnd = false;

        /// <summary>
        /// Starts at 0, which is also the first valid position of a zero-based list or array.
        /// </summary>
        private int m_idx = 0;
		
		/// <summary>
		/// A label that carries no channel digit, so it is shared by the control rather than tied
		/// to one channel tab.
		/// </summary>
		private System.Windows.Forms.Label label1;
        /// <summary>
        /// First of eight tab pages, tpCH1 to tpCH8; the digit on each page matches the digit on
        /// the channel controls declared near it.
        /// </summary>
        private System.Windows.Forms.TabPage tpCH1;
        /// <summary>
        /// Channel 1's control set follows. Every channel from 1 to 8 declares the same core
        /// members: gpCH, gpSet, gpRange and gpDataRange group boxes, cmbRange and cmbUnit combo
        /// boxes, rbGrp, rbFmt, rbFhr and rbCen radio buttons, nudR1, nudR2, nudT1, nudT2, nudTref,
        /// nudPtcRref and nudPtcTref inputs, and pbFmt, pbGrp and pbPtc picture boxes, each with
        /// the channel digit added at the end.
        /// </summary>
        private System.Windows.Forms.GroupBox gpCH1;
        private System.Windows.Forms.Label lbInputRange;
        /// <summary>
        /// Channel 1's range selector; the other channels use cmbRange2 to cmbRange8, so a change
        /// made here has to be repeated on every channel.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbRange1;
        private System.Windows.Forms.GroupBox gpSet1;
        /// <summary>
        /// The channel digit is always the last character, so nudR21 is nudR2 of channel 1 and not
        /// nudR of channel 21; in the same way nudT13 is nudT1 of channel 3.
        /// </summary>
        private NumericInput nudR21;
        /// <summary>
        /// NumericInput is not a System.Windows.Forms type, so its range and value checks come from
        /// that class and not from the standard NumericUpDown.
        /// </summary>
        private NumericInput nudR11;
        private System.Windows.Forms.Label lbR21;
        private System.Windows.Forms.Label lbR11;
        private System.Windows.Forms.TabPage tpCH2;
        /// <summary>
        /// The TabControl that holds the eight tpCH pages; which page is selected decides which
        /// channel's controls the user can see.
        /// </summary>
        private System.Windows.Forms.TabControl tabCH;
        private System.Windows.Forms.TabPage tpCH3;
        private System.Windows.Forms.TabPage tpCH4;
        /// <summary>
        /// Unit selector for channel 1; cmbUnit2 to cmbUnit8 repeat it on the other channels.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbUnit1;
        /// <summary>
        /// rbGrp1 and rbFmt1 form channel 1's pair of choices, matched by the pictures pbGrp1 and
        /// pbFmt1; the same pairing repeats for every channel digit.
        /// </summary>
        private System.Windows.Forms.RadioButton rbGrp1;
        private System.Windows.Forms.RadioButton rbFmt1;
        private System.Windows.Forms.TabPage tpCH5;
        private System.Windows.Forms.TabPage tpCH6;
        private System.Windows.Forms.TabPage tpCH7;
        private System.Windows.Forms.TabPage tpCH8;
        /// <summary>
        /// Holds channel 1's Tmin and Tmax labels, next to the nudT11 and nudT21 inputs declared
        /// below it.
        /// </summary>
        private System.Windows.Forms.GroupBox gpRange1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lbTmax1;
        private System.Windows.Forms.Label lbTmin1;
        private NumericInput nudT21;
        private NumericInput nudT11;
        private System.Windows.Forms.Label lbT21;
        private System.Windows.Forms.Label lbT11;
        private System.Windows.Forms.GroupBox gpDataRange1;
        /// <summary>
        /// rbFhr1 and rbCen1 are channel 1's second radio pair, placed with the lbLower1 and
        /// lbUpper1 labels of gpDataRange1.
        /// </summary>
        private System.Windows.Forms.RadioButton rbFhr1;
        private System.Windows.Forms.RadioButton rbCen1;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label lbLower1;
        private System.Windows.Forms.Label lbUpper1;
        private System.Windows.Forms.PictureBox pbFmt1;
        /// <summary>
        /// Channel 1's reference input; each channel also has a separate nudPtcTref and nudPtcRref
        /// pair, so changing one does not update the other.
        /// </summary>
        private NumericInput nudTref1;
        private System.Windows.Forms.Label lbTref1;
        private System.Windows.Forms.PictureBox pbGrp1;
        /// <summary>
        /// With nudPtcTref1 and the lbPtcAdr1, lbPtcReact1 and lbPtcAct1 labels, this forms channel
        /// 1's Ptc group, shown with pbPtc1.
        /// </summary>
        private NumericInput nudPtcRref1;
        private NumericInput nudPtcTref1;
        private System.Windows.Forms.Label lbPtcAdr1;
        private System.Windows.Forms.PictureBox pbPtc1;
        private System.Windows.Forms.Label lbPtcReact1;
        private System.Windows.Forms.Label lbPtcAct1;
        /// <summary>
        /// Channel 2's set begins; besides the core members shared by every channel, it also
        /// declares label20, label22 and label23.
        /// </summary>
        private System.Windows.Forms.GroupBox gpCH2;
        private System.Windows.Forms.Label lbPtcReact2;
        private System.Windows.Forms.Label lbPtcAct2;
        private System.Windows.Forms.Label lbPtcAdr2;
        private NumericInput nudPtcTref2;
        private NumericInput nudPtcRref2;
        private System.Windows.Forms.PictureBox pbFmt2;
        private System.Windows.Forms.GroupBox gpDataRange2;
        private System.Windows.Forms.RadioButton rbFhr2;
        private System.Windows.Forms.RadioButton rbCen2;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label lbLower2;
        private System.Windows.Forms.Label lbUpper2;
        private System.Windows.Forms.GroupBox gpRange2;
        private System.Windows.Forms.Label lbTmax2;
        private System.Windows.Forms.Label lbTmin2;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.RadioButton rbGrp2;
        private System.Windows.Forms.GroupBox gpSet2;
        private NumericInput nudTref2;
        private NumericInput nudT22;
        private NumericInput nudT12;
        private System.Windows.Forms.ComboBox cmbUnit2;
        private NumericInput nudR22;
        private NumericInput nudR12;
        private System.Windows.Forms.Label lbT22;
        private System.Windows.Forms.Label lbTref2;
        private System.Windows.Forms.Label lbT12;
        private System.Windows.Forms.Label lbR22;
        private System.Windows.Forms.Label lbR12;
        private System.Windows.Forms.RadioButton rbFmt2;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.ComboBox cmbRange2;
        private System.Windows.Forms.PictureBox pbGrp2;
        /// <summary>
        /// Channel 2's Rth label; every channel from 2 to 8 declares its lbRth inside its own
        /// block, but channel 1's lbRth1 comes after all eight blocks.
        /// </summary>
        private System.Windows.Forms.Label lbRth2;
        private System.Windows.Forms.PictureBox pbPtc2;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label23;
        /// <summary>
        /// Channel 3's set begins; along with the core members it declares label37 in the gpSet
        /// area and label43 beside its range selector.
        /// </summary>
        private System.Windows.Forms.GroupBox gpCH3;
        private System.Windows.Forms.Label lbPtcReact3;
        private System.Windows.Forms.Label lbPtcAct3;
        private System.Windows.Forms.Label lbPtcAdr3;
        private NumericInput nudPtcTref3;
        private NumericInput nudPtcRref3;
        private System.Windows.Forms.PictureBox pbFmt3;
        private System.Windows.Forms.GroupBox gpDataRange3;
        private System.Windows.Forms.RadioButton rbFhr3;
        private System.Windows.Forms.RadioButton rbCen3;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label lbLower3;
        private System.Windows.Forms.Label lbUpper3;
        private System.Windows.Forms.GroupBox gpRange3;
        private System.Windows.Forms.Label lbTmax3;
        private System.Windows.Forms.Label lbTmin3;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.RadioButton rbGrp3;
        private System.Windows.Forms.GroupBox gpSet3;
        private System.Windows.Forms.Label label37;
        private NumericInput nudTref3;
        private NumericInput nudT23;
        private NumericInput nudT13;
        private System.Windows.Forms.ComboBox cmbUnit3;
        private NumericInput nudR23;
        private NumericInput nudR13;
        private System.Windows.Forms.Label lbT23;
        private System.Windows.Forms.Label lbTref3;
        private System.Windows.Forms.Label lbT13;
        private System.Windows.Forms.Label lbR23;
        private System.Windows.Forms.Label lbR13;
        private System.Windows.Forms.RadioButton rbFmt3;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.ComboBox cmbRange3;
        private System.Windows.Forms.PictureBox pbGrp3;
        private System.Windows.Forms.Label lbRth3;
        private System.Windows.Forms.PictureBox pbPtc3;
        /// <summary>
        /// Channel 4's set begins, with the same core members as channel 3 and label56 and label62
        /// in the matching places.
        /// </summary>
        private System.Windows.Forms.GroupBox gpCH4;
        private System.Windows.Forms.Label lbPtcReact4;
        private System.Windows.Forms.Label lbPtcAct4;
        private System.Windows.Forms.Label lbPtcAdr4;
        private NumericInput nudPtcTref4;
        private NumericInput nudPtcRref4;
        private System.Windows.Forms.PictureBox pbFmt4;
        private System.Windows.Forms.GroupBox gpDataRange4;
        private System.Windows.Forms.RadioButton rbFhr4;
        private System.Windows.Forms.RadioButton rbCen4;
        private System.Windows.Forms.Label label48;
        private System.Windows.Forms.Label label49;
        private System.Windows.Forms.Label lbLower4;
        private System.Windows.Forms.Label lbUpper4;
        private System.Windows.Forms.GroupBox gpRange4;
        private System.Windows.Forms.Label lbTmax4;
        private System.Windows.Forms.Label lbTmin4;
        private System.Windows.Forms.Label label54;
        private System.Windows.Forms.Label label55;
        private System.Windows.Forms.RadioButton rbGrp4;
        private System.Windows.Forms.GroupBox gpSet4;
        private System.Windows.Forms.Label label56;
        private NumericInput nudTref4;
        private NumericInput nudT24;
        private NumericInput nudT14;
        private System.Windows.Forms.ComboBox cmbUnit4;
        private NumericInput nudR24;
        private NumericInput nudR14;
        private System.Windows.Forms.Label lbT24;
        private System.Windows.Forms.Label lbTref4;
        private System.Windows.Forms.Label lbT14;
        private System.Windows.Forms.Label lbR24;
        private System.Windows.Forms.Label lbR14;
        private System.Windows.Forms.RadioButton rbFmt4;
        private System.Windows.Forms.Label label62;
        private System.Windows.Forms.ComboBox cmbRange4;
        private System.Windows.Forms.PictureBox pbGrp4;
        private System.Windows.Forms.Label lbRth4;
        private System.Windows.Forms.PictureBox pbPtc4;
        /// <summary>
        /// Channel 5's set begins; only the channel digit and the numbers of its plain labels
        /// differ from channel 4.
        /// </summary>
        private System.Windows.Forms.GroupBox gpCH5;
        private System.Windows.Forms.Label lbPtcReact5;
        private System.Windows.Forms.Label lbPtcAct5;
        private System.Windows.Forms.Label lbPtcAdr5;
        private NumericInput nudPtcTref5;
        private NumericInput nudPtcRref5;
        private System.Windows.Forms.PictureBox pbFmt5;
        private System.Windows.Forms.GroupBox gpDataRange5;
        private System.Windows.Forms.RadioButton rbFhr5;
        private System.Windows.Forms.RadioButton rbCen5;
        private System.Windows.Forms.Label label86;
        private System.Windows.Forms.Label label87;
        private System.Windows.Forms.Label lbLower5;
        private System.Windows.Forms.Label lbUpper5;
        private System.Windows.Forms.GroupBox gpRange5;
        private System.Windows.Forms.Label lbTmax5;
        private System.Windows.Forms.Label lbTmin5;
        private System.Windows.Forms.Label label92;
        private System.Windows.Forms.Label label93;
        private System.Windows.Forms.RadioButton rbGrp5;
        private System.Windows.Forms.GroupBox gpSet5;
        private System.Windows.Forms.Label label94;
        private NumericInput nudTref5;
        private NumericInput nudT25;
        private NumericInput nudT15;
        private System.Windows.Forms.ComboBox cmbUnit5;
        private NumericInput nudR25;
        private NumericInput nudR15;
        private System.Windows.Forms.Label lbT25;
        private System.Windows.Forms.Label lbTref5;
        private System.Windows.Forms.Label lbT15;
        private System.Windows.Forms.Label lbR25;
        private System.Windows.Forms.Label lbR15;
        private System.Windows.Forms.RadioButton rbFmt5;
        private System.Windows.Forms.Label label100;
        private System.Windows.Forms.ComboBox cmbRange5;
        private System.Windows.Forms.PictureBox pbGrp5;
        private System.Windows.Forms.Label lbRth5;
        private System.Windows.Forms.PictureBox pbPtc5;
        /// <summary>
        /// Channel 6's set begins, with the same core members and digit 6 on each of them.
        /// </summary>
        private System.Windows.Forms.GroupBox gpCH6;
        private System.Windows.Forms.Label lbPtcReact6;
        private System.Windows.Forms.Label lbPtcAct6;
        private System.Windows.Forms.Label lbPtcAdr6;
        private NumericInput nudPtcTref6;
        private NumericInput nudPtcRref6;
        private System.Windows.Forms.PictureBox pbFmt6;
        private System.Windows.Forms.GroupBox gpDataRange6;
        private System.Windows.Forms.RadioButton rbFhr6;
        private System.Windows.Forms.RadioButton rbCen6;
        private System.Windows.Forms.Label label105;
        private System.Windows.Forms.Label label106;
        private System.Windows.Forms.Label lbLower6;
        private System.Windows.Forms.Label lbUpper6;
        private System.Windows.Forms.GroupBox gpRange6;
        private System.Windows.Forms.Label lbTmax6;
        private System.Windows.Forms.Label lbTmin6;
        private System.Windows.Forms.Label label111;
        private System.Windows.Forms.Label label112;
        private System.Windows.Forms.RadioButton rbGrp6;
        private System.Windows.Forms.GroupBox gpSet6;
        private System.Windows.Forms.Label label113;
        private NumericInput nudTref6;
        private NumericInput nudT26;
        private NumericInput nudT16;
        private System.Windows.Forms.ComboBox cmbUnit6;
        private NumericInput nudR26;
        private NumericInput nudR16;
        private System.Windows.Forms.Label lbT26;
        private System.Windows.Forms.Label lbTref6;
        private System.Windows.Forms.Label lbT16;
        private System.Windows.Forms.Label lbR26;
        private System.Windows.Forms.Label lbR16;
        private System.Windows.Forms.RadioButton rbFmt6;
        private System.Windows.Forms.Label label119;
        private System.Windows.Forms.ComboBox cmbRange6;
        private System.Windows.Forms.PictureBox pbGrp6;
        private System.Windows.Forms.Label lbRth6;
        private System.Windows.Forms.PictureBox pbPtc6;
        /// <summary>
        /// Channel 7's set begins, with the same core members and digit 7 on each of them.
        /// </summary>
        private System.Windows.Forms.GroupBox gpCH7;
        private System.Windows.Forms.Label lbPtcReact7;
        private System.Windows.Forms.Label lbPtcAct7;
        private System.Windows.Forms.Label lbPtcAdr7;
        private NumericInput nudPtcTref7;
        private NumericInput nudPtcRref7;
        private System.Windows.Forms.PictureBox pbFmt7;
        private System.Windows.Forms.GroupBox gpDataRange7;
        private System.Windows.Forms.RadioButton rbFhr7;
        private System.Windows.Forms.RadioButton rbCen7;
        private System.Windows.Forms.Label label124;
        private System.Windows.Forms.Label label125;
        private System.Windows.Forms.Label lbLower7;
        private System.Windows.Forms.Label lbUpper7;
        private System.Windows.Forms.GroupBox gpRange7;
        private System.Windows.Forms.Label lbTmax7;
        private System.Windows.Forms.Label lbTmin7;
        private System.Windows.Forms.Label label130;
        private System.Windows.Forms.Label label131;
        private System.Windows.Forms.RadioButton rbGrp7;
        private System.Windows.Forms.GroupBox gpSet7;
        private System.Windows.Forms.Label label132;
        private NumericInput nudTref7;
        private NumericInput nudT27;
        private NumericInput nudT17;
        private System.Windows.Forms.ComboBox cmbUnit7;
        private NumericInput nudR27;
        private NumericInput nudR17;
        private System.Windows.Forms.Label lbT27;
        private System.Windows.Forms.Label lbTref7;
        private System.Windows.Forms.Label lbT17;
        private System.Windows.Forms.Label lbR27;
        private System.Windows.Forms.Label lbR17;
        private System.Windows.Forms.RadioButton rbFmt7;
        private System.Windows.Forms.Label label138;
        private System.Windows.Forms.ComboBox cmbRange7;
        private System.Windows.Forms.PictureBox pbGrp7;
        private System.Windows.Forms.Label lbRth7;
        private System.Windows.Forms.PictureBox pbPtc7;
        /// <summary>
        /// Channel 8's set is the last one; since each name holds a single channel digit, a ninth
        /// channel would need new names such as tpCH9 and gpCH9.
        /// </summary>
        private System.Windows.Forms.GroupBox gpCH8;
        private System.Windows.Forms.Label lbPtcReact8;
        private System.Windows.Forms.Label lbPtcAct8;
        private System.Windows.Forms.Label lbPtcAdr8;
        private NumericInput nudPtcTref8;
        private NumericInput nudPtcRref8;
        private System.Windows.Forms.PictureBox pbFmt8;
        private System.Windows.Forms.GroupBox gpDataRange8;
        private System.Windows.Forms.RadioButton rbFhr8;
        private System.Windows.Forms.RadioButton rbCen8;
        private System.Windows.Forms.Label label143;
        private System.Windows.Forms.Label label144;
        private System.Windows.Forms.Label lbLower8;
        private System.Windows.Forms.Label lbUpper8;
        private System.Windows.Forms.GroupBox gpRange8;
        private System.Windows.Forms.Label lbTmax8;
        private System.Windows.Forms.Label lbTmin8;
        private System.Windows.Forms.Label label149;
        private System.Windows.Forms.Label label150;
        private System.Windows.Forms.RadioButton rbGrp8;
        private System.Windows.Forms.GroupBox gpSet8;
        private System.Windows.Forms.Label label151;
        private NumericInput nudTref8;
        private NumericInput nudT28;
        private NumericInput nudT18;
        private System.Windows.Forms.ComboBox cmbUnit8;
        private NumericInput nudR28;
        private NumericInput nudR18;
        private System.Windows.Forms.Label lbT28;
        private System.Windows.Forms.Label lbTref8;
        private System.Windows.Forms.Label lbT18;
        private System.Windows.Forms.Label lbR28;
        private System.Windows.Forms.Label lbR18;
        private System.Windows.Forms.RadioButton rbFmt8;
        private System.Windows.Forms.Label label157;
        private System.Windows.Forms.ComboBox cmbRange8;
        private System.Windows.Forms.PictureBox pbGrp8;
        private System.Windows.Forms.Label lbRth8;
        private System.Windows.Forms.PictureBox pbPtc8;
        /// <summary>
        /// label67 to label81 are fifteen labels that carry no channel digit, so no channel index
        /// picks them out.
        /// </summary>
        private System.Windows.Forms.Label label67;
        private System.Windows.Forms.Label label68;
        private System.Windows.Forms.Label label69;
        private System.Windows.Forms.Label label70;
        private System.Windows.Forms.Label label71;
        private System.Windows.Forms.Label label72;
        private System.Windows.Forms.Label label73;
        private System.Windows.Forms.Label label74;
        private System.Windows.Forms.Label label75;
        private System.Windows.Forms.Label label76;
        private System.Windows.Forms.Label label77;
        private System.Windows.Forms.Label label78;
        private System.Windows.Forms.Label label79;
        private System.Windows.Forms.Label label80;
        private System.Windows.Forms.Label label81;
        /// <summary>
        /// Channel 1's Rth label, declared apart from the rest of channel 1; code that goes through
        /// lbRth1 to lbRth8 must look for it here.
        /// </summary>
        private System.Windows.Forms.Label lbRth1;
		/// <summary>
		/// Set to null here; in the usual designer pattern it holds components that are not
		/// controls, so that they are disposed along with this control.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Read-only, with no setter, so only code inside this class can change the module it
        /// returns.
        /// </summary>
        public Module Unit
        {
            // Returns the field as it is, with no null check, so callers get null until m_unit has
            // been assigned.
            get { return m_unit; }
        }
    }
}
