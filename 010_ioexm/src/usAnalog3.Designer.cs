using System;

namespace ioexm
{
    public partial class usAnalog3 : System.Windows.Forms.UserControl
    {
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ioexm.usAnalog3));
            this.label1 = new System.Windows.Forms.Label();
            this.tpCH1 = new System.Windows.Forms.TabPage();
            this.gpCH1 = new System.Windows.Forms.GroupBox();
            this.nudPtcTref1 = new ioexm.NumericInput();
            this.lbInputRange = new System.Windows.Forms.Label();
            this.nudPtcRref1 = new ioexm.NumericInput();
            this.pbPtc1 = new System.Windows.Forms.PictureBox();
            this.lbPtcReact1 = new System.Windows.Forms.Label();
            this.lbPtcAct1 = new System.Windows.Forms.Label();
            this.lbPtcAdr1 = new System.Windows.Forms.Label();
            this.pbFmt1 = new System.Windows.Forms.PictureBox();
            this.gpDataRange1 = new System.Windows.Forms.GroupBox();
            this.rbFhr1 = new System.Windows.Forms.RadioButton();
            this.rbCen1 = new System.Windows.Forms.RadioButton();
            this.label25 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.lbLower1 = new System.Windows.Forms.Label();
            this.lbUpper1 = new System.Windows.Forms.Label();
            this.gpRange1 = new System.Windows.Forms.GroupBox();
            this.lbTmax1 = new System.Windows.Forms.Label();
            this.lbTmin1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.rbGrp1 = new System.Windows.Forms.RadioButton();
            this.gpSet1 = new System.Windows.Forms.GroupBox();
            this.label22 = new System.Windows.Forms.Label();
            this.nudTref1 = new ioexm.NumericInput();
            this.nudT21 = new ioexm.NumericInput();
            this.nudT11 = new ioexm.NumericInput();
            this.cmbUnit1 = new System.Windows.Forms.ComboBox();
            this.nudR21 = new ioexm.NumericInput();
            this.nudR11 = new ioexm.NumericInput();
            this.lbT21 = new System.Windows.Forms.Label();
            this.lbTref1 = new System.Windows.Forms.Label();
            this.lbT11 = new System.Windows.Forms.Label();
            this.lbR21 = new System.Windows.Forms.Label();
            this.lbR11 = new System.Windows.Forms.Label();
            this.rbFmt1 = new System.Windows.Forms.RadioButton();
            this.cmbRange1 = new System.Windows.Forms.ComboBox();
            this.pbGrp1 = new System.Windows.Forms.PictureBox();
            this.lbRth1 = new System.Windows.Forms.Label();
            this.tpCH2 = new System.Windows.Forms.TabPage();
            this.gpCH2 = new System.Windows.Forms.GroupBox();
            this.lbPtcReact2 = new System.Windows.Forms.Label();
            this.lbPtcAct2 = new System.Windows.Forms.Label();
            this.lbPtcAdr2 = new System.Windows.Forms.Label();
            this.nudPtcTref2 = new ioexm.NumericInput();
            this.nudPtcRref2 = new ioexm.NumericInput();
            this.pbFmt2 = new System.Windows.Forms.PictureBox();
            this.gpDataRange2 = new System.Windows.Forms.GroupBox();
            this.rbFhr2 = new System.Windows.Forms.RadioButton();
            this.rbCen2 = new System.Windows.Forms.RadioButton();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.lbLower2 = new System.Windows.Forms.Label();
            this.lbUpper2 = new System.Windows.Forms.Label();
            this.gpRange2 = new System.Windows.Forms.GroupBox();
            this.lbTmax2 = new System.Windows.Forms.Label();
            this.lbTmin2 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.rbGrp2 = new System.Windows.Forms.RadioButton();
            this.gpSet2 = new System.Windows.Forms.GroupBox();
            this.label23 = new System.Windows.Forms.Label();
            this.nudTref2 = new ioexm.NumericInput();
            this.nudT22 = new ioexm.NumericInput();
            this.nudT12 = new ioexm.NumericInput();
            this.cmbUnit2 = new System.Windows.Forms.ComboBox();
            this.nudR22 = new ioexm.NumericInput();
            this.nudR12 = new ioexm.NumericInput();
            this.lbT22 = new System.Windows.Forms.Label();
            this.lbTref2 = new System.Windows.Forms.Label();
            this.lbT12 = new System.Windows.Forms.Label();
            this.lbR22 = new System.Windows.Forms.Label();
            this.lbR12 = new System.Windows.Forms.Label();
            this.rbFmt2 = new System.Windows.Forms.RadioButton();
            this.label20 = new System.Windows.Forms.Label();
            this.cmbRange2 = new System.Windows.Forms.ComboBox();
            this.pbGrp2 = new System.Windows.Forms.PictureBox();
            this.lbRth2 = new System.Windows.Forms.Label();
            this.pbPtc2 = new System.Windows.Forms.PictureBox();
            this.tabCH = new System.Windows.Forms.TabControl();
            this.tpCH3 = new System.Windows.Forms.TabPage();
            this.gpCH3 = new System.Windows.Forms.GroupBox();
            this.lbPtcReact3 = new System.Windows.Forms.Label();
            this.lbPtcAct3 = new System.Windows.Forms.Label();
            this.lbPtcAdr3 = new System.Windows.Forms.Label();
            this.nudPtcTref3 = new ioexm.NumericInput();
            this.nudPtcRref3 = new ioexm.NumericInput();
            this.pbFmt3 = new System.Windows.Forms.PictureBox();
            this.gpDataRange3 = new System.Windows.Forms.GroupBox();
            this.rbFhr3 = new System.Windows.Forms.RadioButton();
            this.rbCen3 = new System.Windows.Forms.RadioButton();
            this.label29 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.lbLower3 = new System.Windows.Forms.Label();
            this.lbUpper3 = new System.Windows.Forms.Label();
            this.gpRange3 = new System.Windows.Forms.GroupBox();
            this.lbTmax3 = new System.Windows.Forms.Label();
            this.lbTmin3 = new System.Windows.Forms.Label();
            this.label35 = new System.Windows.Forms.Label();
            this.label36 = new System.Windows.Forms.Label();
            this.rbGrp3 = new System.Windows.Forms.RadioButton();
            this.gpSet3 = new System.Windows.Forms.GroupBox();
            this.label37 = new System.Windows.Forms.Label();
            this.nudTref3 = new ioexm.NumericInput();
            this.nudT23 = new ioexm.NumericInput();
            this.nudT13 = new ioexm.NumericInput();
            this.cmbUnit3 = new System.Windows.Forms.ComboBox();
            this.nudR23 = new ioexm.NumericInput();
            this.nudR13 = new ioexm.NumericInput();
            this.lbT23 = new System.Windows.Forms.Label();
            this.lbTref3 = new System.Windows.Forms.Label();
            this.lbT13 = new System.Windows.Forms.Label();
            this.lbR23 = new System.Windows.Forms.Label();
            this.lbR13 = new System.Windows.Forms.Label();
            this.rbFmt3 = new System.Windows.Forms.RadioButton();
            this.label43 = new System.Windows.Forms.Label();
            this.cmbRange3 = new System.Windows.Forms.ComboBox();
            this.pbGrp3 = new System.Windows.Forms.PictureBox();
            this.lbRth3 = new System.Windows.Forms.Label();
            this.pbPtc3 = new System.Windows.Forms.PictureBox();
            this.tpCH4 = new System.Windows.Forms.TabPage();
            this.gpCH4 = new System.Windows.Forms.GroupBox();
            this.lbPtcReact4 = new System.Windows.Forms.Label();
            this.lbPtcAct4 = new System.Windows.Forms.Label();
            this.lbPtcAdr4 = new System.Windows.Forms.Label();
            this.nudPtcTref4 = new ioexm.NumericInput();
            this.nudPtcRref4 = new ioexm.NumericInput();
            this.pbFmt4 = new System.Windows.Forms.PictureBox();
            this.gpDataRange4 = new System.Windows.Forms.GroupBox();
            this.rbFhr4 = new System.Windows.Forms.RadioButton();
            this.rbCen4 = new System.Windows.Forms.RadioButton();
            this.label48 = new System.Windows.Forms.Label();
            this.label49 = new System.Windows.Forms.Label();
            this.lbLower4 = new System.Windows.Forms.Label();
            this.lbUpper4 = new System.Windows.Forms.Label();
            this.gpRange4 = new System.Windows.Forms.GroupBox();
            this.lbTmax4 = new System.Windows.Forms.Label();
            this.lbTmin4 = new System.Windows.Forms.Label();
            this.label54 = new System.Windows.Forms.Label();
            this.label55 = new System.Windows.Forms.Label();
            this.rbGrp4 = new System.Windows.Forms.RadioButton();
            this.gpSet4 = new System.Windows.Forms.GroupBox();
            this.label56 = new System.Windows.Forms.Label();
            this.nudTref4 = new ioexm.NumericInput();
            this.nudT24 = new ioexm.NumericInput();
            this.nudT14 = new ioexm.NumericInput();
            this.cmbUnit4 = new System.Windows.Forms.ComboBox();
            this.nudR24 = new ioexm.NumericInput();
            this.nudR14 = new ioexm.NumericInput();
            this.lbT24 = new System.Windows.Forms.Label();
            this.lbTref4 = new System.Windows.Forms.Label();
            this.lbT14 = new System.Windows.Forms.Label();
            this.lbR24 = new System.Windows.Forms.Label();
            this.lbR14 = new System.Windows.Forms.Label();
            this.rbFmt4 = new System.Windows.Forms.RadioButton();
            this.label62 = new System.Windows.Forms.Label();
            this.cmbRange4 = new System.Windows.Forms.ComboBox();
            this.pbGrp4 = new System.Windows.Forms.PictureBox();
            this.lbRth4 = new System.Windows.Forms.Label();
            this.pbPtc4 = new System.Windows.Forms.PictureBox();
            this.tpCH5 = new System.Windows.Forms.TabPage();
            this.gpCH5 = new System.Windows.Forms.GroupBox();
            this.lbPtcReact5 = new System.Windows.Forms.Label();
            this.lbPtcAct5 = new System.Windows.Forms.Label();
            this.lbPtcAdr5 = new System.Windows.Forms.Label();
            this.nudPtcTref5 = new ioexm.NumericInput();
            this.nudPtcRref5 = new ioexm.NumericInput();
            this.pbFmt5 = new System.Windows.Forms.PictureBox();
            this.gpDataRange5 = new System.Windows.Forms.GroupBox();
            this.rbFhr5 = new System.Windows.Forms.RadioButton();
            this.rbCen5 = new System.Windows.Forms.RadioButton();
            this.label86 = new System.Windows.Forms.Label();
            this.label87 = new System.Windows.Forms.Label();
            this.lbLower5 = new System.Windows.Forms.Label();
            this.lbUpper5 = new System.Windows.Forms.Label();
            this.gpRange5 = new System.Windows.Forms.GroupBox();
            this.lbTmax5 = new System.Windows.Forms.Label();
            this.lbTmin5 = new System.Windows.Forms.Label();
            this.label92 = new System.Windows.Forms.Label();
            this.label93 = new System.Windows.Forms.Label();
            this.rbGrp5 = new System.Windows.Forms.RadioButton();
            this.gpSet5 = new System.Windows.Forms.GroupBox();
            this.label94 = new System.Windows.Forms.Label();
            this.nudTref5 = new ioexm.NumericInput();
            this.nudT25 = new ioexm.NumericInput();
            this.nudT15 = new ioexm.NumericInput();
            this.cmbUnit5 = new System.Windows.Forms.ComboBox();
            this.nudR25 = new ioexm.NumericInput();
            this.nudR15 = new ioexm.NumericInput();
            this.lbT25 = new System.Windows.Forms.Label();
            this.lbTref5 = new System.Windows.Forms.Label();
            this.lbT15 = new System.Windows.Forms.Label();
            this.lbR25 = new System.Windows.Forms.Label();
            this.lbR15 = new System.Windows.Forms.Label();
            this.rbFmt5 = new System.Windows.Forms.RadioButton();
            this.label100 = new System.Windows.Forms.Label();
            this.cmbRange5 = new System.Windows.Forms.ComboBox();
            this.pbGrp5 = new System.Windows.Forms.PictureBox();
            this.lbRth5 = new System.Windows.Forms.Label();
            this.pbPtc5 = new System.Windows.Forms.PictureBox();
            this.tpCH6 = new System.Windows.Forms.TabPage();
            this.gpCH6 = new System.Windows.Forms.GroupBox();
            this.lbPtcReact6 = new System.Windows.Forms.Label();
            this.lbPtcAct6 = new System.Windows.Forms.Label();
            this.lbPtcAdr6 = new System.Windows.Forms.Label();
            this.nudPtcTref6 = new ioexm.NumericInput();
            this.nudPtcRref6 = new ioexm.NumericInput();
            this.pbFmt6 = new System.Windows.Forms.PictureBox();
            this.gpDataRange6 = new System.Windows.Forms.GroupBox();
            this.rbFhr6 = new System.Windows.Forms.RadioButton();
            this.rbCen6 = new System.Windows.Forms.RadioButton();
            this.label105 = new System.Windows.Forms.Label();
            this.label106 = new System.Windows.Forms.Label();
            this.lbLower6 = new System.Windows.Forms.Label();
            this.lbUpper6 = new System.Windows.Forms.Label();
            this.gpRange6 = new System.Windows.Forms.GroupBox();
            this.lbTmax6 = new System.Windows.Forms.Label();
            this.lbTmin6 = new System.Windows.Forms.Label();
            this.label111 = new System.Windows.Forms.Label();
            this.label112 = new System.Windows.Forms.Label();
            this.rbGrp6 = new System.Windows.Forms.RadioButton();
            this.gpSet6 = new System.Windows.Forms.GroupBox();
            this.label113 = new System.Windows.Forms.Label();
            this.nudTref6 = new ioexm.NumericInput();
            this.nudT26 = new ioexm.NumericInput();
            this.nudT16 = new ioexm.NumericInput();
            this.cmbUnit6 = new System.Windows.Forms.ComboBox();
            this.nudR26 = new ioexm.NumericInput();
            this.nudR16 = new ioexm.NumericInput();
            this.lbT26 = new System.Windows.Forms.Label();
            this.lbTref6 = new System.Windows.Forms.Label();
            this.lbT16 = new System.Windows.Forms.Label();
            this.lbR26 = new System.Windows.Forms.Label();
            this.lbR16 = new System.Windows.Forms.Label();
            this.rbFmt6 = new System.Windows.Forms.RadioButton();
            this.label119 = new System.Windows.Forms.Label();
            this.cmbRange6 = new System.Windows.Forms.ComboBox();
            this.pbGrp6 = new System.Windows.Forms.PictureBox();
            this.lbRth6 = new System.Windows.Forms.Label();
            this.pbPtc6 = new System.Windows.Forms.PictureBox();
            this.tpCH7 = new System.Windows.Forms.TabPage();
            this.gpCH7 = new System.Windows.Forms.GroupBox();
            this.lbPtcReact7 = new System.Windows.Forms.Label();
            this.lbPtcAct7 = new System.Windows.Forms.Label();
            this.lbPtcAdr7 = new System.Windows.Forms.Label();
            this.nudPtcTref7 = new ioexm.NumericInput();
            this.nudPtcRref7 = new ioexm.NumericInput();
            this.pbFmt7 = new System.Windows.Forms.PictureBox();
            this.gpDataRange7 = new System.Windows.Forms.GroupBox();
            this.rbFhr7 = new System.Windows.Forms.RadioButton();
            this.rbCen7 = new System.Windows.Forms.RadioButton();
            this.label124 = new System.Windows.Forms.Label();
            this.label125 = new System.Windows.Forms.Label();
            this.lbLower7 = new System.Windows.Forms.Label();
            this.lbUpper7 = new System.Windows.Forms.Label();
            this.gpRange7 = new System.Windows.Forms.GroupBox();
            this.lbTmax7 = new System.Windows.Forms.Label();
            this.lbTmin7 = new System.Windows.Forms.Label();
            this.label130 = new System.Windows.Forms.Label();
            this.label131 = new System.Windows.Forms.Label();
            this.rbGrp7 = new System.Windows.Forms.RadioButton();
            this.gpSet7 = new System.Windows.Forms.GroupBox();
            this.label132 = new System.Windows.Forms.Label();
            this.nudTref7 = new ioexm.NumericInput();
            this.nudT27 = new ioexm.NumericInput();
            this.nudT17 = new ioexm.NumericInput();
            this.cmbUnit7 = new System.Windows.Forms.ComboBox();
            this.nudR27 = new ioexm.NumericInput();
            this.nudR17 = new ioexm.NumericInput();
            this.lbT27 = new System.Windows.Forms.Label();
            this.lbTref7 = new System.Windows.Forms.Label();
            this.lbT17 = new System.Windows.Forms.Label();
            this.lbR27 = new System.Windows.Forms.Label();
            this.lbR17 = new System.Windows.Forms.Label();
            this.rbFmt7 = new System.Windows.Forms.RadioButton();
            this.label138 = new System.Windows.Forms.Label();
            this.cmbRange7 = new System.Windows.Forms.ComboBox();
            this.pbGrp7 = new System.Windows.Forms.PictureBox();
            this.lbRth7 = new System.Windows.Forms.Label();
            this.pbPtc7 = new System.Windows.Forms.PictureBox();
            this.tpCH8 = new System.Windows.Forms.TabPage();
            this.gpCH8 = new System.Windows.Forms.GroupBox();
            this.lbPtcReact8 = new System.Windows.Forms.Label();
            this.lbPtcAct8 = new System.Windows.Forms.Label();
            this.lbPtcAdr8 = new System.Windows.Forms.Label();
            this.nudPtcTref8 = new ioexm.NumericInput();
            this.nudPtcRref8 = new ioexm.NumericInput();
            this.pbFmt8 = new System.Windows.Forms.PictureBox();
            this.gpDataRange8 = new System.Windows.Forms.GroupBox();
            this.rbFhr8 = new System.Windows.Forms.RadioButton();
            this.rbCen8 = new System.Windows.Forms.RadioButton();
            this.label143 = new System.Windows.Forms.Label();
            this.label144 = new System.Windows.Forms.Label();
            this.lbLower8 = new System.Windows.Forms.Label();
            this.lbUpper8 = new System.Windows.Forms.Label();
            this.gpRange8 = new System.Windows.Forms.GroupBox();
            this.lbTmax8 = new System.Windows.Forms.Label();
            this.lbTmin8 = new System.Windows.Forms.Label();
            this.label149 = new System.Windows.Forms.Label();
            this.label150 = new System.Windows.Forms.Label();
            this.rbGrp8 = new System.Windows.Forms.RadioButton();
            this.gpSet8 = new System.Windows.Forms.GroupBox();
            this.label151 = new System.Windows.Forms.Label();
            this.nudTref8 = new ioexm.NumericInput();
            this.nudT28 = new ioexm.NumericInput();
            this.nudT18 = new ioexm.NumericInput();
            this.cmbUnit8 = new System.Windows.Forms.ComboBox();
            this.nudR28 = new ioexm.NumericInput();
            this.nudR18 = new ioexm.NumericInput();
            this.lbT28 = new System.Windows.Forms.Label();
            this.lbTref8 = new System.Windows.Forms.Label();
            this.lbT18 = new System.Windows.Forms.Label();
            this.lbR28 = new System.Windows.Forms.Label();
            this.lbR18 = new System.Windows.Forms.Label();
            this.rbFmt8 = new System.Windows.Forms.RadioButton();
            this.label157 = new System.Windows.Forms.Label();
            this.cmbRange8 = new System.Windows.Forms.ComboBox();
            this.pbGrp8 = new System.Windows.Forms.PictureBox();
            this.lbRth8 = new System.Windows.Forms.Label();
            this.pbPtc8 = new System.Windows.Forms.PictureBox();
            this.label67 = new System.Windows.Forms.Label();
            this.label68 = new System.Windows.Forms.Label();
            this.label69 = new System.Windows.Forms.Label();
            this.label70 = new System.Windows.Forms.Label();
            this.label71 = new System.Windows.Forms.Label();
            this.label72 = new System.Windows.Forms.Label();
            this.label73 = new System.Windows.Forms.Label();
            this.label74 = new System.Windows.Forms.Label();
            this.label75 = new System.Windows.Forms.Label();
            this.label76 = new System.Windows.Forms.Label();
            this.label77 = new System.Windows.Forms.Label();
            this.label78 = new System.Windows.Forms.Label();
            this.label79 = new System.Windows.Forms.Label();
            this.label80 = new System.Windows.Forms.Label();
            this.label81 = new System.Windows.Forms.Label();
            this.tpCH1.SuspendLayout();
            this.gpCH1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbPtc1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbFmt1)).BeginInit();
            this.gpDataRange1.SuspendLayout();
            this.gpRange1.SuspendLayout();
            this.gpSet1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbGrp1)).BeginInit();
            this.tpCH2.SuspendLayout();
            this.gpCH2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbFmt2)).BeginInit();
            this.gpDataRange2.SuspendLayout();
            this.gpRange2.SuspendLayout();
            this.gpSet2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbGrp2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbPtc2)).BeginInit();
            this.tabCH.SuspendLayout();
            this.tpCH3.SuspendLayout();
            this.gpCH3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbFmt3)).BeginInit();
            this.gpDataRange3.SuspendLayout();
            this.gpRange3.SuspendLayout();
            this.gpSet3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbGrp3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbPtc3)).BeginInit();
            this.tpCH4.SuspendLayout();
            this.gpCH4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbFmt4)).BeginInit();
            this.gpDataRange4.SuspendLayout();
            this.gpRange4.SuspendLayout();
            this.gpSet4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbGrp4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbPtc4)).BeginInit();
            this.tpCH5.SuspendLayout();
            this.gpCH5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbFmt5)).BeginInit();
            this.gpDataRange5.SuspendLayout();
            this.gpRange5.SuspendLayout();
            this.gpSet5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbGrp5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbPtc5)).BeginInit();
            this.tpCH6.SuspendLayout();
            this.gpCH6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbFmt6)).BeginInit();
            this.gpDataRange6.SuspendLayout();
            this.gpRange6.SuspendLayout();
            this.gpSet6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbGrp6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbPtc6)).BeginInit();
            this.tpCH7.SuspendLayout();
            this.gpCH7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbFmt7)).BeginInit();
            this.gpDataRange7.SuspendLayout();
            this.gpRange7.SuspendLayout();
            this.gpSet7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbGrp7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbPtc7)).BeginInit();
            this.tpCH8.SuspendLayout();
            this.gpCH8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbFmt8)).BeginInit();
            this.gpDataRange8.SuspendLayout();
            this.gpRange8.SuspendLayout();
            this.gpSet8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbGrp8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbPtc8)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // tpCH1
            // 
            this.tpCH1.Controls.Add(this.gpCH1);
            resources.ApplyResources(this.tpCH1, "tpCH1");
            this.tpCH1.Name = "tpCH1";
            // 
            // gpCH1
            // 
            this.gpCH1.Controls.Add(this.nudPtcTref1);
            this.gpCH1.Controls.Add(this.nudPtcRref1);
            this.gpCH1.Controls.Add(this.lbPtcReact1);
            this.gpCH1.Controls.Add(this.lbPtcAct1);
            this.gpCH1.Controls.Add(this.lbPtcAdr1);
            this.gpCH1.Controls.Add(this.pbFmt1);
            this.gpCH1.Controls.Add(this.gpDataRange1);
            this.gpCH1.Controls.Add(this.gpRange1);
            this.gpCH1.Controls.Add(this.rbGrp1);
            this.gpCH1.Controls.Add(this.gpSet1);
            this.gpCH1.Controls.Add(this.rbFmt1);
            this.gpCH1.Controls.Add(this.label1);
            this.gpCH1.Controls.Add(this.cmbRange1);
            this.gpCH1.Controls.Add(this.pbGrp1);
            this.gpCH1.Controls.Add(this.lbRth1);
            this.gpCH1.Controls.Add(this.pbPtc1);
            resources.ApplyResources(this.gpCH1, "gpCH1");
            this.gpCH1.Name = "gpCH1";
            this.gpCH1.TabStop = false;
            // 
            // nudPtcTref1
            // 
            this.nudPtcTref1.DecimalPlaces = 0;
            resources.ApplyResources(this.nudPtcTref1, "nudPtcTref1");
            this.nudPtcTref1.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudPtcTref1.Lower = null;
            this.nudPtcTref1.Maximum = new decimal(new int[] {
            3100,
            0,
            0,
            0});
            this.nudPtcTref1.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.nudPtcTref1.Name = "nudPtcTref1";
            this.nudPtcTref1.RangeDisp = this.lbInputRange;
            this.nudPtcTref1.Upper = this.nudPtcRref1;
            this.nudPtcTref1.Value = new decimal(new int[] {
            1500,
            0,
            0,
            0});
            this.nudPtcTref1.ValueText = "1500";
            this.nudPtcTref1.Leave += new System.EventHandler(this.nudPtcTref1_Leave);
            this.nudPtcTref1.OnChangeData += new ioexm.ChangeData(this.nudPtcTref1_OnChangeData);
            // 
            // lbInputRange
            // 
            this.lbInputRange.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lbInputRange, "lbInputRange");
            this.lbInputRange.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lbInputRange.Name = "lbInputRange";
            // 
            // nudPtcRref1
            // 
            this.nudPtcRref1.DecimalPlaces = 0;
            resources.ApplyResources(this.nudPtcRref1, "nudPtcRref1");
            this.nudPtcRref1.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudPtcRref1.Lower = this.nudPtcTref1;
            this.nudPtcRref1.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.nudPtcRref1.Minimum = new decimal(new int[] {
            1500,
            0,
            0,
            0});
            this.nudPtcRref1.Name = "nudPtcRref1";
            this.nudPtcRref1.RangeDisp = this.lbInputRange;
            this.nudPtcRref1.Upper = null;
            this.nudPtcRref1.Value = new decimal(new int[] {
            3100,
            0,
            0,
            0});
            this.nudPtcRref1.ValueText = "3100";
            this.nudPtcRref1.Leave += new System.EventHandler(this.nudPtcRref1_Leave);
            this.nudPtcRref1.OnChangeData += new ioexm.ChangeData(this.nudPtcRref1_OnChangeData);
            // 
            // pbPtc1
            // 
            this.pbPtc1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.pbPtc1, "pbPtc1");
            this.pbPtc1.Name = "pbPtc1";
            this.pbPtc1.TabStop = false;
            // 
            // lbPtcReact1
            // 
            resources.ApplyResources(this.lbPtcReact1, "lbPtcReact1");
            this.lbPtcReact1.Name = "lbPtcReact1";
            // 
            // lbPtcAct1
            // 
            resources.ApplyResources(this.lbPtcAct1, "lbPtcAct1");
            this.lbPtcAct1.Name = "lbPtcAct1";
            // 
            // lbPtcAdr1
            // 
            resources.ApplyResources(this.lbPtcAdr1, "lbPtcAdr1");
            this.lbPtcAdr1.Name = "lbPtcAdr1";
            // 
            // pbFmt1
            // 
            resources.ApplyResources(this.pbFmt1, "pbFmt1");
            this.pbFmt1.Name = "pbFmt1";
            this.pbFmt1.TabStop = false;
            // 
            // gpDataRange1
            // 
            this.gpDataRange1.Controls.Add(this.rbFhr1);
            this.gpDataRange1.Controls.Add(this.rbCen1);
            this.gpDataRange1.Controls.Add(this.label25);
            this.gpDataRange1.Controls.Add(this.label27);
            this.gpDataRange1.Controls.Add(this.lbLower1);
            this.gpDataRange1.Controls.Add(this.lbUpper1);
            resources.ApplyResources(this.gpDataRange1, "gpDataRange1");
            this.gpDataRange1.Name = "gpDataRange1";
            this.gpDataRange1.TabStop = false;
            // 
            // rbFhr1
            // 
            resources.ApplyResources(this.rbFhr1, "rbFhr1");
            this.rbFhr1.Name = "rbFhr1";
            this.rbFhr1.TabStop = true;
            this.rbFhr1.CheckedChanged += new System.EventHandler(this.rbFhr1_CheckedChanged);
            // 
            // rbCen1
            // 
            this.rbCen1.Checked = true;
            resources.ApplyResources(this.rbCen1, "rbCen1");
            this.rbCen1.Name = "rbCen1";
            this.rbCen1.TabStop = true;
            this.rbCen1.CheckedChanged += new System.EventHandler(this.rbCen1_CheckedChanged);
            // 
            // label25
            // 
            resources.ApplyResources(this.label25, "label25");
            this.label25.Name = "label25";
            // 
            // label27
            // 
            resources.ApplyResources(this.label27, "label27");
            this.label27.Name = "label27";
            // 
            // lbLower1
            // 
            this.lbLower1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lbLower1, "lbLower1");
            this.lbLower1.Name = "lbLower1";
            // 
            // lbUpper1
            // 
            this.lbUpper1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lbUpper1, "lbUpper1");
            this.lbUpper1.Name = "lbUpper1";
            // 
            // gpRange1
            // 
            this.gpRange1.Controls.Add(this.lbTmax1);
            this.gpRange1.Controls.Add(this.lbTmin1);
            this.gpRange1.Controls.Add(this.label3);
            this.gpRange1.Controls.Add(this.label4);
            resources.ApplyResources(this.gpRange1, "gpRange1");
            this.gpRange1.Name = "gpRange1";
            this.gpRange1.TabStop = false;
            // 
            // lbTmax1
            // 
            resources.ApplyResources(this.lbTmax1, "lbTmax1");
            this.lbTmax1.Name = "lbTmax1";
            // 
            // lbTmin1
            // 
            resources.ApplyResources(this.lbTmin1, "lbTmin1");
            this.lbTmin1.Name = "lbTmin1";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // rbGrp1
            // 
            resources.ApplyResources(this.rbGrp1, "rbGrp1");
            this.rbGrp1.Name = "rbGrp1";
            this.rbGrp1.TabStop = true;
            this.rbGrp1.CheckedChanged += new System.EventHandler(this.rbGrp1_CheckedChanged);
            // 
            // gpSet1
            // 
            this.gpSet1.Controls.Add(this.label22);
            this.gpSet1.Controls.Add(this.nudTref1);
            this.gpSet1.Controls.Add(this.nudT21);
            this.gpSet1.Controls.Add(this.nudT11);
            this.gpSet1.Controls.Add(this.cmbUnit1);
            this.gpSet1.Controls.Add(this.nudR21);
            this.gpSet1.Controls.Add(this.nudR11);
            this.gpSet1.Controls.Add(this.lbT21);
            this.gpSet1.Controls.Add(this.lbTref1);
            this.gpSet1.Controls.Add(this.lbT11);
            this.gpSet1.Controls.Add(this.lbR21);
            this.gpSet1.Controls.Add(this.lbR11);
            resources.ApplyResources(this.gpSet1, "gpSet1");
            this.gpSet1.Name = "gpSet1";
            this.gpSet1.TabStop = false;
            // 
            // label22
            // 
            resources.ApplyResources(this.label22, "label22");
            this.label22.Name = "label22";
            // 
            // nudTref1
            // 
            this.nudTref1.DecimalPlaces = 2;
            resources.ApplyResources(this.nudTref1, "nudTref1");
            this.nudTref1.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.nudTref1.Lower = null;
            this.nudTref1.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudTref1.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nudTref1.Name = "nudTref1";
            this.nudTref1.RangeDisp = this.lbInputRange;
            this.nudTref1.Upper = null;
            this.nudTref1.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudTref1.ValueText = "1.00";
            this.nudTref1.Leave += new System.EventHandler(this.nudTref1_Leave);
            this.nudTref1.OnChangeData += new ioexm.ChangeData(this.nudTref1_OnChangeData);
            // 
            // nudT21
            // 
            this.nudT21.DecimalPlaces = 2;
            resources.ApplyResources(this.nudT21, "nudT21");
            this.nudT21.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.nudT21.Lower = null;
            this.nudT21.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudT21.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nudT21.Name = "nudT21";
            this.nudT21.RangeDisp = this.lbInputRange;
            this.nudT21.Upper = null;
            this.nudT21.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudT21.ValueText = "1.00";
            this.nudT21.Leave += new System.EventHandler(this.nudT21_Leave);
            this.nudT21.OnChangeData += new ioexm.ChangeData(this.nudT21_OnChangeData);
            // 
            // nudT11
            // 
            this.nudT11.DecimalPlaces = 2;
            resources.ApplyResources(this.nudT11, "nudT11");
            this.nudT11.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.nudT11.Lower = null;
            this.nudT11.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudT11.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nudT11.Name = "nudT11";
            this.nudT11.RangeDisp = this.lbInputRange;
            this.nudT11.Upper = null;
            this.nudT11.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudT11.ValueText = "1.00";
            this.nudT11.Leave += new System.EventHandler(this.nudT11_Leave);
            this.nudT11.OnChangeData += new ioexm.ChangeData(this.nudT11_OnChangeData);
            // 
            // cmbUnit1
            // 
            this.cmbUnit1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cmbUnit1, "cmbUnit1");
            this.cmbUnit1.Name = "cmbUnit1";
            this.cmbUnit1.SelectedIndexChanged += new System.EventHandler(this.cmbUnit1_SelectedIndexChanged);
            // 
            // nudR21
            // 
            this.nudR21.DecimalPlaces = 0;
            resources.ApplyResources(this.nudR21, "nudR21");
            this.nudR21.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudR21.Lower = null;
            this.nudR21.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudR21.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nudR21.Name = "nudR21";
            this.nudR21.RangeDisp = this.lbInputRange;
            this.nudR21.Upper = null;
            this.nudR21.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudR21.ValueText = "1";
            this.nudR21.Leave += new System.EventHandler(this.nudR21_Leave);
            this.nudR21.OnChangeData += new ioexm.ChangeData(this.nudR21_OnChangeData);
            // 
            // nudR11
            // 
            this.nudR11.DecimalPlaces = 0;
            resources.ApplyResources(this.nudR11, "nudR11");
            this.nudR11.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudR11.Lower = null;
            this.nudR11.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudR11.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nudR11.Name = "nudR11";
            this.nudR11.RangeDisp = this.lbInputRange;
            this.nudR11.Upper = null;
            this.nudR11.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudR11.ValueText = "1";
            this.nudR11.Leave += new System.EventHandler(this.nudR11_Leave);
            this.nudR11.OnChangeData += new ioexm.ChangeData(this.nudR11_OnChangeData);
            // 
            // lbT21
            // 
            resources.ApplyResources(this.lbT21, "lbT21");
            this.lbT21.Name = "lbT21";
            // 
            // lbTref1
            // 
            resources.ApplyResources(this.lbTref1, "lbTref1");
            this.lbTref1.Name = "lbTref1";
            // 
            // lbT11
            // 
            resources.ApplyResources(this.lbT11, "lbT11");
            this.lbT11.Name = "lbT11";
            // 
            // lbR21
            // 
            resources.ApplyResources(this.lbR21, "lbR21");
            this.lbR21.Name = "lbR21";
            // 
            // lbR11
            // 
            resources.ApplyResources(this.lbR11, "lbR11");
            this.lbR11.Name = "lbR11";
            // 
            // rbFmt1
            // 
            this.rbFmt1.Checked = true;
            resources.ApplyResources(this.rbFmt1, "rbFmt1");
            this.rbFmt1.Name = "rbFmt1";
            this.rbFmt1.TabStop = true;
            this.rbFmt1.CheckedChanged += new System.EventHandler(this.rbFmt1_CheckedChanged);
            // 
            // cmbRange1
            // 
            this.cmbRange1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cmbRange1, "cmbRange1");
            this.cmbRange1.Name = "cmbRange1";
            this.cmbRange1.SelectedIndexChanged += new System.EventHandler(this.cmbRange1_SelectedIndexChanged);
            // 
            // pbGrp1
            // 
            resources.ApplyResources(this.pbGrp1, "pbGrp1");
            this.pbGrp1.Name = "pbGrp1";
            this.pbGrp1.TabStop = false;
            // 
            // lbRth1
            // 
            resources.ApplyResources(this.lbRth1, "lbRth1");
            this.lbRth1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbRth1.Name = "lbRth1";
            // 
            // tpCH2
            // 
            this.tpCH2.Controls.Add(this.gpCH2);
            resources.ApplyResources(this.tpCH2, "tpCH2");
            this.tpCH2.Name = "tpCH2";
            // 
            // gpCH2
            // 
            this.gpCH2.Controls.Add(this.lbPtcReact2);
            this.gpCH2.Controls.Add(this.lbPtcAct2);
            this.gpCH2.Controls.Add(this.lbPtcAdr2);
            this.gpCH2.Controls.Add(this.nudPtcTref2);
            this.gpCH2.Controls.Add(this.nudPtcRref2);
            this.gpCH2.Controls.Add(this.pbFmt2);
            this.gpCH2.Controls.Add(this.gpDataRange2);
            this.gpCH2.Controls.Add(this.gpRange2);
            this.gpCH2.Controls.Add(this.rbGrp2);
            this.gpCH2.Controls.Add(this.gpSet2);
            this.gpCH2.Controls.Add(this.rbFmt2);
            this.gpCH2.Controls.Add(this.label20);
            this.gpCH2.Controls.Add(this.cmbRange2);
            this.gpCH2.Controls.Add(this.pbGrp2);
            this.gpCH2.Controls.Add(this.lbRth2);
            this.gpCH2.Controls.Add(this.pbPtc2);
            resources.ApplyResources(this.gpCH2, "gpCH2");
            this.gpCH2.Name = "gpCH2";
            this.gpCH2.TabStop = false;
            // 
            // lbPtcReact2
            // 
            resources.ApplyResources(this.lbPtcReact2, "lbPtcReact2");
            this.lbPtcReact2.Name = "lbPtcReact2";
            // 
            // lbPtcAct2
            // 
            resources.ApplyResources(this.lbPtcAct2, "lbPtcAct2");
            this.lbPtcAct2.Name = "lbPtcAct2";
            // 
            // lbPtcAdr2
            // 
            resources.ApplyResources(this.lbPtcAdr2, "lbPtcAdr2");
            this.lbPtcAdr2.Name = "lbPtcAdr2";
            // 
            // nudPtcTref2
            // 
            this.nudPtcTref2.DecimalPlaces = 0;
            resources.ApplyResources(this.nudPtcTref2, "nudPtcTref2");
            this.nudPtcTref2.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudPtcTref2.Lower = null;
            this.nudPtcTref2.Maximum = new decimal(new int[] {
            3100,
            0,
            0,
            0});
            this.nudPtcTref2.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.nudPtcTref2.Name = "nudPtcTref2";
            this.nudPtcTref2.RangeDisp = this.lbInputRange;
            this.nudPtcTref2.Upper = this.nudPtcRref2;
            this.nudPtcTref2.Value = new decimal(new int[] {
            1500,
            0,
            0,
            0});
            this.nudPtcTref2.ValueText = "1500";
            this.nudPtcTref2.Leave += new System.EventHandler(this.nudPtcTref2_Leave);
            this.nudPtcTref2.OnChangeData += new ioexm.ChangeData(this.nudPtcTref2_OnChangeData);
            // 
            // nudPtcRref2
            // 
            this.nudPtcRref2.DecimalPlaces = 0;
            resources.ApplyResources(this.nudPtcRref2, "nudPtcRref2");
            this.nudPtcRref2.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudPtcRref2.Lower = this.nudPtcTref2;
            this.nudPtcRref2.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.nudPtcRref2.Minimum = new decimal(new int[] {
            1500,
            0,
            0,
            0});
            this.nudPtcRref2.Name = "nudPtcRref2";
            this.nudPtcRref2.RangeDisp = this.lbInputRange;
            this.nudPtcRref2.Upper = null;
            this.nudPtcRref2.Value = new decimal(new int[] {
            3100,
            0,
            0,
            0});
            this.nudPtcRref2.ValueText = "3100";
            this.nudPtcRref2.Leave += new System.EventHandler(this.nudPtcRref2_Leave);
            this.nudPtcRref2.OnChangeData += new ioexm.ChangeData(this.nudPtcRref2_OnChangeData);
            // 
            // pbFmt2
            // 
            resources.ApplyResources(this.pbFmt2, "pbFmt2");
            this.pbFmt2.Name = "pbFmt2";
            this.pbFmt2.TabStop = false;
            // 
            // gpDataRange2
            // 
            this.gpDataRange2.Controls.Add(this.rbFhr2);
            this.gpDataRange2.Controls.Add(this.rbCen2);
            this.gpDataRange2.Controls.Add(this.label7);
            this.gpDataRange2.Controls.Add(this.label8);
            this.gpDataRange2.Controls.Add(this.lbLower2);
            this.gpDataRange2.Controls.Add(this.lbUpper2);
            resources.ApplyResources(this.gpDataRange2, "gpDataRange2");
            this.gpDataRange2.Name = "gpDataRange2";
            this.gpDataRange2.TabStop = false;
            // 
            // rbFhr2
            // 
            resources.ApplyResources(this.rbFhr2, "rbFhr2");
            this.rbFhr2.Name = "rbFhr2";
            this.rbFhr2.TabStop = true;
            this.rbFhr2.CheckedChanged += new System.EventHandler(this.rbFhr2_CheckedChanged);
            // 
            // rbCen2
            // 
            this.rbCen2.Checked = true;
            resources.ApplyResources(this.rbCen2, "rbCen2");
            this.rbCen2.Name = "rbCen2";
            this.rbCen2.TabStop = true;
            this.rbCen2.CheckedChanged += new System.EventHandler(this.rbCen2_CheckedChanged);
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // lbLower2
            // 
            this.lbLower2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lbLower2, "lbLower2");
            this.lbLower2.Name = "lbLower2";
            // 
            // lbUpper2
            // 
            this.lbUpper2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lbUpper2, "lbUpper2");
            this.lbUpper2.Name = "lbUpper2";
            // 
            // gpRange2
            // 
            this.gpRange2.Controls.Add(this.lbTmax2);
            this.gpRange2.Controls.Add(this.lbTmin2);
            this.gpRange2.Controls.Add(this.label13);
            this.gpRange2.Controls.Add(this.label14);
            resources.ApplyResources(this.gpRange2, "gpRange2");
            this.gpRange2.Name = "gpRange2";
            this.gpRange2.TabStop = false;
            // 
            // lbTmax2
            // 
            resources.ApplyResources(this.lbTmax2, "lbTmax2");
            this.lbTmax2.Name = "lbTmax2";
            // 
            // lbTmin2
            // 
            resources.ApplyResources(this.lbTmin2, "lbTmin2");
            this.lbTmin2.Name = "lbTmin2";
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // rbGrp2
            // 
            resources.ApplyResources(this.rbGrp2, "rbGrp2");
            this.rbGrp2.Name = "rbGrp2";
            this.rbGrp2.TabStop = true;
            this.rbGrp2.CheckedChanged += new System.EventHandler(this.rbGrp2_CheckedChanged);
            // 
            // gpSet2
            // 
            this.gpSet2.Controls.Add(this.label23);
            this.gpSet2.Controls.Add(this.nudTref2);
            this.gpSet2.Controls.Add(this.nudT22);
            this.gpSet2.Controls.Add(this.nudT12);
            this.gpSet2.Controls.Add(this.cmbUnit2);
            this.gpSet2.Controls.Add(this.nudR22);
            this.gpSet2.Controls.Add(this.nudR12);
            this.gpSet2.Controls.Add(this.lbT22);
            this.gpSet2.Controls.Add(this.lbTref2);
            this.gpSet2.Controls.Add(this.lbT12);
            this.gpSet2.Controls.Add(this.lbR22);
            this.gpSet2.Controls.Add(this.lbR12);
            resources.ApplyResources(this.gpSet2, "gpSet2");
            this.gpSet2.Name = "gpSet2";
            this.gpSet2.TabStop = false;
            // 
            // label23
            // 
            resources.ApplyResources(this.label23, "label23");
            this.label23.Name = "label23";
            // 
            // nudTref2
            // 
            this.nudTref2.DecimalPlaces = 2;
            resources.ApplyResources(this.nudTref2, "nudTref2");
            this.nudTref2.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.nudTref2.Lower = null;
            this.nudTref2.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudTref2.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nudTref2.Name = "nudTref2";
            this.nudTref2.RangeDisp = this.lbInputRange;
            this.nudTref2.Upper = null;
            this.nudTref2.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudTref2.ValueText = "1.00";
            this.nudTref2.Leave += new System.EventHandler(this.nudTref2_Leave);
            this.nudTref2.OnChangeData += new ioexm.ChangeData(this.nudTref2_OnChangeData);
            // 
            // nudT22
            // 
            this.nudT22.DecimalPlaces = 2;
            resources.ApplyResources(this.nudT22, "nudT22");
            this.nudT22.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.nudT22.Lower = null;
            this.nudT22.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudT22.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nudT22.Name = "nudT22";
            this.nudT22.RangeDisp = this.lbInputRange;
            this.nudT22.Upper = null;
            this.nudT22.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudT22.ValueText = "1.00";
            this.nudT22.Leave += new System.EventHandler(this.nudT22_Leave);
            this.nudT22.OnChangeData += new ioexm.ChangeData(this.nudT22_OnChangeData);
            // 
            // nudT12
            // 
            this.nudT12.DecimalPlaces = 2;
            resources.ApplyResources(this.nudT12, "nudT12");
            this.nudT12.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.nudT12.Lower = null;
            this.nudT12.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudT12.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nudT12.Name = "nudT12";
            this.nudT12.RangeDisp = this.lbInputRange;
            this.nudT12.Upper = null;
            this.nudT12.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudT12.ValueText = "1.00";
            this.nudT12.Leave += new System.EventHandler(this.nudT12_Leave);
            this.nudT12.OnChangeData += new ioexm.ChangeData(this.nudT12_OnChangeData);
            // 
            // cmbUnit2
            // 
            this.cmbUnit2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cmbUnit2, "cmbUnit2");
            this.cmbUnit2.Name = "cmbUnit2";
            this.cmbUnit2.SelectedIndexChanged += new System.EventHandler(this.cmbUnit2_SelectedIndexChanged);
            // 
            // nudR22
            // 
            this.nudR22.DecimalPlaces = 0;
            resources.ApplyResources(this.nudR22, "nudR22");
            this.nudR22.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudR22.Lower = null;
            this.nudR22.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudR22.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nudR22.Name = "nudR22";
            this.nudR22.RangeDisp = this.lbInputRange;
            this.nudR22.Upper = null;
            this.nudR22.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudR22.ValueText = "1";
            this.nudR22.Leave += new System.EventHandler(this.nudR22_Leave);
            this.nudR22.OnChangeData += new ioexm.ChangeData(this.nudR22_OnChangeData);
            // 
            // nudR12
            // 
            this.nudR12.DecimalPlaces = 0;
            resources.ApplyResources(this.nudR12, "nudR12");
            this.nudR12.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudR12.Lower = null;
            this.nudR12.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudR12.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nudR12.Name = "nudR12";
            this.nudR12.RangeDisp = this.lbInputRange;
            this.nudR12.Upper = null;
            this.nudR12.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudR12.ValueText = "1";
            this.nudR12.Leave += new System.EventHandler(this.nudR12_Leave);
            this.nudR12.OnChangeData += new ioexm.ChangeData(this.nudR12_OnChangeData);
            // 
            // lbT22
            // 
            resources.ApplyResources(this.lbT22, "lbT22");
            this.lbT22.Name = "lbT22";
            // 
            // lbTref2
            // 
            resources.ApplyResources(this.lbTref2, "lbTref2");
            this.lbTref2.Name = "lbTref2";
            // 
            // lbT12
            // 
            resources.ApplyResources(this.lbT12, "lbT12");
            this.lbT12.Name = "lbT12";
            // 
            // lbR22
            // 
            resources.ApplyResources(this.lbR22, "lbR22");
            this.lbR22.Name = "lbR22";
            // 
            // lbR12
            // 
            resources.ApplyResources(this.lbR12, "lbR12");
            this.lbR12.Name = "lbR12";
            // 
            // rbFmt2
            // 
            this.rbFmt2.Checked = true;
            resources.ApplyResources(this.rbFmt2, "rbFmt2");
            this.rbFmt2.Name = "rbFmt2";
            this.rbFmt2.TabStop = true;
            this.rbFmt2.CheckedChanged += new System.EventHandler(this.rbFmt2_CheckedChanged);
            // 
            // label20
            // 
            resources.ApplyResources(this.label20, "label20");
            this.label20.Name = "label20";
            // 
            // cmbRange2
            // 
            this.cmbRange2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cmbRange2, "cmbRange2");
            this.cmbRange2.Name = "cmbRange2";
            this.cmbRange2.SelectedIndexChanged += new System.EventHandler(this.cmbRange2_SelectedIndexChanged);
            // 
            // pbGrp2
            // 
            resources.ApplyResources(this.pbGrp2, "pbGrp2");
            this.pbGrp2.Name = "pbGrp2";
            this.pbGrp2.TabStop = false;
            // 
            // lbRth2
            // 
            resources.ApplyResources(this.lbRth2, "lbRth2");
            this.lbRth2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbRth2.Name = "lbRth2";
            // 
            // pbPtc2
            // 
            this.pbPtc2.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.pbPtc2, "pbPtc2");
            this.pbPtc2.Name = "pbPtc2";
            this.pbPtc2.TabStop = false;
            // 
            // tabCH
            // 
            this.tabCH.Controls.Add(this.tpCH1);
            this.tabCH.Controls.Add(this.tpCH2);
            this.tabCH.Controls.Add(this.tpCH3);
            this.tabCH.Controls.Add(this.tpCH4);
            this.tabCH.Controls.Add(this.tpCH5);
            this.tabCH.Controls.Add(this.tpCH6);
            this.tabCH.Controls.Add(this.tpCH7);
            this.tabCH.Controls.Add(this.tpCH8);
            resources.ApplyResources(this.tabCH, "tabCH");
            this.tabCH.Name = "tabCH";
            this.tabCH.SelectedIndex = 0;
            // 
            // tpCH3
            // 
            this.tpCH3.Controls.Add(this.gpCH3);
            resources.ApplyResources(this.tpCH3, "tpCH3");
            this.tpCH3.Name = "tpCH3";
            this.tpCH3.UseVisualStyleBackColor = true;
            // 
            // gpCH3
            // 
            this.gpCH3.Controls.Add(this.lbPtcReact3);
            this.gpCH3.Controls.Add(this.lbPtcAct3);
            this.gpCH3.Controls.Add(this.lbPtcAdr3);
            this.gpCH3.Controls.Add(this.nudPtcTref3);
            this.gpCH3.Controls.Add(this.nudPtcRref3);
            this.gpCH3.Controls.Add(this.pbFmt3);
            this.gpCH3.Controls.Add(this.gpDataRange3);
            this.gpCH3.Controls.Add(this.gpRange3);
            this.gpCH3.Controls.Add(this.rbGrp3);
            this.gpCH3.Controls.Add(this.gpSet3);
            this.gpCH3.Controls.Add(this.rbFmt3);
            this.gpCH3.Controls.Add(this.label43);
            this.gpCH3.Controls.Add(this.cmbRange3);
            this.gpCH3.Controls.Add(this.pbGrp3);
            this.gpCH3.Controls.Add(this.lbRth3);
            this.gpCH3.Controls.Add(this.pbPtc3);
            resources.ApplyResources(this.gpCH3, "gpCH3");
            this.gpCH3.Name = "gpCH3";
            this.gpCH3.TabStop = false;
            // 
            // lbPtcReact3
            // 
            resources.ApplyResources(this.lbPtcReact3, "lbPtcReact3");
            this.lbPtcReact3.Name = "lbPtcReact3";
            // 
            // lbPtcAct3
            // 
            resources.ApplyResources(this.lbPtcAct3, "lbPtcAct3");
            this.lbPtcAct3.Name = "lbPtcAct3";
            // 
            // lbPtcAdr3
            // 
            resources.ApplyResources(this.lbPtcAdr3, "lbPtcAdr3");
            this.lbPtcAdr3.Name = "lbPtcAdr3";
            // 
            // nudPtcTref3
            // 
            this.nudPtcTref3.DecimalPlaces = 0;
            resources.ApplyResources(this.nudPtcTref3, "nudPtcTref3");
            this.nudPtcTref3.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudPtcTref3.Lower = null;
            this.nudPtcTref3.Maximum = new decimal(new int[] {
            3100,
            0,
            0,
            0});
            this.nudPtcTref3.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.nudPtcTref3.Name = "nudPtcTref3";
            this.nudPtcTref3.RangeDisp = this.lbInputRange;
            this.nudPtcTref3.Upper = this.nudPtcRref3;
            this.nudPtcTref3.Value = new decimal(new int[] {
            1500,
            0,
            0,
            0});
            this.nudPtcTref3.ValueText = "1500";
            this.nudPtcTref3.Leave += new System.EventHandler(this.nudPtcTref3_Leave);
            this.nudPtcTref3.OnChangeData += new ioexm.ChangeData(this.nudPtcTref3_OnChangeData);
            // 
            // nudPtcRref3
            // 
            this.nudPtcRref3.DecimalPlaces = 0;
            resources.ApplyResources(this.nudPtcRref3, "nudPtcRref3");
            this.nudPtcRref3.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudPtcRref3.Lower = this.nudPtcTref3;
            this.nudPtcRref3.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.nudPtcRref3.Minimum = new decimal(new int[] {
            1500,
            0,
            0,
            0});
            this.nudPtcRref3.Name = "nudPtcRref3";
            this.nudPtcRref3.RangeDisp = this.lbInputRange;
            this.nudPtcRref3.Upper = null;
            this.nudPtcRref3.Value = new decimal(new int[] {
            3100,
            0,
            0,
            0});
            this.nudPtcRref3.ValueText = "3100";
            this.nudPtcRref3.Leave += new System.EventHandler(this.nudPtcRref3_Leave);
            this.nudPtcRref3.OnChangeData += new ioexm.ChangeData(this.nudPtcRref3_OnChangeData);
            // 
            // pbFmt3
            // 
            resources.ApplyResources(this.pbFmt3, "pbFmt3");
            this.pbFmt3.Name = "pbFmt3";
            this.pbFmt3.TabStop = false;
            // 
            // gpDataRange3
            // 
            this.gpDataRange3.Controls.Add(this.rbFhr3);
            this.gpDataRange3.Controls.Add(this.rbCen3);
            this.gpDataRange3.Controls.Add(this.label29);
            this.gpDataRange3.Controls.Add(this.label30);
            this.gpDataRange3.Controls.Add(this.lbLower3);
            this.gpDataRange3.Controls.Add(this.lbUpper3);
            resources.ApplyResources(this.gpDataRange3, "gpDataRange3");
            this.gpDataRange3.Name = "gpDataRange3";
            this.gpDataRange3.TabStop = false;
            // 
            // rbFhr3
            // 
            resources.ApplyResources(this.rbFhr3, "rbFhr3");
            this.rbFhr3.Name = "rbFhr3";
            this.rbFhr3.TabStop = true;
            this.rbFhr3.CheckedChanged += new System.EventHandler(this.rbFhr3_CheckedChanged);
            // 
            // rbCen3
            // 
            this.rbCen3.Checked = true;
            resources.ApplyResources(this.rbCen3, "rbCen3");
            this.rbCen3.Name = "rbCen3";
            this.rbCen3.TabStop = true;
            this.rbCen3.CheckedChanged += new System.EventHandler(this.rbCen3_CheckedChanged);
            // 
            // label29
            // 
            resources.ApplyResources(this.label29, "label29");
            this.label29.Name = "label29";
            // 
            // label30
            // 
            resources.ApplyResources(this.label30, "label30");
            this.label30.Name = "label30";
            // 
            // lbLower3
            // 
            this.lbLower3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lbLower3, "lbLower3");
            this.lbLower3.Name = "lbLower3";
            // 
            // lbUpper3
            // 
            this.lbUpper3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lbUpper3, "lbUpper3");
            this.lbUpper3.Name = "lbUpper3";
            // 
            // gpRange3
            // 
            this.gpRange3.Controls.Add(this.lbTmax3);
            this.gpRange3.Controls.Add(this.lbTmin3);
            this.gpRange3.Controls.Add(this.label35);
            this.gpRange3.Controls.Add(this.label36);
            resources.ApplyResources(this.gpRange3, "gpRange3");
            this.gpRange3.Name = "gpRange3";
            this.gpRange3.TabStop = false;
            // 
            // lbTmax3
            // 
            resources.ApplyResources(this.lbTmax3, "lbTmax3");
            this.lbTmax3.Name = "lbTmax3";
            // 
            // lbTmin3
            // 
            resources.ApplyResources(this.lbTmin3, "lbTmin3");
            this.lbTmin3.Name = "lbTmin3";
            // 
            // label35
            // 
            resources.ApplyResources(this.label35, "label35");
            this.label35.Name = "label35";
            // 
            // label36
            // 
            resources.ApplyResources(this.label36, "label36");
            this.label36.Name = "label36";
            // 
            // rbGrp3
            // 
            resources.ApplyResources(this.rbGrp3, "rbGrp3");
            this.rbGrp3.Name = "rbGrp3";
            this.rbGrp3.TabStop = true;
            this.rbGrp3.CheckedChanged += new System.EventHandler(this.rbGrp3_CheckedChanged);
            // 
            // gpSet3
            // 
            this.gpSet3.Controls.Add(this.label37);
            this.gpSet3.Controls.Add(this.nudTref3);
            this.gpSet3.Controls.Add(this.nudT23);
            this.gpSet3.Controls.Add(this.nudT13);
            this.gpSet3.Controls.Add(this.cmbUnit3);
            this.gpSet3.Controls.Add(this.nudR23);
            this.gpSet3.Controls.Add(this.nudR13);
            this.gpSet3.Controls.Add(this.lbT23);
            this.gpSet3.Controls.Add(this.lbTref3);
            this.gpSet3.Controls.Add(this.lbT13);
            this.gpSet3.Controls.Add(this.lbR23);
            this.gpSet3.Controls.Add(this.lbR13);
            resources.ApplyResources(this.gpSet3, "gpSet3");
            this.gpSet3.Name = "gpSet3";
            this.gpSet3.TabStop = false;
            // 
            // label37
            // 
            resources.ApplyResources(this.label37, "label37");
            this.label37.Name = "label37";
            // 
            // nudTref3
            // 
            this.nudTref3.DecimalPlaces = 2;
            resources.ApplyResources(this.nudTref3, "nudTref3");
            this.nudTref3.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.nudTref3.Lower = null;
            this.nudTref3.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudTref3.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nudTref3.Name = "nudTref3";
            this.nudTref3.RangeDisp = this.lbInputRange;
            this.nudTref3.Upper = null;
            this.nudTref3.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudTref3.ValueText = "1.00";
            this.nudTref3.Leave += new System.EventHandler(this.nudTref3_Leave);
            this.nudTref3.OnChangeData += new ioexm.ChangeData(this.nudTref3_OnChangeData);
            // 
            // nudT23
            // 
            this.nudT23.DecimalPlaces = 2;
            resources.ApplyResources(this.nudT23, "nudT23");
            this.nudT23.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.nudT23.Lower = null;
            this.nudT23.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudT23.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nudT23.Name = "nudT23";
            this.nudT23.RangeDisp = this.lbInputRange;
            this.nudT23.Upper = null;
            this.nudT23.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudT23.ValueText = "1.00";
            this.nudT23.Leave += new System.EventHandler(this.nudT23_Leave);
            this.nudT23.OnChangeData += new ioexm.ChangeData(this.nudT23_OnChangeData);
            // 
            // nudT13
            // 
            this.nudT13.DecimalPlaces = 2;
            resources.ApplyResources(this.nudT13, "nudT13");
            this.nudT13.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.nudT13.Lower = null;
            this.nudT13.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudT13.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nudT13.Name = "nudT13";
            this.nudT13.RangeDisp = this.lbInputRange;
            this.nudT13.Upper = null;
            this.nudT13.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudT13.ValueText = "1.00";
            this.nudT13.Leave += new System.EventHandler(this.nudT13_Leave);
            this.nudT13.OnChangeData += new ioexm.ChangeData(this.nudT13_OnChangeData);
            // 
            // cmbUnit3
            // 
            this.cmbUnit3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cmbUnit3, "cmbUnit3");
            this.cmbUnit3.Name = "cmbUnit3";
            this.cmbUnit3.SelectedIndexChanged += new System.EventHandler(this.cmbUnit3_SelectedIndexChanged);
            // 
            // nudR23
            // 
            this.nudR23.DecimalPlaces = 0;
            resources.ApplyResources(this.nudR23, "nudR23");
            this.nudR23.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudR23.Lower = null;
            this.nudR23.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudR23.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nudR23.Name = "nudR23";
            this.nudR23.RangeDisp = this.lbInputRange;
            this.nudR23.Upper = null;
            this.nudR23.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudR23.ValueText = "1";
            this.nudR23.Leave += new System.EventHandler(this.nudR23_Leave);
            this.nudR23.OnChangeData += new ioexm.ChangeData(this.nudR23_OnChangeData);
            // 
            // nudR13
            // 
            this.nudR13.DecimalPlaces = 0;
            resources.ApplyResources(this.nudR13, "nudR13");
            this.nudR13.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudR13.Lower = null;
            this.nudR13.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudR13.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nudR13.Name = "nudR13";
            this.nudR13.RangeDisp = this.lbInputRange;
            this.nudR13.Upper = null;
            this.nudR13.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudR13.ValueText = "1";
            this.nudR13.Leave += new System.EventHandler(this.nudR13_Leave);
            this.nudR13.OnChangeData += new ioexm.ChangeData(this.nudR13_OnChangeData);
            // 
            // lbT23
            // 
            resources.ApplyResources(this.lbT23, "lbT23");
            this.lbT23.Name = "lbT23";
            // 
            // lbTref3
            // 
            resources.ApplyResources(this.lbTref3, "lbTref3");
            this.lbTref3.Name = "lbTref3";
            // 
            // lbT13
            // 
            resources.ApplyResources(this.lbT13, "lbT13");
            this.lbT13.Name = "lbT13";
            // 
            // lbR23
            // 
            resources.ApplyResources(this.lbR23, "lbR23");
            this.lbR23.Name = "lbR23";
            // 
            // lbR13
            // 
            resources.ApplyResources(this.lbR13, "lbR13");
            this.lbR13.Name = "lbR13";
            // 
            // rbFmt3
            // 
            this.rbFmt3.Checked = true;
            resources.ApplyResources(this.rbFmt3, "rbFmt3");
            this.rbFmt3.Name = "rbFmt3";
            this.rbFmt3.TabStop = true;
            this.rbFmt3.CheckedChanged += new System.EventHandler(this.rbFmt3_CheckedChanged);
            // 
            // label43
            // 
            resources.ApplyResources(this.label43, "label43");
            this.label43.Name = "label43";
            // 
            // cmbRange3
            // 
            this.cmbRange3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cmbRange3, "cmbRange3");
            this.cmbRange3.Name = "cmbRange3";
            this.cmbRange3.SelectedIndexChanged += new System.EventHandler(this.cmbRange3_SelectedIndexChanged);
            // 
            // pbGrp3
            // 
            resources.ApplyResources(this.pbGrp3, "pbGrp3");
            this.pbGrp3.Name = "pbGrp3";
            this.pbGrp3.TabStop = false;
            // 
            // lbRth3
            // 
            resources.ApplyResources(this.lbRth3, "lbRth3");
            this.lbRth3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbRth3.Name = "lbRth3";
            // 
            // pbPtc3
            // 
            this.pbPtc3.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.pbPtc3, "pbPtc3");
            this.pbPtc3.Name = "pbPtc3";
            this.pbPtc3.TabStop = false;
            // 
            // tpCH4
            // 
            this.tpCH4.Controls.Add(this.gpCH4);
            resources.ApplyResources(this.tpCH4, "tpCH4");
            this.tpCH4.Name = "tpCH4";
            this.tpCH4.UseVisualStyleBackColor = true;
            // 
            // gpCH4
            // 
            this.gpCH4.Controls.Add(this.lbPtcReact4);
            this.gpCH4.Controls.Add(this.lbPtcAct4);
            this.gpCH4.Controls.Add(this.lbPtcAdr4);
            this.gpCH4.Controls.Add(this.nudPtcTref4);
            this.gpCH4.Controls.Add(this.nudPtcRref4);
            this.gpCH4.Controls.Add(this.pbFmt4);
            this.gpCH4.Controls.Add(this.gpDataRange4);
            this.gpCH4.Controls.Add(this.gpRange4);
            this.gpCH4.Controls.Add(this.rbGrp4);
            this.gpCH4.Controls.Add(this.gpSet4);
            this.gpCH4.Controls.Add(this.rbFmt4);
            this.gpCH4.Controls.Add(this.label62);
            this.gpCH4.Controls.Add(this.cmbRange4);
            this.gpCH4.Controls.Add(this.pbGrp4);
            this.gpCH4.Controls.Add(this.lbRth4);
            this.gpCH4.Controls.Add(this.pbPtc4);
            resources.ApplyResources(this.gpCH4, "gpCH4");
            this.gpCH4.Name = "gpCH4";
            this.gpCH4.TabStop = false;
            // 
            // lbPtcReact4
            // 
            resources.ApplyResources(this.lbPtcReact4, "lbPtcReact4");
            this.lbPtcReact4.Name = "lbPtcReact4";
            // 
            // lbPtcAct4
            // 
            resources.ApplyResources(this.lbPtcAct4, "lbPtcAct4");
            this.lbPtcAct4.Name = "lbPtcAct4";
            // 
            // lbPtcAdr4
            // 
            resources.ApplyResources(this.lbPtcAdr4, "lbPtcAdr4");
            this.lbPtcAdr4.Name = "lbPtcAdr4";
            // 
            // nudPtcTref4
            // 
            this.nudPtcTref4.DecimalPlaces = 0;
            resources.ApplyResources(this.nudPtcTref4, "nudPtcTref4");
            this.nudPtcTref4.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudPtcTref4.Lower = null;
            this.nudPtcTref4.Maximum = new decimal(new int[] {
            3100,
            0,
            0,
            0});
            this.nudPtcTref4.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.nudPtcTref4.Name = "nudPtcTref4";
            this.nudPtcTref4.RangeDisp = this.lbInputRange;
            this.nudPtcTref4.Upper = this.nudPtcRref4;
            this.nudPtcTref4.Value = new decimal(new int[] {
            1500,
            0,
            0,
            0});
            this.nudPtcTref4.ValueText = "1500";
            this.nudPtcTref4.Leave += new System.EventHandler(this.nudPtcTref4_Leave);
            this.nudPtcTref4.OnChangeData += new ioexm.ChangeData(this.nudPtcTref4_OnChangeData);
            // 
            // nudPtcRref4
            // 
            this.nudPtcRref4.DecimalPlaces = 0;
            resources.ApplyResources(this.nudPtcRref4, "nudPtcRref4");
            this.nudPtcRref4.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudPtcRref4.Lower = this.nudPtcTref4;
            this.nudPtcRref4.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.nudPtcRref4.Minimum = new decimal(new int[] {
            1500,
            0,
            0,
            0});
            this.nudPtcRref4.Name = "nudPtcRref4";
            this.nudPtcRref4.RangeDisp = this.lbInputRange;
            this.nudPtcRref4.Upper = null;
            this.nudPtcRref4.Value = new decimal(new int[] {
            3100,
            0,
            0,
            0});
            this.nudPtcRref4.ValueText = "3100";
            this.nudPtcRref4.Leave += new System.EventHandler(this.nudPtcRref4_Leave);
            this.nudPtcRref4.OnChangeData += new ioexm.ChangeData(this.nudPtcRref4_OnChangeData);
            // 
            // pbFmt4
            // 
            resources.ApplyResources(this.pbFmt4, "pbFmt4");
            this.pbFmt4.Name = "pbFmt4";
            this.pbFmt4.TabStop = false;
            // 
            // gpDataRange4
            // 
            this.gpDataRange4.Controls.Add(this.rbFhr4);
            this.gpDataRange4.Controls.Add(this.rbCen4);
            this.gpDataRange4.Controls.Add(this.label48);
            this.gpDataRange4.Controls.Add(this.label49);
            this.gpDataRange4.Controls.Add(this.lbLower4);
            this.gpDataRange4.Controls.Add(this.lbUpper4);
            resources.ApplyResources(this.gpDataRange4, "gpDataRange4");
            this.gpDataRange4.Name = "gpDataRange4";
            this.gpDataRange4.TabStop = false;
            // 
            // rbFhr4
            // 
            resources.ApplyResources(this.rbFhr4, "rbFhr4");
            this.rbFhr4.Name = "rbFhr4";
            this.rbFhr4.TabStop = true;
            this.rbFhr4.CheckedChanged += new System.EventHandler(this.rbFhr4_CheckedChanged);
            // 
            // rbCen4
            // 
            this.rbCen4.Checked = true;
            resources.ApplyResources(this.rbCen4, "rbCen4");
            this.rbCen4.Name = "rbCen4";
            this.rbCen4.TabStop = true;
            this.rbCen4.CheckedChanged += new System.EventHandler(this.rbCen4_CheckedChanged);
            // 
            // label48
            // 
            resources.ApplyResources(this.label48, "label48");
            this.label48.Name = "label48";
            // 
            // label49
            // 
            resources.ApplyResources(this.label49, "label49");
            this.label49.Name = "label49";
            // 
            // lbLower4
            // 
            this.lbLower4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lbLower4, "lbLower4");
            this.lbLower4.Name = "lbLower4";
            // 
            // lbUpper4
            // 
            this.lbUpper4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lbUpper4, "lbUpper4");
            this.lbUpper4.Name = "lbUpper4";
            // 
            // gpRange4
            // 
            this.gpRange4.Controls.Add(this.lbTmax4);
            this.gpRange4.Controls.Add(this.lbTmin4);
            this.gpRange4.Controls.Add(this.label54);
            this.gpRange4.Controls.Add(this.label55);
            resources.ApplyResources(this.gpRange4, "gpRange4");
            this.gpRange4.Name = "gpRange4";
            this.gpRange4.TabStop = false;
            // 
            // lbTmax4
            // 
            resources.ApplyResources(this.lbTmax4, "lbTmax4");
            this.lbTmax4.Name = "lbTmax4";
            // 
            // lbTmin4
            // 
            resources.ApplyResources(this.lbTmin4, "lbTmin4");
            this.lbTmin4.Name = "lbTmin4";
            // 
            // label54
            // 
            resources.ApplyResources(this.label54, "label54");
            this.label54.Name = "label54";
            // 
            // label55
            // 
            resources.ApplyResources(this.label55, "label55");
            this.label55.Name = "label55";
            // 
            // rbGrp4
            // 
            resources.ApplyResources(this.rbGrp4, "rbGrp4");
            this.rbGrp4.Name = "rbGrp4";
            this.rbGrp4.TabStop = true;
            this.rbGrp4.CheckedChanged += new System.EventHandler(this.rbGrp4_CheckedChanged);
            // 
            // gpSet4
            // 
            this.gpSet4.Controls.Add(this.label56);
            this.gpSet4.Controls.Add(this.nudTref4);
            this.gpSet4.Controls.Add(this.nudT24);
            this.gpSet4.Controls.Add(this.nudT14);
            this.gpSet4.Controls.Add(this.cmbUnit4);
            this.gpSet4.Controls.Add(this.nudR24);
            this.gpSet4.Controls.Add(this.nudR14);
            this.gpSet4.Controls.Add(this.lbT24);
            this.gpSet4.Controls.Add(this.lbTref4);
            this.gpSet4.Controls.Add(this.lbT14);
            this.gpSet4.Controls.Add(this.lbR24);
            this.gpSet4.Controls.Add(this.lbR14);
            resources.ApplyResources(this.gpSet4, "gpSet4");
            this.gpSet4.Name = "gpSet4";
            this.gpSet4.TabStop = false;
            // 
            // label56
            // 
            resources.ApplyResources(this.label56, "label56");
            this.label56.Name = "label56";
            // 
            // nudTref4
            // 
            this.nudTref4.DecimalPlaces = 2;
            resources.ApplyResources(this.nudTref4, "nudTref4");
            this.nudTref4.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.nudTref4.Lower = null;
            this.nudTref4.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudTref4.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nudTref4.Name = "nudTref4";
            this.nudTref4.RangeDisp = this.lbInputRange;
            this.nudTref4.Upper = null;
            this.nudTref4.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudTref4.ValueText = "1.00";
            this.nudTref4.Leave += new System.EventHandler(this.nudTref4_Leave);
            this.nudTref4.OnChangeData += new ioexm.ChangeData(this.nudTref4_OnChangeData);
            // 
            // nudT24
            // 
            this.nudT24.DecimalPlaces = 2;
            resources.ApplyResources(this.nudT24, "nudT24");
            this.nudT24.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.nudT24.Lower = null;
            this.nudT24.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudT24.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nudT24.Name = "nudT24";
            this.nudT24.RangeDisp = this.lbInputRange;
            this.nudT24.Upper = null;
            this.nudT24.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudT24.ValueText = "1.00";
            this.nudT24.Leave += new System.EventHandler(this.nudT24_Leave);
            this.nudT24.OnChangeData += new ioexm.ChangeData(this.nudT24_OnChangeData);
            // 
            // nudT14
            // 
            this.nudT14.DecimalPlaces = 2;
            resources.ApplyResources(this.nudT14, "nudT14");
            this.nudT14.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.nudT14.Lower = null;
            this.nudT14.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudT14.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nudT14.Name = "nudT14";
            this.nudT14.RangeDisp = this.lbInputRange;
            this.nudT14.Upper = null;
            this.nudT14.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudT14.ValueText = "1.00";
            this.nudT14.Leave += new System.EventHandler(this.nudT14_Leave);
            this.nudT14.OnChangeData += new ioexm.ChangeData(this.nudT14_OnChangeData);
            // 
            // cmbUnit4
            // 
            this.cmbUnit4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cmbUnit4, "cmbUnit4");
            this.cmbUnit4.Name = "cmbUnit4";
            this.cmbUnit4.SelectedIndexChanged += new System.EventHandler(this.cmbUnit4_SelectedIndexChanged);
            // 
            // nudR24
            // 
            this.nudR24.DecimalPlaces = 0;
            resources.ApplyResources(this.nudR24, "nudR24");
            this.nudR24.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudR24.Lower = null;
            this.nudR24.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudR24.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nudR24.Name = "nudR24";
            this.nudR24.RangeDisp = this.lbInputRange;
            this.nudR24.Upper = null;
            this.nudR24.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudR24.ValueText = "1";
            this.nudR24.Leave += new System.EventHandler(this.nudR24_Leave);
            this.nudR24.OnChangeData += new ioexm.ChangeData(this.nudR24_OnChangeData);
            // 
            // nudR14
            // 
            this.nudR14.DecimalPlaces = 0;
            resources.ApplyResources(this.nudR14, "nudR14");
            this.nudR14.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudR14.Lower = null;
            this.nudR14.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudR14.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nudR14.Name = "nudR14";
            this.nudR14.RangeDisp = this.lbInputRange;
            this.nudR14.Upper = null;
            this.nudR14.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudR14.ValueText = "1";
            this.nudR14.Leave += new System.EventHandler(this.nudR14_Leave);
            this.nudR14.OnChangeData += new ioexm.ChangeData(this.nudR14_OnChangeData);
            // 
            // lbT24
            // 
            resources.ApplyResources(this.lbT24, "lbT24");
            this.lbT24.Name = "lbT24";
            // 
            // lbTref4
            // 
            resources.ApplyResources(this.lbTref4, "lbTref4");
            this.lbTref4.Name = "lbTref4";
            // 
            // lbT14
            // 
            resources.ApplyResources(this.lbT14, "lbT14");
            this.lbT14.Name = "lbT14";
            // 
            // lbR24
            // 
            resources.ApplyResources(this.lbR24, "lbR24");
            this.lbR24.Name = "lbR24";
            // 
            // lbR14
            // 
            resources.ApplyResources(this.lbR14, "lbR14");
            this.lbR14.Name = "lbR14";
            // 
            // rbFmt4
            // 
            this.rbFmt4.Checked = true;
            resources.ApplyResources(this.rbFmt4, "rbFmt4");
            this.rbFmt4.Name = "rbFmt4";
            this.rbFmt4.TabStop = true;
            this.rbFmt4.CheckedChanged += new System.EventHandler(this.rbFmt4_CheckedChanged);
            // 
            // label62
            // 
            resources.ApplyResources(this.label62, "label62");
            this.label62.Name = "label62";
            // 
            // cmbRange4
            // 
            this.cmbRange4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cmbRange4, "cmbRange4");
            this.cmbRange4.Name = "cmbRange4";
            this.cmbRange4.SelectedIndexChanged += new System.EventHandler(this.cmbRange4_SelectedIndexChanged);
            // 
            // pbGrp4
            // 
            resources.ApplyResources(this.pbGrp4, "pbGrp4");
            this.pbGrp4.Name = "pbGrp4";
            this.pbGrp4.TabStop = false;
            // 
            // lbRth4
            // 
            resources.ApplyResources(this.lbRth4, "lbRth4");
            this.lbRth4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbRth4.Name = "lbRth4";
            // 
            // pbPtc4
            // 
            this.pbPtc4.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.pbPtc4, "pbPtc4");
            this.pbPtc4.Name = "pbPtc4";
            this.pbPtc4.TabStop = false;
            // 
            // tpCH5
            // 
            this.tpCH5.Controls.Add(this.gpCH5);
            resources.ApplyResources(this.tpCH5, "tpCH5");
            this.tpCH5.Name = "tpCH5";
            this.tpCH5.UseVisualStyleBackColor = true;
            // 
            // gpCH5
            // 
            this.gpCH5.Controls.Add(this.lbPtcReact5);
            this.gpCH5.Controls.Add(this.lbPtcAct5);
            this.gpCH5.Controls.Add(this.lbPtcAdr5);
            this.gpCH5.Controls.Add(this.nudPtcTref5);
            this.gpCH5.Controls.Add(this.nudPtcRref5);
            this.gpCH5.Controls.Add(this.pbFmt5);
            this.gpCH5.Controls.Add(this.gpDataRange5);
            this.gpCH5.Controls.Add(this.gpRange5);
            this.gpCH5.Controls.Add(this.rbGrp5);
            this.gpCH5.Controls.Add(this.gpSet5);
            this.gpCH5.Controls.Add(this.rbFmt5);
            this.gpCH5.Controls.Add(this.label100);
            this.gpCH5.Controls.Add(this.cmbRange5);
            this.gpCH5.Controls.Add(this.pbGrp5);
            this.gpCH5.Controls.Add(this.lbRth5);
            this.gpCH5.Controls.Add(this.pbPtc5);
            resources.ApplyResources(this.gpCH5, "gpCH5");
            this.gpCH5.Name = "gpCH5";
            this.gpCH5.TabStop = false;
            // 
            // lbPtcReact5
            // 
            resources.ApplyResources(this.lbPtcReact5, "lbPtcReact5");
            this.lbPtcReact5.Name = "lbPtcReact5";
            // 
            // lbPtcAct5
            // 
            resources.ApplyResources(this.lbPtcAct5, "lbPtcAct5");
            this.lbPtcAct5.Name = "lbPtcAct5";
            // 
            // lbPtcAdr5
            // 
            resources.ApplyResources(this.lbPtcAdr5, "lbPtcAdr5");
            this.lbPtcAdr5.Name = "lbPtcAdr5";
            // 
            // nudPtcTref5
            // 
            this.nudPtcTref5.DecimalPlaces = 0;
            resources.ApplyResources(this.nudPtcTref5, "nudPtcTref5");
            this.nudPtcTref5.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudPtcTref5.Lower = null;
            this.nudPtcTref5.Maximum = new decimal(new int[] {
            3100,
            0,
            0,
            0});
            this.nudPtcTref5.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.nudPtcTref5.Name = "nudPtcTref5";
            this.nudPtcTref5.RangeDisp = this.lbInputRange;
            this.nudPtcTref5.Upper = this.nudPtcRref5;
            this.nudPtcTref5.Value = new decimal(new int[] {
            1500,
            0,
            0,
            0});
            this.nudPtcTref5.ValueText = "1500";
            this.nudPtcTref5.Leave += new System.EventHandler(this.nudPtcTref5_Leave);
            this.nudPtcTref5.OnChangeData += new ioexm.ChangeData(this.nudPtcTref5_OnChangeData);
            // 
            // nudPtcRref5
            // 
            this.nudPtcRref5.DecimalPlaces = 0;
            resources.ApplyResources(this.nudPtcRref5, "nudPtcRref5");
            this.nudPtcRref5.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudPtcRref5.Lower = this.nudPtcTref5;
            this.nudPtcRref5.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.nudPtcRref5.Minimum = new decimal(new int[] {
            1500,
            0,
            0,
            0});
            this.nudPtcRref5.Name = "nudPtcRref5";
            this.nudPtcRref5.RangeDisp = this.lbInputRange;
            this.nudPtcRref5.Upper = null;
            this.nudPtcRref5.Value = new decimal(new int[] {
            3100,
            0,
            0,
            0});
            this.nudPtcRref5.ValueText = "3100";
            this.nudPtcRref5.Leave += new System.EventHandler(this.nudPtcRref5_Leave);
            this.nudPtcRref5.OnChangeData += new ioexm.ChangeData(this.nudPtcRref5_OnChangeData);
            // 
            // pbFmt5
            // 
            resources.ApplyResources(this.pbFmt5, "pbFmt5");
            this.pbFmt5.Name = "pbFmt5";
            this.pbFmt5.TabStop = false;
            // 
            // gpDataRange5
            // 
            this.gpDataRange5.Controls.Add(this.rbFhr5);
            this.gpDataRange5.Controls.Add(this.rbCen5);
            this.gpDataRange5.Controls.Add(this.label86);
            this.gpDataRange5.Controls.Add(this.label87);
            this.gpDataRange5.Controls.Add(this.lbLower5);
            this.gpDataRange5.Controls.Add(this.lbUpper5);
            resources.ApplyResources(this.gpDataRange5, "gpDataRange5");
            this.gpDataRange5.Name = "gpDataRange5";
            this.gpDataRange5.TabStop = false;
            // 
            // rbFhr5
            // 
            resources.ApplyResources(this.rbFhr5, "rbFhr5");
            this.rbFhr5.Name = "rbFhr5";
            this.rbFhr5.TabStop = true;
            this.rbFhr5.CheckedChanged += new System.EventHandler(this.rbFhr5_CheckedChanged);
            // 
            // rbCen5
            // 
            this.rbCen5.Checked = true;
            resources.ApplyResources(this.rbCen5, "rbCen5");
            this.rbCen5.Name = "rbCen5";
            this.rbCen5.TabStop = true;
            this.rbCen5.CheckedChanged += new System.EventHandler(this.rbCen5_CheckedChanged);
            // 
            // label86
            // 
            resources.ApplyResources(this.label86, "label86");
            this.label86.Name = "label86";
            // 
            // label87
            // 
            resources.ApplyResources(this.label87, "label87");
            this.label87.Name = "label87";
            // 
            // lbLower5
            // 
            this.lbLower5.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lbLower5, "lbLower5");
            this.lbLower5.Name = "lbLower5";
            // 
            // lbUpper5
            // 
            this.lbUpper5.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lbUpper5, "lbUpper5");
            this.lbUpper5.Name = "lbUpper5";
            // 
            // gpRange5
            // 
            this.gpRange5.Controls.Add(this.lbTmax5);
            this.gpRange5.Controls.Add(this.lbTmin5);
            this.gpRange5.Controls.Add(this.label92);
            this.gpRange5.Controls.Add(this.label93);
            resources.ApplyResources(this.gpRange5, "gpRange5");
            this.gpRange5.Name = "gpRange5";
            this.gpRange5.TabStop = false;
            // 
            // lbTmax5
            // 
            resources.ApplyResources(this.lbTmax5, "lbTmax5");
            this.lbTmax5.Name = "lbTmax5";
            // 
            // lbTmin5
            // 
            resources.ApplyResources(this.lbTmin5, "lbTmin5");
            this.lbTmin5.Name = "lbTmin5";
            // 
            // label92
            // 
            resources.ApplyResources(this.label92, "label92");
            this.label92.Name = "label92";
            // 
            // label93
            // 
            resources.ApplyResources(this.label93, "label93");
            this.label93.Name = "label93";
            // 
            // rbGrp5
            // 
            resources.ApplyResources(this.rbGrp5, "rbGrp5");
            this.rbGrp5.Name = "rbGrp5";
            this.rbGrp5.TabStop = true;
            this.rbGrp5.CheckedChanged += new System.EventHandler(this.rbGrp5_CheckedChanged);
            // 
            // gpSet5
            // 
            this.gpSet5.Controls.Add(this.label94);
            this.gpSet5.Controls.Add(this.nudTref5);
            this.gpSet5.Controls.Add(this.nudT25);
            this.gpSet5.Controls.Add(this.nudT15);
            this.gpSet5.Controls.Add(this.cmbUnit5);
            this.gpSet5.Controls.Add(this.nudR25);
            this.gpSet5.Controls.Add(this.nudR15);
            this.gpSet5.Controls.Add(this.lbT25);
            this.gpSet5.Controls.Add(this.lbTref5);
            this.gpSet5.Controls.Add(this.lbT15);
            this.gpSet5.Controls.Add(this.lbR25);
            this.gpSet5.Controls.Add(this.lbR15);
            resources.ApplyResources(this.gpSet5, "gpSet5");
            this.gpSet5.Name = "gpSet5";
            this.gpSet5.TabStop = false;
            // 
            // label94
            // 
            resources.ApplyResources(this.label94, "label94");
            this.label94.Name = "label94";
            // 
            // nudTref5
            // 
            this.nudTref5.DecimalPlaces = 2;
            resources.ApplyResources(this.nudTref5, "nudTref5");
            this.nudTref5.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.nudTref5.Lower = null;
            this.nudTref5.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudTref5.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nudTref5.Name = "nudTref5";
            this.nudTref5.RangeDisp = this.lbInputRange;
            this.nudTref5.Upper = null;
            this.nudTref5.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudTref5.ValueText = "1.00";
            this.nudTref5.Leave += new System.EventHandler(this.nudTref5_Leave);
            this.nudTref5.OnChangeData += new ioexm.ChangeData(this.nudTref5_OnChangeData);
            // 
            // nudT25
            // 
            this.nudT25.DecimalPlaces = 2;
            resources.ApplyResources(this.nudT25, "nudT25");
            this.nudT25.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.nudT25.Lower = null;
            this.nudT25.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudT25.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nudT25.Name = "nudT25";
            this.nudT25.RangeDisp = this.lbInputRange;
            this.nudT25.Upper = null;
            this.nudT25.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudT25.ValueText = "1.00";
            this.nudT25.Leave += new System.EventHandler(this.nudT25_Leave);
            this.nudT25.OnChangeData += new ioexm.ChangeData(this.nudT25_OnChangeData);
            // 
            // nudT15
            // 
            this.nudT15.DecimalPlaces = 2;
            resources.ApplyResources(this.nudT15, "nudT15");
            this.nudT15.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.nudT15.Lower = null;
            this.nudT15.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudT15.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nudT15.Name = "nudT15";
            this.nudT15.RangeDisp = this.lbInputRange;
            this.nudT15.Upper = null;
            this.nudT15.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudT15.ValueText = "1.00";
            this.nudT15.Leave += new System.EventHandler(this.nudT15_Leave);
            this.nudT15.OnChangeData += new ioexm.ChangeData(this.nudT15_OnChangeData);
            // 
            // cmbUnit5
            // 
            this.cmbUnit5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cmbUnit5, "cmbUnit5");
            this.cmbUnit5.Name = "cmbUnit5";
            this.cmbUnit5.SelectedIndexChanged += new System.EventHandler(this.cmbUnit5_SelectedIndexChanged);
            // 
            // nudR25
            // 
            this.nudR25.DecimalPlaces = 0;
            resources.ApplyResources(this.nudR25, "nudR25");
            this.nudR25.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudR25.Lower = null;
            this.nudR25.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudR25.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nudR25.Name = "nudR25";
            this.nudR25.RangeDisp = this.lbInputRange;
            this.nudR25.Upper = null;
            this.nudR25.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudR25.ValueText = "1";
            this.nudR25.Leave += new System.EventHandler(this.nudR25_Leave);
            this.nudR25.OnChangeData += new ioexm.ChangeData(this.nudR25_OnChangeData);
            // 
            // nudR15
            // 
            this.nudR15.DecimalPlaces = 0;
            resources.ApplyResources(this.nudR15, "nudR15");
            this.nudR15.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudR15.Lower = null;
            this.nudR15.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudR15.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nudR15.Name = "nudR15";
            this.nudR15.RangeDisp = this.lbInputRange;
            this.nudR15.Upper = null;
            this.nudR15.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudR15.ValueText = "1";
            this.nudR15.Leave += new System.EventHandler(this.nudR15_Leave);
            this.nudR15.OnChangeData += new ioexm.ChangeData(this.nudR15_OnChangeData);
            // 
            // lbT25
            // 
            resources.ApplyResources(this.lbT25, "lbT25");
            this.lbT25.Name = "lbT25";
            // 
            // lbTref5
            // 
            resources.ApplyResources(this.lbTref5, "lbTref5");
            this.lbTref5.Name = "lbTref5";
            // 
            // lbT15
            // 
            resources.ApplyResources(this.lbT15, "lbT15");
            this.lbT15.Name = "lbT15";
            // 
            // lbR25
            // 
            resources.ApplyResources(this.lbR25, "lbR25");
            this.lbR25.Name = "lbR25";
            // 
            // lbR15
            // 
            resources.ApplyResources(this.lbR15, "lbR15");
            this.lbR15.Name = "lbR15";
            // 
            // rbFmt5
            // 
            this.rbFmt5.Checked = true;
            resources.ApplyResources(this.rbFmt5, "rbFmt5");
            this.rbFmt5.Name = "rbFmt5";
            this.rbFmt5.TabStop = true;
            this.rbFmt5.CheckedChanged += new System.EventHandler(this.rbFmt5_CheckedChanged);
            // 
            // label100
            // 
            resources.ApplyResources(this.label100, "label100");
            this.label100.Name = "label100";
            // 
            // cmbRange5
            // 
            this.cmbRange5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cmbRange5, "cmbRange5");
            this.cmbRange5.Name = "cmbRange5";
            this.cmbRange5.SelectedIndexChanged += new System.EventHandler(this.cmbRange5_SelectedIndexChanged);
            // 
            // pbGrp5
            // 
            resources.ApplyResources(this.pbGrp5, "pbGrp5");
            this.pbGrp5.Name = "pbGrp5";
            this.pbGrp5.TabStop = false;
            // 
            // lbRth5
            // 
            resources.ApplyResources(this.lbRth5, "lbRth5");
            this.lbRth5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbRth5.Name = "lbRth5";
            // 
            // pbPtc5
            // 
            this.pbPtc5.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.pbPtc5, "pbPtc5");
            this.pbPtc5.Name = "pbPtc5";
            this.pbPtc5.TabStop = false;
            // 
            // tpCH6
            // 
            this.tpCH6.Controls.Add(this.gpCH6);
            resources.ApplyResources(this.tpCH6, "tpCH6");
            this.tpCH6.Name = "tpCH6";
            this.tpCH6.UseVisualStyleBackColor = true;
            // 
            // gpCH6
            // 
            this.gpCH6.Controls.Add(this.lbPtcReact6);
            this.gpCH6.Controls.Add(this.lbPtcAct6);
            this.gpCH6.Controls.Add(this.lbPtcAdr6);
            this.gpCH6.Controls.Add(this.nudPtcTref6);
            this.gpCH6.Controls.Add(this.nudPtcRref6);
            this.gpCH6.Controls.Add(this.pbFmt6);
            this.gpCH6.Controls.Add(this.gpDataRange6);
            this.gpCH6.Controls.Add(this.gpRange6);
            this.gpCH6.Controls.Add(this.rbGrp6);
            this.gpCH6.Controls.Add(this.gpSet6);
            this.gpCH6.Controls.Add(this.rbFmt6);
            this.gpCH6.Controls.Add(this.label119);
            this.gpCH6.Controls.Add(this.cmbRange6);
            this.gpCH6.Controls.Add(this.pbGrp6);
            this.gpCH6.Controls.Add(this.lbRth6);
            this.gpCH6.Controls.Add(this.pbPtc6);
            resources.ApplyResources(this.gpCH6, "gpCH6");
            this.gpCH6.Name = "gpCH6";
            this.gpCH6.TabStop = false;
            // 
            // lbPtcReact6
            // 
            resources.ApplyResources(this.lbPtcReact6, "lbPtcReact6");
            this.lbPtcReact6.Name = "lbPtcReact6";
            // 
            // lbPtcAct6
            // 
            resources.ApplyResources(this.lbPtcAct6, "lbPtcAct6");
            this.lbPtcAct6.Name = "lbPtcAct6";
            // 
            // lbPtcAdr6
            // 
            resources.ApplyResources(this.lbPtcAdr6, "lbPtcAdr6");
            this.lbPtcAdr6.Name = "lbPtcAdr6";
            // 
            // nudPtcTref6
            // 
            this.nudPtcTref6.DecimalPlaces = 0;
            resources.ApplyResources(this.nudPtcTref6, "nudPtcTref6");
            this.nudPtcTref6.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudPtcTref6.Lower = null;
            this.nudPtcTref6.Maximum = new decimal(new int[] {
            3100,
            0,
            0,
            0});
            this.nudPtcTref6.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.nudPtcTref6.Name = "nudPtcTref6";
            this.nudPtcTref6.RangeDisp = this.lbInputRange;
            this.nudPtcTref6.Upper = this.nudPtcRref6;
            this.nudPtcTref6.Value = new decimal(new int[] {
            1500,
            0,
            0,
            0});
            this.nudPtcTref6.ValueText = "1500";
            this.nudPtcTref6.Leave += new System.EventHandler(this.nudPtcTref6_Leave);
            this.nudPtcTref6.OnChangeData += new ioexm.ChangeData(this.nudPtcTref6_OnChangeData);
            // 
            // nudPtcRref6
            // 
            this.nudPtcRref6.DecimalPlaces = 0;
            resources.ApplyResources(this.nudPtcRref6, "nudPtcRref6");
            this.nudPtcRref6.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudPtcRref6.Lower = this.nudPtcTref6;
            this.nudPtcRref6.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.nudPtcRref6.Minimum = new decimal(new int[] {
            1500,
            0,
            0,
            0});
            this.nudPtcRref6.Name = "nudPtcRref6";
            this.nudPtcRref6.RangeDisp = this.lbInputRange;
            this.nudPtcRref6.Upper = null;
            this.nudPtcRref6.Value = new decimal(new int[] {
            3100,
            0,
            0,
            0});
            this.nudPtcRref6.ValueText = "3100";
            this.nudPtcRref6.Leave += new System.EventHandler(this.nudPtcRref6_Leave);
            this.nudPtcRref6.OnChangeData += new ioexm.ChangeData(this.nudPtcRref6_OnChangeData);
            // 
            // pbFmt6
            // 
            resources.ApplyResources(this.pbFmt6, "pbFmt6");
            this.pbFmt6.Name = "pbFmt6";
            this.pbFmt6.TabStop = false;
            // 
            // gpDataRange6
            // 
            this.gpDataRange6.Controls.Add(this.rbFhr6);
            this.gpDataRange6.Controls.Add(this.rbCen6);
            this.gpDataRange6.Controls.Add(this.label105);
            this.gpDataRange6.Controls.Add(this.label106);
            this.gpDataRange6.Controls.Add(this.lbLower6);
            this.gpDataRange6.Controls.Add(this.lbUpper6);
            resources.ApplyResources(this.gpDataRange6, "gpDataRange6");
            this.gpDataRange6.Name = "gpDataRange6";
            this.gpDataRange6.TabStop = false;
            // 
            // rbFhr6
            // 
            resources.ApplyResources(this.rbFhr6, "rbFhr6");
            this.rbFhr6.Name = "rbFhr6";
            this.rbFhr6.TabStop = true;
            this.rbFhr6.CheckedChanged += new System.EventHandler(this.rbFhr6_CheckedChanged);
            // 
            // rbCen6
            // 
            this.rbCen6.Checked = true;
            resources.ApplyResources(this.rbCen6, "rbCen6");
            this.rbCen6.Name = "rbCen6";
            this.rbCen6.TabStop = true;
            this.rbCen6.CheckedChanged += new System.EventHandler(this.rbCen6_CheckedChanged);
            // 
            // label105
            // 
            resources.ApplyResources(this.label105, "label105");
            this.label105.Name = "label105";
            // 
            // label106
            // 
            resources.ApplyResources(this.label106, "label106");
            this.label106.Name = "label106";
            // 
            // lbLower6
            // 
            this.lbLower6.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lbLower6, "lbLower6");
            this.lbLower6.Name = "lbLower6";
            // 
            // lbUpper6
            // 
            this.lbUpper6.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lbUpper6, "lbUpper6");
            this.lbUpper6.Name = "lbUpper6";
            // 
            // gpRange6
            // 
            this.gpRange6.Controls.Add(this.lbTmax6);
            this.gpRange6.Controls.Add(this.lbTmin6);
            this.gpRange6.Controls.Add(this.label111);
            this.gpRange6.Controls.Add(this.label112);
            resources.ApplyResources(this.gpRange6, "gpRange6");
            this.gpRange6.Name = "gpRange6";
            this.gpRange6.TabStop = false;
            // 
            // lbTmax6
            // 
            resources.ApplyResources(this.lbTmax6, "lbTmax6");
            this.lbTmax6.Name = "lbTmax6";
            // 
            // lbTmin6
            // 
            resources.ApplyResources(this.lbTmin6, "lbTmin6");
            this.lbTmin6.Name = "lbTmin6";
            // 
            // label111
            // 
            resources.ApplyResources(this.label111, "label111");
            this.label111.Name = "label111";
            // 
            // label112
            // 
            resources.ApplyResources(this.label112, "label112");
            this.label112.Name = "label112";
            // 
            // rbGrp6
            // 
            resources.ApplyResources(this.rbGrp6, "rbGrp6");
            this.rbGrp6.Name = "rbGrp6";
            this.rbGrp6.TabStop = true;
            this.rbGrp6.CheckedChanged += new System.EventHandler(this.rbGrp6_CheckedChanged);
            // 
            // gpSet6
            // 
            this.gpSet6.Controls.Add(this.label113);
            this.gpSet6.Controls.Add(this.nudTref6);
            this.gpSet6.Controls.Add(this.nudT26);
            this.gpSet6.Controls.Add(this.nudT16);
            this.gpSet6.Controls.Add(this.cmbUnit6);
            this.gpSet6.Controls.Add(this.nudR26);
            this.gpSet6.Controls.Add(this.nudR16);
            this.gpSet6.Controls.Add(this.lbT26);
            this.gpSet6.Controls.Add(this.lbTref6);
            this.gpSet6.Controls.Add(this.lbT16);
            this.gpSet6.Controls.Add(this.lbR26);
            this.gpSet6.Controls.Add(this.lbR16);
            resources.ApplyResources(this.gpSet6, "gpSet6");
            this.gpSet6.Name = "gpSet6";
            this.gpSet6.TabStop = false;
            // 
            // label113
            // 
            resources.ApplyResources(this.label113, "label113");
            this.label113.Name = "label113";
            // 
            // nudTref6
            // 
            this.nudTref6.DecimalPlaces = 2;
            resources.ApplyResources(this.nudTref6, "nudTref6");
            this.nudTref6.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.nudTref6.Lower = null;
            this.nudTref6.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudTref6.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nudTref6.Name = "nudTref6";
            this.nudTref6.RangeDisp = this.lbInputRange;
            this.nudTref6.Upper = null;
            this.nudTref6.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudTref6.ValueText = "1.00";
            this.nudTref6.Leave += new System.EventHandler(this.nudTref6_Leave);
            this.nudTref6.OnChangeData += new ioexm.ChangeData(this.nudTref6_OnChangeData);
            // 
            // nudT26
            // 
            this.nudT26.DecimalPlaces = 2;
            resources.ApplyResources(this.nudT26, "nudT26");
            this.nudT26.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.nudT26.Lower = null;
            this.nudT26.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudT26.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nudT26.Name = "nudT26";
            this.nudT26.RangeDisp = this.lbInputRange;
            this.nudT26.Upper = null;
            this.nudT26.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudT26.ValueText = "1.00";
            this.nudT26.Leave += new System.EventHandler(this.nudT26_Leave);
            this.nudT26.OnChangeData += new ioexm.ChangeData(this.nudT26_OnChangeData);
            // 
            // nudT16
            // 
            this.nudT16.DecimalPlaces = 2;
            resources.ApplyResources(this.nudT16, "nudT16");
            this.nudT16.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.nudT16.Lower = null;
            this.nudT16.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudT16.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nudT16.Name = "nudT16";
            this.nudT16.RangeDisp = this.lbInputRange;
            this.nudT16.Upper = null;
            this.nudT16.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudT16.ValueText = "1.00";
            this.nudT16.Leave += new System.EventHandler(this.nudT16_Leave);
            this.nudT16.OnChangeData += new ioexm.ChangeData(this.nudT16_OnChangeData);
            // 
            // cmbUnit6
            // 
            this.cmbUnit6.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cmbUnit6, "cmbUnit6");
            this.cmbUnit6.Name = "cmbUnit6";
            this.cmbUnit6.SelectedIndexChanged += new System.EventHandler(this.cmbUnit6_SelectedIndexChanged);
            // 
            // nudR26
            // 
            this.nudR26.DecimalPlaces = 0;
            resources.ApplyResources(this.nudR26, "nudR26");
            this.nudR26.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudR26.Lower = null;
            this.nudR26.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudR26.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nudR26.Name = "nudR26";
            this.nudR26.RangeDisp = this.lbInputRange;
            this.nudR26.Upper = null;
            this.nudR26.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudR26.ValueText = "1";
            this.nudR26.Leave += new System.EventHandler(this.nudR26_Leave);
            this.nudR26.OnChangeData += new ioexm.ChangeData(this.nudR26_OnChangeData);
            // 
            // nudR16
            // 
            this.nudR16.DecimalPlaces = 0;
            resources.ApplyResources(this.nudR16, "nudR16");
            this.nudR16.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudR16.Lower = null;
            this.nudR16.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudR16.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nudR16.Name = "nudR16";
            this.nudR16.RangeDisp = this.lbInputRange;
            this.nudR16.Upper = null;
            this.nudR16.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudR16.ValueText = "1";
            this.nudR16.Leave += new System.EventHandler(this.nudR16_Leave);
            this.nudR16.OnChangeData += new ioexm.ChangeData(this.nudR16_OnChangeData);
            // 
            // lbT26
            // 
            resources.ApplyResources(this.lbT26, "lbT26");
            this.lbT26.Name = "lbT26";
            // 
            // lbTref6
            // 
            resources.ApplyResources(this.lbTref6, "lbTref6");
            this.lbTref6.Name = "lbTref6";
            // 
            // lbT16
            // 
            resources.ApplyResources(this.lbT16, "lbT16");
            this.lbT16.Name = "lbT16";
            // 
            // lbR26
            // 
            resources.ApplyResources(this.lbR26, "lbR26");
            this.lbR26.Name = "lbR26";
            // 
            // lbR16
            // 
            resources.ApplyResources(this.lbR16, "lbR16");
            this.lbR16.Name = "lbR16";
            // 
            // rbFmt6
            // 
            this.rbFmt6.Checked = true;
            resources.ApplyResources(this.rbFmt6, "rbFmt6");
            this.rbFmt6.Name = "rbFmt6";
            this.rbFmt6.TabStop = true;
            this.rbFmt6.CheckedChanged += new System.EventHandler(this.rbFmt6_CheckedChanged);
            // 
            // label119
            // 
            resources.ApplyResources(this.label119, "label119");
            this.label119.Name = "label119";
            // 
            // cmbRange6
            // 
            this.cmbRange6.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cmbRange6, "cmbRange6");
            this.cmbRange6.Name = "cmbRange6";
            this.cmbRange6.SelectedIndexChanged += new System.EventHandler(this.cmbRange6_SelectedIndexChanged);
            // 
            // pbGrp6
            // 
            resources.ApplyResources(this.pbGrp6, "pbGrp6");
            this.pbGrp6.Name = "pbGrp6";
            this.pbGrp6.TabStop = false;
            // 
            // lbRth6
            // 
            resources.ApplyResources(this.lbRth6, "lbRth6");
            this.lbRth6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbRth6.Name = "lbRth6";
            // 
            // pbPtc6
            // 
            this.pbPtc6.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.pbPtc6, "pbPtc6");
            this.pbPtc6.Name = "pbPtc6";
            this.pbPtc6.TabStop = false;
            // 
            // tpCH7
            // 
            this.tpCH7.Controls.Add(this.gpCH7);
            resources.ApplyResources(this.tpCH7, "tpCH7");
            this.tpCH7.Name = "tpCH7";
            this.tpCH7.UseVisualStyleBackColor = true;
            // 
            // gpCH7
            // 
            this.gpCH7.Controls.Add(this.lbPtcReact7);
            this.gpCH7.Controls.Add(this.lbPtcAct7);
            this.gpCH7.Controls.Add(this.lbPtcAdr7);
            this.gpCH7.Controls.Add(this.nudPtcTref7);
            this.gpCH7.Controls.Add(this.nudPtcRref7);
            this.gpCH7.Controls.Add(this.pbFmt7);
            this.gpCH7.Controls.Add(this.gpDataRange7);
            this.gpCH7.Controls.Add(this.gpRange7);
            this.gpCH7.Controls.Add(this.rbGrp7);
            this.gpCH7.Controls.Add(this.gpSet7);
            this.gpCH7.Controls.Add(this.rbFmt7);
            this.gpCH7.Controls.Add(this.label138);
            this.gpCH7.Controls.Add(this.cmbRange7);
            this.gpCH7.Controls.Add(this.pbGrp7);
            this.gpCH7.Controls.Add(this.lbRth7);
            this.gpCH7.Controls.Add(this.pbPtc7);
            resources.ApplyResources(this.gpCH7, "gpCH7");
            this.gpCH7.Name = "gpCH7";
            this.gpCH7.TabStop = false;
            // 
            // lbPtcReact7
            // 
            resources.ApplyResources(this.lbPtcReact7, "lbPtcReact7");
            this.lbPtcReact7.Name = "lbPtcReact7";
            // 
            // lbPtcAct7
            // 
            resources.ApplyResources(this.lbPtcAct7, "lbPtcAct7");
            this.lbPtcAct7.Name = "lbPtcAct7";
            // 
            // lbPtcAdr7
            // 
            resources.ApplyResources(this.lbPtcAdr7, "lbPtcAdr7");
            this.lbPtcAdr7.Name = "lbPtcAdr7";
            // 
            // nudPtcTref7
            // 
            this.nudPtcTref7.DecimalPlaces = 0;
            resources.ApplyResources(this.nudPtcTref7, "nudPtcTref7");
            this.nudPtcTref7.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudPtcTref7.Lower = null;
            this.nudPtcTref7.Maximum = new decimal(new int[] {
            3100,
            0,
            0,
            0});
            this.nudPtcTref7.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.nudPtcTref7.Name = "nudPtcTref7";
            this.nudPtcTref7.RangeDisp = this.lbInputRange;
            this.nudPtcTref7.Upper = this.nudPtcRref7;
            this.nudPtcTref7.Value = new decimal(new int[] {
            1500,
            0,
            0,
            0});
            this.nudPtcTref7.ValueText = "1500";
            this.nudPtcTref7.Leave += new System.EventHandler(this.nudPtcTref7_Leave);
            this.nudPtcTref7.OnChangeData += new ioexm.ChangeData(this.nudPtcTref7_OnChangeData);
            // 
            // nudPtcRref7
            // 
            this.nudPtcRref7.DecimalPlaces = 0;
            resources.ApplyResources(this.nudPtcRref7, "nudPtcRref7");
            this.nudPtcRref7.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudPtcRref7.Lower = this.nudPtcTref7;
            this.nudPtcRref7.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.nudPtcRref7.Minimum = new decimal(new int[] {
            1500,
            0,
            0,
            0});
            this.nudPtcRref7.Name = "nudPtcRref7";
            this.nudPtcRref7.RangeDisp = this.lbInputRange;
            this.nudPtcRref7.Upper = null;
            this.nudPtcRref7.Value = new decimal(new int[] {
            3100,
            0,
            0,
            0});
            this.nudPtcRref7.ValueText = "3100";
            this.nudPtcRref7.Leave += new System.EventHandler(this.nudPtcRref7_Leave);
            this.nudPtcRref7.OnChangeData += new ioexm.ChangeData(this.nudPtcRref7_OnChangeData);
            // 
            // pbFmt7
            // 
            resources.ApplyResources(this.pbFmt7, "pbFmt7");
            this.pbFmt7.Name = "pbFmt7";
            this.pbFmt7.TabStop = false;
            // 
            // gpDataRange7
            // 
            this.gpDataRange7.Controls.Add(this.rbFhr7);
            this.gpDataRange7.Controls.Add(this.rbCen7);
            this.gpDataRange7.Controls.Add(this.label124);
            this.gpDataRange7.Controls.Add(this.label125);
            this.gpDataRange7.Controls.Add(this.lbLower7);
            this.gpDataRange7.Controls.Add(this.lbUpper7);
            resources.ApplyResources(this.gpDataRange7, "gpDataRange7");
            this.gpDataRange7.Name = "gpDataRange7";
            this.gpDataRange7.TabStop = false;
            // 
            // rbFhr7
            // 
            resources.ApplyResources(this.rbFhr7, "rbFhr7");
            this.rbFhr7.Name = "rbFhr7";
            this.rbFhr7.TabStop = true;
            this.rbFhr7.CheckedChanged += new System.EventHandler(this.rbFhr7_CheckedChanged);
            // 
            // rbCen7
            // 
            this.rbCen7.Checked = true;
            resources.ApplyResources(this.rbCen7, "rbCen7");
            this.rbCen7.Name = "rbCen7";
            this.rbCen7.TabStop = true;
            this.rbCen7.CheckedChanged += new System.EventHandler(this.rbCen7_CheckedChanged);
            // 
            // label124
            // 
            resources.ApplyResources(this.label124, "label124");
            this.label124.Name = "label124";
            // 
            // label125
            // 
            resources.ApplyResources(this.label125, "label125");
            this.label125.Name = "label125";
            // 
            // lbLower7
            // 
            this.lbLower7.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lbLower7, "lbLower7");
            this.lbLower7.Name = "lbLower7";
            // 
            // lbUpper7
            // 
            this.lbUpper7.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lbUpper7, "lbUpper7");
            this.lbUpper7.Name = "lbUpper7";
            // 
            // gpRange7
            // 
            this.gpRange7.Controls.Add(this.lbTmax7);
            this.gpRange7.Controls.Add(this.lbTmin7);
            this.gpRange7.Controls.Add(this.label130);
            this.gpRange7.Controls.Add(this.label131);
            resources.ApplyResources(this.gpRange7, "gpRange7");
            this.gpRange7.Name = "gpRange7";
            this.gpRange7.TabStop = false;
            // 
            // lbTmax7
            // 
            resources.ApplyResources(this.lbTmax7, "lbTmax7");
            this.lbTmax7.Name = "lbTmax7";
            // 
            // lbTmin7
            // 
            resources.ApplyResources(this.lbTmin7, "lbTmin7");
            this.lbTmin7.Name = "lbTmin7";
            // 
            // label130
            // 
            resources.ApplyResources(this.label130, "label130");
            this.label130.Name = "label130";
            // 
            // label131
            // 
            resources.ApplyResources(this.label131, "label131");
            this.label131.Name = "label131";
            // 
            // rbGrp7
            // 
            resources.ApplyResources(this.rbGrp7, "rbGrp7");
            this.rbGrp7.Name = "rbGrp7";
            this.rbGrp7.TabStop = true;
            this.rbGrp7.CheckedChanged += new System.EventHandler(this.rbGrp7_CheckedChanged);
            // 
            // gpSet7
            // 
            this.gpSet7.Controls.Add(this.label132);
            this.gpSet7.Controls.Add(this.nudTref7);
            this.gpSet7.Controls.Add(this.nudT27);
            this.gpSet7.Controls.Add(this.nudT17);
            this.gpSet7.Controls.Add(this.cmbUnit7);
            this.gpSet7.Controls.Add(this.nudR27);
            this.gpSet7.Controls.Add(this.nudR17);
            this.gpSet7.Controls.Add(this.lbT27);
            this.gpSet7.Controls.Add(this.lbTref7);
            this.gpSet7.Controls.Add(this.lbT17);
            this.gpSet7.Controls.Add(this.lbR27);
            this.gpSet7.Controls.Add(this.lbR17);
            resources.ApplyResources(this.gpSet7, "gpSet7");
            this.gpSet7.Name = "gpSet7";
            this.gpSet7.TabStop = false;
            // 
            // label132
            // 
            resources.ApplyResources(this.label132, "label132");
            this.label132.Name = "label132";
            // 
            // nudTref7
            // 
            this.nudTref7.DecimalPlaces = 2;
            resources.ApplyResources(this.nudTref7, "nudTref7");
            this.nudTref7.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.nudTref7.Lower = null;
            this.nudTref7.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudTref7.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nudTref7.Name = "nudTref7";
            this.nudTref7.RangeDisp = this.lbInputRange;
            this.nudTref7.Upper = null;
            this.nudTref7.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudTref7.ValueText = "1.00";
            this.nudTref7.Leave += new System.EventHandler(this.nudTref7_Leave);
            this.nudTref7.OnChangeData += new ioexm.ChangeData(this.nudTref7_OnChangeData);
            // 
            // nudT27
            // 
            this.nudT27.DecimalPlaces = 2;
            resources.ApplyResources(this.nudT27, "nudT27");
            this.nudT27.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.nudT27.Lower = null;
            this.nudT27.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudT27.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nudT27.Name = "nudT27";
            this.nudT27.RangeDisp = this.lbInputRange;
            this.nudT27.Upper = null;
            this.nudT27.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudT27.ValueText = "1.00";
            this.nudT27.Leave += new System.EventHandler(this.nudT27_Leave);
            this.nudT27.OnChangeData += new ioexm.ChangeData(this.nudT27_OnChangeData);
            // 
            // nudT17
            // 
            this.nudT17.DecimalPlaces = 2;
            resources.ApplyResources(this.nudT17, "nudT17");
            this.nudT17.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.nudT17.Lower = null;
            this.nudT17.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudT17.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nudT17.Name = "nudT17";
            this.nudT17.RangeDisp = this.lbInputRange;
            this.nudT17.Upper = null;
            this.nudT17.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudT17.ValueText = "1.00";
            this.nudT17.Leave += new System.EventHandler(this.nudT17_Leave);
            this.nudT17.OnChangeData += new ioexm.ChangeData(this.nudT17_OnChangeData);
            // 
            // cmbUnit7
            // 
            this.cmbUnit7.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cmbUnit7, "cmbUnit7");
            this.cmbUnit7.Name = "cmbUnit7";
            this.cmbUnit7.SelectedIndexChanged += new System.EventHandler(this.cmbUnit7_SelectedIndexChanged);
            // 
            // nudR27
            // 
            this.nudR27.DecimalPlaces = 0;
            resources.ApplyResources(this.nudR27, "nudR27");
            this.nudR27.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudR27.Lower = null;
            this.nudR27.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudR27.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nudR27.Name = "nudR27";
            this.nudR27.RangeDisp = this.lbInputRange;
            this.nudR27.Upper = null;
            this.nudR27.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudR27.ValueText = "1";
            this.nudR27.Leave += new System.EventHandler(this.nudR27_Leave);
            this.nudR27.OnChangeData += new ioexm.ChangeData(this.nudR27_OnChangeData);
            // 
            // nudR17
            // 
            this.nudR17.DecimalPlaces = 0;
            resources.ApplyResources(this.nudR17, "nudR17");
            this.nudR17.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudR17.Lower = null;
            this.nudR17.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudR17.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nudR17.Name = "nudR17";
            this.nudR17.RangeDisp = this.lbInputRange;
            this.nudR17.Upper = null;
            this.nudR17.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudR17.ValueText = "1";
            this.nudR17.Leave += new System.EventHandler(this.nudR17_Leave);
            this.nudR17.OnChangeData += new ioexm.ChangeData(this.nudR17_OnChangeData);
            // 
            // lbT27
            // 
            resources.ApplyResources(this.lbT27, "lbT27");
            this.lbT27.Name = "lbT27";
            // 
            // lbTref7
            // 
            resources.ApplyResources(this.lbTref7, "lbTref7");
            this.lbTref7.Name = "lbTref7";
            // 
            // lbT17
            // 
            resources.ApplyResources(this.lbT17, "lbT17");
            this.lbT17.Name = "lbT17";
            // 
            // lbR27
            // 
            resources.ApplyResources(this.lbR27, "lbR27");
            this.lbR27.Name = "lbR27";
            // 
            // lbR17
            // 
            resources.ApplyResources(this.lbR17, "lbR17");
            this.lbR17.Name = "lbR17";
            // 
            // rbFmt7
            // 
            this.rbFmt7.Checked = true;
            resources.ApplyResources(this.rbFmt7, "rbFmt7");
            this.rbFmt7.Name = "rbFmt7";
            this.rbFmt7.TabStop = true;
            this.rbFmt7.CheckedChanged += new System.EventHandler(this.rbFmt7_CheckedChanged);
            // 
            // label138
            // 
            resources.ApplyResources(this.label138, "label138");
            this.label138.Name = "label138";
            // 
            // cmbRange7
            // 
            this.cmbRange7.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cmbRange7, "cmbRange7");
            this.cmbRange7.Name = "cmbRange7";
            this.cmbRange7.SelectedIndexChanged += new System.EventHandler(this.cmbRange7_SelectedIndexChanged);
            // 
            // pbGrp7
            // 
            resources.ApplyResources(this.pbGrp7, "pbGrp7");
            this.pbGrp7.Name = "pbGrp7";
            this.pbGrp7.TabStop = false;
            // 
            // lbRth7
            // 
            resources.ApplyResources(this.lbRth7, "lbRth7");
            this.lbRth7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbRth7.Name = "lbRth7";
            // 
            // pbPtc7
            // 
            this.pbPtc7.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.pbPtc7, "pbPtc7");
            this.pbPtc7.Name = "pbPtc7";
            this.pbPtc7.TabStop = false;
            // 
            // tpCH8
            // 
            this.tpCH8.Controls.Add(this.gpCH8);
            resources.ApplyResources(this.tpCH8, "tpCH8");
            this.tpCH8.Name = "tpCH8";
            this.tpCH8.UseVisualStyleBackColor = true;
            // 
            // gpCH8
            // 
            this.gpCH8.Controls.Add(this.lbPtcReact8);
            this.gpCH8.Controls.Add(this.lbPtcAct8);
            this.gpCH8.Controls.Add(this.lbPtcAdr8);
            this.gpCH8.Controls.Add(this.nudPtcTref8);
            this.gpCH8.Controls.Add(this.nudPtcRref8);
            this.gpCH8.Controls.Add(this.pbFmt8);
            this.gpCH8.Controls.Add(this.gpDataRange8);
            this.gpCH8.Controls.Add(this.gpRange8);
            this.gpCH8.Controls.Add(this.rbGrp8);
            this.gpCH8.Controls.Add(this.gpSet8);
            this.gpCH8.Controls.Add(this.rbFmt8);
            this.gpCH8.Controls.Add(this.label157);
            this.gpCH8.Controls.Add(this.cmbRange8);
            this.gpCH8.Controls.Add(this.pbGrp8);
            this.gpCH8.Controls.Add(this.lbRth8);
            this.gpCH8.Controls.Add(this.pbPtc8);
            resources.ApplyResources(this.gpCH8, "gpCH8");
            this.gpCH8.Name = "gpCH8";
            this.gpCH8.TabStop = false;
            // 
            // lbPtcReact8
            // 
            resources.ApplyResources(this.lbPtcReact8, "lbPtcReact8");
            this.lbPtcReact8.Name = "lbPtcReact8";
            // 
            // lbPtcAct8
            // 
            resources.ApplyResources(this.lbPtcAct8, "lbPtcAct8");
            this.lbPtcAct8.Name = "lbPtcAct8";
            // 
            // lbPtcAdr8
            // 
            resources.ApplyResources(this.lbPtcAdr8, "lbPtcAdr8");
            this.lbPtcAdr8.Name = "lbPtcAdr8";
            // 
            // nudPtcTref8
            // 
            this.nudPtcTref8.DecimalPlaces = 0;
            resources.ApplyResources(this.nudPtcTref8, "nudPtcTref8");
            this.nudPtcTref8.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudPtcTref8.Lower = null;
            this.nudPtcTref8.Maximum = new decimal(new int[] {
            3100,
            0,
            0,
            0});
            this.nudPtcTref8.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.nudPtcTref8.Name = "nudPtcTref8";
            this.nudPtcTref8.RangeDisp = this.lbInputRange;
            this.nudPtcTref8.Upper = this.nudPtcRref8;
            this.nudPtcTref8.Value = new decimal(new int[] {
            1500,
            0,
            0,
            0});
            this.nudPtcTref8.ValueText = "1500";
            this.nudPtcTref8.Leave += new System.EventHandler(this.nudPtcTref8_Leave);
            this.nudPtcTref8.OnChangeData += new ioexm.ChangeData(this.nudPtcTref8_OnChangeData);
            // 
            // nudPtcRref8
            // 
            this.nudPtcRref8.DecimalPlaces = 0;
            resources.ApplyResources(this.nudPtcRref8, "nudPtcRref8");
            this.nudPtcRref8.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudPtcRref8.Lower = this.nudPtcTref8;
            this.nudPtcRref8.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.nudPtcRref8.Minimum = new decimal(new int[] {
            1500,
            0,
            0,
            0});
            this.nudPtcRref8.Name = "nudPtcRref8";
            this.nudPtcRref8.RangeDisp = this.lbInputRange;
            this.nudPtcRref8.Upper = null;
            this.nudPtcRref8.Value = new decimal(new int[] {
            3100,
            0,
            0,
            0});
            this.nudPtcRref8.ValueText = "3100";
            this.nudPtcRref8.Leave += new System.EventHandler(this.nudPtcRref8_Leave);
            this.nudPtcRref8.OnChangeData += new ioexm.ChangeData(this.nudPtcRref8_OnChangeData);
            // 
            // pbFmt8
            // 
            resources.ApplyResources(this.pbFmt8, "pbFmt8");
            this.pbFmt8.Name = "pbFmt8";
            this.pbFmt8.TabStop = false;
            // 
            // gpDataRange8
            // 
            this.gpDataRange8.Controls.Add(this.rbFhr8);
            this.gpDataRange8.Controls.Add(this.rbCen8);
            this.gpDataRange8.Controls.Add(this.label143);
            this.gpDataRange8.Controls.Add(this.label144);
            this.gpDataRange8.Controls.Add(this.lbLower8);
            this.gpDataRange8.Controls.Add(this.lbUpper8);
            resources.ApplyResources(this.gpDataRange8, "gpDataRange8");
            this.gpDataRange8.Name = "gpDataRange8";
            this.gpDataRange8.TabStop = false;
            // 
            // rbFhr8
            // 
            resources.ApplyResources(this.rbFhr8, "rbFhr8");
            this.rbFhr8.Name = "rbFhr8";
            this.rbFhr8.TabStop = true;
            this.rbFhr8.CheckedChanged += new System.EventHandler(this.rbFhr8_CheckedChanged);
            // 
            // rbCen8
            // 
            this.rbCen8.Checked = true;
            resources.ApplyResources(this.rbCen8, "rbCen8");
            this.rbCen8.Name = "rbCen8";
            this.rbCen8.TabStop = true;
            this.rbCen8.CheckedChanged += new System.EventHandler(this.rbCen8_CheckedChanged);
            // 
            // label143
            // 
            resources.ApplyResources(this.label143, "label143");
            this.label143.Name = "label143";
            // 
            // label144
            // 
            resources.ApplyResources(this.label144, "label144");
            this.label144.Name = "label144";
            // 
            // lbLower8
            // 
            this.lbLower8.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lbLower8, "lbLower8");
            this.lbLower8.Name = "lbLower8";
            // 
            // lbUpper8
            // 
            this.lbUpper8.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lbUpper8, "lbUpper8");
            this.lbUpper8.Name = "lbUpper8";
            // 
            // gpRange8
            // 
            this.gpRange8.Controls.Add(this.lbTmax8);
            this.gpRange8.Controls.Add(this.lbTmin8);
            this.gpRange8.Controls.Add(this.label149);
            this.gpRange8.Controls.Add(this.label150);
            resources.ApplyResources(this.gpRange8, "gpRange8");
            this.gpRange8.Name = "gpRange8";
            this.gpRange8.TabStop = false;
            // 
            // lbTmax8
            // 
            resources.ApplyResources(this.lbTmax8, "lbTmax8");
            this.lbTmax8.Name = "lbTmax8";
            // 
            // lbTmin8
            // 
            resources.ApplyResources(this.lbTmin8, "lbTmin8");
            this.lbTmin8.Name = "lbTmin8";
            // 
            // label149
            // 
            resources.ApplyResources(this.label149, "label149");
            this.label149.Name = "label149";
            // 
            // label150
            // 
            resources.ApplyResources(this.label150, "label150");
            this.label150.Name = "label150";
            // 
            // rbGrp8
            // 
            resources.ApplyResources(this.rbGrp8, "rbGrp8");
            this.rbGrp8.Name = "rbGrp8";
            this.rbGrp8.TabStop = true;
            this.rbGrp8.CheckedChanged += new System.EventHandler(this.rbGrp8_CheckedChanged);
            // 
            // gpSet8
            // 
            this.gpSet8.Controls.Add(this.label151);
            this.gpSet8.Controls.Add(this.nudTref8);
            this.gpSet8.Controls.Add(this.nudT28);
            this.gpSet8.Controls.Add(this.nudT18);
            this.gpSet8.Controls.Add(this.cmbUnit8);
            this.gpSet8.Controls.Add(this.nudR28);
            this.gpSet8.Controls.Add(this.nudR18);
            this.gpSet8.Controls.Add(this.lbT28);
            this.gpSet8.Controls.Add(this.lbTref8);
            this.gpSet8.Controls.Add(this.lbT18);
            this.gpSet8.Controls.Add(this.lbR28);
            this.gpSet8.Controls.Add(this.lbR18);
            resources.ApplyResources(this.gpSet8, "gpSet8");
            this.gpSet8.Name = "gpSet8";
            this.gpSet8.TabStop = false;
            // 
            // label151
            // 
            resources.ApplyResources(this.label151, "label151");
            this.label151.Name = "label151";
            // 
            // nudTref8
            // 
            this.nudTref8.DecimalPlaces = 2;
            resources.ApplyResources(this.nudTref8, "nudTref8");
            this.nudTref8.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.nudTref8.Lower = null;
            this.nudTref8.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudTref8.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nudTref8.Name = "nudTref8";
            this.nudTref8.RangeDisp = this.lbInputRange;
            this.nudTref8.Upper = null;
            this.nudTref8.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudTref8.ValueText = "1.00";
            this.nudTref8.Leave += new System.EventHandler(this.nudTref8_Leave);
            this.nudTref8.OnChangeData += new ioexm.ChangeData(this.nudTref8_OnChangeData);
            // 
            // nudT28
            // 
            this.nudT28.DecimalPlaces = 2;
            resources.ApplyResources(this.nudT28, "nudT28");
            this.nudT28.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.nudT28.Lower = null;
            this.nudT28.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudT28.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nudT28.Name = "nudT28";
            this.nudT28.RangeDisp = this.lbInputRange;
            this.nudT28.Upper = null;
            this.nudT28.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudT28.ValueText = "1.00";
            this.nudT28.Leave += new System.EventHandler(this.nudT28_Leave);
            this.nudT28.OnChangeData += new ioexm.ChangeData(this.nudT28_OnChangeData);
            // 
            // nudT18
            // 
            this.nudT18.DecimalPlaces = 2;
            resources.ApplyResources(this.nudT18, "nudT18");
            this.nudT18.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.nudT18.Lower = null;
            this.nudT18.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudT18.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nudT18.Name = "nudT18";
            this.nudT18.RangeDisp = this.lbInputRange;
            this.nudT18.Upper = null;
            this.nudT18.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudT18.ValueText = "1.00";
            this.nudT18.Leave += new System.EventHandler(this.nudT18_Leave);
            this.nudT18.OnChangeData += new ioexm.ChangeData(this.nudT18_OnChangeData);
            // 
            // cmbUnit8
            // 
            this.cmbUnit8.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cmbUnit8, "cmbUnit8");
            this.cmbUnit8.Name = "cmbUnit8";
            this.cmbUnit8.SelectedIndexChanged += new System.EventHandler(this.cmbUnit8_SelectedIndexChanged);
            // 
            // nudR28
            // 
            this.nudR28.DecimalPlaces = 0;
            resources.ApplyResources(this.nudR28, "nudR28");
            this.nudR28.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudR28.Lower = null;
            this.nudR28.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudR28.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nudR28.Name = "nudR28";
            this.nudR28.RangeDisp = this.lbInputRange;
            this.nudR28.Upper = null;
            this.nudR28.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudR28.ValueText = "1";
            this.nudR28.Leave += new System.EventHandler(this.nudR28_Leave);
            this.nudR28.OnChangeData += new ioexm.ChangeData(this.nudR28_OnChangeData);
            // 
            // nudR18
            // 
            this.nudR18.DecimalPlaces = 0;
            resources.ApplyResources(this.nudR18, "nudR18");
            this.nudR18.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudR18.Lower = null;
            this.nudR18.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudR18.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nudR18.Name = "nudR18";
            this.nudR18.RangeDisp = this.lbInputRange;
            this.nudR18.Upper = null;
            this.nudR18.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudR18.ValueText = "1";
            this.nudR18.Leave += new System.EventHandler(this.nudR18_Leave);
            this.nudR18.OnChangeData += new ioexm.ChangeData(this.nudR18_OnChangeData);
            // 
            // lbT28
            // 
            resources.ApplyResources(this.lbT28, "lbT28");
            this.lbT28.Name = "lbT28";
            // 
            // lbTref8
            // 
            resources.ApplyResources(this.lbTref8, "lbTref8");
            this.lbTref8.Name = "lbTref8";
            // 
            // lbT18
            // 
            resources.ApplyResources(this.lbT18, "lbT18");
            this.lbT18.Name = "lbT18";
            // 
            // lbR28
            // 
            resources.ApplyResources(this.lbR28, "lbR28");
            this.lbR28.Name = "lbR28";
            // 
            // lbR18
            // 
            resources.ApplyResources(this.lbR18, "lbR18");
            this.lbR18.Name = "lbR18";
            // 
            // rbFmt8
            // 
            this.rbFmt8.Checked = true;
            resources.ApplyResources(this.rbFmt8, "rbFmt8");
            this.rbFmt8.Name = "rbFmt8";
            this.rbFmt8.TabStop = true;
            this.rbFmt8.CheckedChanged += new System.EventHandler(this.rbFmt8_CheckedChanged);
            // 
            // label157
            // 
            resources.ApplyResources(this.label157, "label157");
            this.label157.Name = "label157";
            // 
            // cmbRange8
            // 
            this.cmbRange8.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cmbRange8, "cmbRange8");
            this.cmbRange8.Name = "cmbRange8";
            this.cmbRange8.SelectedIndexChanged += new System.EventHandler(this.cmbRange8_SelectedIndexChanged);
            // 
            // pbGrp8
            // 
            resources.ApplyResources(this.pbGrp8, "pbGrp8");
            this.pbGrp8.Name = "pbGrp8";
            this.pbGrp8.TabStop = false;
            // 
            // lbRth8
            // 
            resources.ApplyResources(this.lbRth8, "lbRth8");
            this.lbRth8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbRth8.Name = "lbRth8";
            // 
            // pbPtc8
            // 
            this.pbPtc8.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.pbPtc8, "pbPtc8");
            this.pbPtc8.Name = "pbPtc8";
            this.pbPtc8.TabStop = false;
            // 
            // label67
            // 
            resources.ApplyResources(this.label67, "label67");
            this.label67.Name = "label67";
            // 
            // label68
            // 
            resources.ApplyResources(this.label68, "label68");
            this.label68.Name = "label68";
            // 
            // label69
            // 
            this.label69.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.label69, "label69");
            this.label69.Name = "label69";
            // 
            // label70
            // 
            this.label70.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.label70, "label70");
            this.label70.Name = "label70";
            // 
            // label71
            // 
            resources.ApplyResources(this.label71, "label71");
            this.label71.Name = "label71";
            // 
            // label72
            // 
            resources.ApplyResources(this.label72, "label72");
            this.label72.Name = "label72";
            // 
            // label73
            // 
            resources.ApplyResources(this.label73, "label73");
            this.label73.Name = "label73";
            // 
            // label74
            // 
            resources.ApplyResources(this.label74, "label74");
            this.label74.Name = "label74";
            // 
            // label75
            // 
            resources.ApplyResources(this.label75, "label75");
            this.label75.Name = "label75";
            // 
            // label76
            // 
            resources.ApplyResources(this.label76, "label76");
            this.label76.Name = "label76";
            // 
            // label77
            // 
            resources.ApplyResources(this.label77, "label77");
            this.label77.Name = "label77";
            // 
            // label78
            // 
            resources.ApplyResources(this.label78, "label78");
            this.label78.Name = "label78";
            // 
            // label79
            // 
            resources.ApplyResources(this.label79, "label79");
            this.label79.Name = "label79";
            // 
            // label80
            // 
            resources.ApplyResources(this.label80, "label80");
            this.label80.Name = "label80";
            // 
            // label81
            // 
            resources.ApplyResources(this.label81, "label81");
            this.label81.Name = "label81";
            // 
            // usAnalog3
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.lbInputRange);
            this.Controls.Add(this.tabCH);
            resources.ApplyResources(this, "$this");
            this.Name = "usAnalog3";
            this.Load += new System.EventHandler(this.usAnalog3_Load);
            this.tpCH1.ResumeLayout(false);
            this.gpCH1.ResumeLayout(false);
            this.gpCH1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbPtc1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbFmt1)).EndInit();
            this.gpDataRange1.ResumeLayout(false);
            this.gpRange1.ResumeLayout(false);
            this.gpSet1.ResumeLayout(false);
            this.gpSet1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbGrp1)).EndInit();
            this.tpCH2.ResumeLayout(false);
            this.gpCH2.ResumeLayout(false);
            this.gpCH2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbFmt2)).EndInit();
            this.gpDataRange2.ResumeLayout(false);
            this.gpRange2.ResumeLayout(false);
            this.gpSet2.ResumeLayout(false);
            this.gpSet2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbGrp2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbPtc2)).EndInit();
            this.tabCH.ResumeLayout(false);
            this.tpCH3.ResumeLayout(false);
            this.gpCH3.ResumeLayout(false);
            this.gpCH3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbFmt3)).EndInit();
            this.gpDataRange3.ResumeLayout(false);
            this.gpRange3.ResumeLayout(false);
            this.gpSet3.ResumeLayout(false);
            this.gpSet3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbGrp3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbPtc3)).EndInit();
            this.tpCH4.ResumeLayout(false);
            this.gpCH4.ResumeLayout(false);
            this.gpCH4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbFmt4)).EndInit();
            this.gpDataRange4.ResumeLayout(false);
            this.gpRange4.ResumeLayout(false);
            this.gpSet4.ResumeLayout(false);
            this.gpSet4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbGrp4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbPtc4)).EndInit();
            this.tpCH5.ResumeLayout(false);
            this.gpCH5.ResumeLayout(false);
            this.gpCH5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbFmt5)).EndInit();
            this.gpDataRange5.ResumeLayout(false);
            this.gpRange5.ResumeLayout(false);
            this.gpSet5.ResumeLayout(false);
            this.gpSet5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbGrp5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbPtc5)).EndInit();
            this.tpCH6.ResumeLayout(false);
            this.gpCH6.ResumeLayout(false);
            this.gpCH6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbFmt6)).EndInit();
            this.gpDataRange6.ResumeLayout(false);
            this.gpRange6.ResumeLayout(false);
            this.gpSet6.ResumeLayout(false);
            this.gpSet6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbGrp6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbPtc6)).EndInit();
            this.tpCH7.ResumeLayout(false);
            this.gpCH7.ResumeLayout(false);
            this.gpCH7.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbFmt7)).EndInit();
            this.gpDataRange7.ResumeLayout(false);
            this.gpRange7.ResumeLayout(false);
            this.gpSet7.ResumeLayout(false);
            this.gpSet7.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbGrp7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbPtc7)).EndInit();
            this.tpCH8.ResumeLayout(false);
            this.gpCH8.ResumeLayout(false);
            this.gpCH8.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbFmt8)).EndInit();
            this.gpDataRange8.ResumeLayout(false);
            this.gpRange8.ResumeLayout(false);
            this.gpSet8.ResumeLayout(false);
            this.gpSet8.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbGrp8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbPtc8)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
