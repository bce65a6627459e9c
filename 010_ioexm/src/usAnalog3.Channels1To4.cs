/*
 * Edits the thermistor settings of each channel on a module page and writes them back to the
 * project as soon as they change. Every channel control is found by its name stem plus the channel
 * number, so one set of bodies serves all channels. The constructor fills the combo lists,
 * usAnalog3_Load fills the values from m_unit, and each handler changes m_unit, refreshes the
 * shown values and calls UpdateData. UpdateData replaces m_unit with the module from the freshly
 * read tree, so m_unit must be read again after each save rather than kept. Temperatures are
 * stored as hundredths of a kelvin and shown in the channel's chosen unit.
 */
using System;
using System.Windows.Forms;
using BradeVel.IODriver.Library;

namespace ioexm
{
    public partial class usAnalog3 : UserControl
    {
        /// <summary>
        /// Page of the 8-channel thermistor module (ARI8HT). unitIdx is the module's index under
        /// the driver; m_unit is that module's data, written back by UpdateData.
        /// </summary>
        public usAnalog3(IodManager mgr, usSetup setup, int unitIdx)
        {
            // This runs first because Ctl looks the channel controls up by name, and they exist
            // only after the designer code has created them.
            InitializeComponent();

            m_mgr = mgr;
            m_idx = unitIdx;
            // This cast throws InvalidCastException if the node under unitIdx does not hold a
            // Module.
            m_unit = (Module)m_mgr.m_RootNode.Children[m_idx].Data;
            rm = m_mgr.m_rm;

            // Range: 0 = off (nRange 15), 1 = NTC (9), 2 = PTC (10). Unit: 0 = °C, 1 = °F, 2 = K.
            for (int ch = 1; ch <= Module.CH_MAX; ch++)
            {
                // The item order is what RangeChanged and usAnalog3_Load rely on: index 0 is off,
                // 1 is NTC and 2 is PTC.
                Ctl<ComboBox>("cmbRange", ch).Items.AddRange(new object[] { rm.GetString("SetupNon"), rm.GetString(IodManager.RANGE_Ntc), rm.GetString(IodManager.RANGE_Ptc) });
                // The unit index is stored directly in nUnit, so this order must match the 0, 1
                // and 2 cases of Any2Kelv, Kelv2Any and UpdateNtcValue.
                Ctl<ComboBox>("cmbUnit", ch).Items.AddRange(new object[] { rm.GetString(IodManager.CENTI_UNIT), rm.GetString(IodManager.FAHR_UNIT), rm.GetString(IodManager.KELV_UNIT) });
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Fills every channel page from m_unit. The handlers stay quiet until m_LoadEnd is set at
        /// the end.
        /// </summary>
        private void usAnalog3_Load(object sender, EventArgs e)
        {
            // Setting SelectedIndex and Checked below raises the change handlers, and with
            // m_LoadEnd false they return at once instead of writing m_unit and saving.
            m_LoadEnd = false;
            for (int ch = 1; ch <= Module.CH_MAX; ch++)
            {
                int i = ch - 1;
                // Any stored range other than 9 or 10 shows as off, including values the combo
                // cannot show.
                int range = (m_unit.nRange[i] == 9) ? 1 : (m_unit.nRange[i] == 10) ? 2 : 0;
                Ctl<ComboBox>("cmbRange", ch).SelectedIndex = range;
                // A unit outside 0 to 2 is shown as °C without being written back to the module.
                Ctl<ComboBox>("cmbUnit", ch).SelectedIndex = (m_unit.nUnit[i] >= 0 && m_unit.nUnit[i] <= 2) ? m_unit.nUnit[i] : 0;
                Ctl<RadioButton>("rbFmt", ch).Checked = (m_unit.nNtcType[i] == 0);
                Ctl<RadioButton>("rbGrp", ch).Checked = (m_unit.nNtcType[i] != 0);
                Ctl<RadioButton>("rbCen", ch).Checked = (m_unit.nDigital[i] != 3);
                Ctl<RadioButton>("rbFhr", ch).Checked = (m_unit.nDigital[i] == 3);
                // UpdateNtc also writes default data limits into nLower and nUpper of m_unit,
                // which reach the project only with the next UpdateData.
                if (range == 1)
                    UpdateNtc(ch);
                else if (range == 2)
                    UpdatePtcValue(ch, Ctl<NumericInput>("nudPtcRref", ch), Ctl<NumericInput>("nudPtcTref", ch));
                ShowChannel(ch, range == 1, range == 2);
            }
            m_LoadEnd = true;
        }

        /// <summary>
        /// Writes the module and its terminals (their Disable flags) back to the project and takes
        /// the fresh tree and module.
        /// </summary>
        public void UpdateData()
        {
            Driver drv = m_mgr.m_RootNode.Data as Driver;
            IOTreeNode node = m_mgr.m_RootNode.Children[m_idx];

            // The module is written before its terminals, so the Disable flags that RangeChanged
            // sets on the terminals go out in the same call.
            m_mgr.NeedToUpdateNode(drv.ID, m_unit.Level, node.ChainOfData, m_unit, false, false);
            foreach (IOTreeNode trm in node.Children)
                m_mgr.NeedToUpdateNode(drv.ID, trm.Data.Level, trm.ChainOfData, trm.Data, false, false);

            // The tree is read again after writing, and m_unit is taken from it, so any object
            // from the old tree is stale after this call.
            m_mgr.m_RootNode = m_mgr.NeedToGetIOTree(drv.ID);
            m_unit = (Module)m_mgr.m_RootNode.Children[m_idx].Data;
        }

        /// <summary>
        /// Drops what is typed but not committed: the pages are filled again from the module.
        /// </summary>
        public void CancelEditing()
        {
            usAnalog3_Load(this, EventArgs.Empty);
        }

        /// <summary>control of a channel page by its name stem and channel number (1 to 8)</summary>
        private T Ctl<T>(string stem, int ch) where T : Control
        {
            // The search covers nested containers; with no match, indexing [0] throws, and a
            // control of another type throws on the cast. For example, stem "cmbRange" and ch 3
            // find the control named "cmbRange3".
            return (T)this.Controls.Find(stem + ch.ToString(), true)[0];
        }

        /// <summary>
        /// Shows the thermistor values of a channel in its unit: resistances, reference or two-point
        /// temperatures, the measurable range and the data range (nLower/nUpper, tenths of the
        /// data unit, °F when nDigital is 3, else °C).
        /// </summary>
        private void UpdateNtcValue(int ch, Label lbTmin, Label lbTmax, Label lbR1, NumericInput nudR1, Label lbR2, NumericInput nudR2, Label lbTref, NumericInput nudTref, Label lbT1, NumericInput nudT1, Label lbT2, NumericInput nudT2, Label lbLower, Label lbUpper)
        {
            int i = ch - 1;
            int unit = m_unit.nUnit[i];
            // The measurable range follows nUnit: 1 is °F, 2 is kelvin and anything else is °C.
            int tmin = (unit == 1) ? IodManager.DEF_ARI8HT_T_FHR_MIN : (unit == 2) ? IodManager.DEF_ARI8HT_T_KLV_MIN : IodManager.DEF_ARI8HT_T_CEN_MIN;
            int tmax = (unit == 1) ? IodManager.DEF_ARI8HT_T_FHR_MAX : (unit == 2) ? IodManager.DEF_ARI8HT_T_KLV_MAX : IodManager.DEF_ARI8HT_T_CEN_MAX;
            string sUnit = rm.GetString((unit == 1) ? IodManager.FAHR_UNIT : (unit == 2) ? IodManager.KELV_UNIT : IodManager.CENTI_UNIT);

            lbTmin.Text = tmin.ToString() + " " + sUnit;
            lbTmax.Text = tmax.ToString() + " " + sUnit;

            nudR1.Minimum = IodManager.DEF_ARI8HT_R1_MIN;
            nudR1.Maximum = IodManager.DEF_ARI8HT_R1_MAX;
            nudR1.ValueText = m_unit.nR1[i].ToString();
            // nNtcType 0 is the B-constant formula and any other value the two-point form; only
            // the second input box changes meaning.
            if (m_unit.nNtcType[i] == 0)
            {
                // B-constant formula: the second box holds B
                lbR2.Text = "B";
                nudR2.Minimum = IodManager.DEF_ARI8HT_B_MIN;
                nudR2.Maximum = IodManager.DEF_ARI8HT_B_MAX;
                nudR2.ValueText = m_unit.nB[i].ToString();
            }
            else
            {
                lbR2.Text = "R2 [\u03a9]";
                nudR2.Minimum = IodManager.DEF_ARI8HT_R2_MIN;
                nudR2.Maximum = IodManager.DEF_ARI8HT_R2_MAX;
                nudR2.ValueText = m_unit.nR2[i].ToString();
            }
            // The bounds are set before the values so that the temperature boxes accept values in
            // the newly chosen unit.
            foreach (NumericInput nud in new NumericInput[] { nudTref, nudT1, nudT2 })
            {
                nud.Minimum = tmin;
                nud.Maximum = tmax;
            }
            // Both the reference box and the first point box show nT1, so in either NTC form the
            // first temperature lives in nT1.
            nudTref.ValueText = Kelv2Any(m_unit.nT1[i], unit);
            nudT1.ValueText = Kelv2Any(m_unit.nT1[i], unit);
            nudT2.ValueText = Kelv2Any(m_unit.nT2[i], unit);

            // The data range depends on nDigital, not on nUnit: only 3 selects the °F limits,
            // every other value the °C limits. Both are scaled by 10 to give tenths.
            if (m_unit.nDigital[i] == 3)
            {
                m_unit.nLower[i] = IodManager.DEF_ARI8HT_T_FHR_MIN * 10;
                m_unit.nUpper[i] = IodManager.DEF_ARI8HT_T_FHR_MAX * 10;
            }
            else
            {
                m_unit.nLower[i] = IodManager.DEF_ARI8HT_T_CEN_MIN * 10;
                m_unit.nUpper[i] = IodManager.DEF_ARI8HT_T_CEN_MAX * 10;
            }
            lbLower.Text = m_unit.nLower[i].ToString();
            lbUpper.Text = m_unit.nUpper[i].ToString();
        }

        /// <summary>
        /// Shows or hides the thermistor controls; ntcType 0 shows the reference temperature (B
        /// formula), 1 the two calibration points.
        /// </summary>
        private void SetNtcVisible(bool visible, int ntcType, RadioButton rbFmt, RadioButton rbGrp, PictureBox pbFmt, PictureBox pbGrp, Label lbRth, GroupBox gpRange, Label lbTref, NumericInput nudTref, Label lbT1, NumericInput nudT1, Label lbT2, NumericInput nudT2, GroupBox gpSet, GroupBox gpDataRange)
        {
            foreach (Control c in new Control[] { rbFmt, rbGrp, lbRth, gpRange, gpSet, gpDataRange })
                c.Visible = visible;
            // Hiding the whole channel (visible false) hides both forms whatever ntcType holds.
            pbFmt.Visible = visible && ntcType == 0;
            lbTref.Visible = nudTref.Visible = visible && ntcType == 0;
            pbGrp.Visible = visible && ntcType != 0;
            lbT1.Visible = nudT1.Visible = lbT2.Visible = nudT2.Visible = visible && ntcType != 0;
        }

        private void SetPtcVisible(bool visible, PictureBox pbPtc, NumericInput nudPtcRref, NumericInput nudPtcTref, Label lbPtcAct, Label lbPtcReact, Label lbPtcAdr)
        {
            foreach (Control c in new Control[] { pbPtc, nudPtcRref, nudPtcTref, lbPtcAct, lbPtcReact, lbPtcAdr })
                c.Visible = visible;
        }

        /// <summary>PTC values are raw integers: trip resistance in nR1, reset resistance in nT1.</summary>
        private void UpdatePtcValue(int ch, NumericInput nudPtcRref, NumericInput nudPtcTref)
        {
            nudPtcRref.ValueText = m_unit.nR1[ch - 1].ToString();
            nudPtcTref.ValueText = m_unit.nT1[ch - 1].ToString();
        }

        /// <summary>Hundredths in °C (unit 0), °F (1) or K (2) to hundredths of a kelvin: 2500 °C gives 29815.</summary>
        private int Any2Kelv(int value100, int unit)
        {
            switch (unit)
            {
                // Integer arithmetic truncates toward zero. For example, 7700 (77.00 °F) gives
                // 4500 * 5 / 9 = 2500, plus 27315 gives 29815, while 3300 °F hundredths gives
                // 27315 + 55 = 27370.
                case 1: return (value100 - 3200) * 5 / 9 + 27315;
                case 2: return value100;
                default: return value100 + 27315;
            }
        }

        /// <summary>Hundredths of a kelvin to the text of the temperature in the unit, 2 decimals.</summary>
        private static string Kelv2Any(int kelv100, int unit)
        {
            // For example, 29815 in unit 1 gives 298.15 K, then 25 °C, then 77 °F. The invariant
            // culture keeps the decimal point independent of the user's locale.
            decimal k = kelv100 / 100m;
            decimal v = (unit == 1) ? (k - 273.15m) * 9 / 5 + 32 : (unit == 2) ? k : k - 273.15m;
            return Math.Round(v, 2).ToString(System.Globalization.CultureInfo.InvariantCulture);
        }

        private void UpdateNtc(int ch)
        {
            UpdateNtcValue(ch, Ctl<Label>("lbTmin", ch), Ctl<Label>("lbTmax", ch), Ctl<Label>("lbR1", ch), Ctl<NumericInput>("nudR1", ch), Ctl<Label>("lbR2", ch), Ctl<NumericInput>("nudR2", ch),
                Ctl<Label>("lbTref", ch), Ctl<NumericInput>("nudTref", ch), Ctl<Label>("lbT1", ch), Ctl<NumericInput>("nudT1", ch), Ctl<Label>("lbT2", ch), Ctl<NumericInput>("nudT2", ch), Ctl<Label>("lbLower", ch), Ctl<Label>("lbUpper", ch));
        }

        private void ShowChannel(int ch, bool ntc, bool ptc)
        {
            // Callers pass at most one of ntc and ptc as true; passing both false hides every
            // thermistor control of the channel.
            SetNtcVisible(ntc, m_unit.nNtcType[ch - 1], Ctl<RadioButton>("rbFmt", ch), Ctl<RadioButton>("rbGrp", ch), Ctl<PictureBox>("pbFmt", ch), Ctl<PictureBox>("pbGrp", ch), Ctl<Label>("lbRth", ch), Ctl<GroupBox>("gpRange", ch),
                Ctl<Label>("lbTref", ch), Ctl<NumericInput>("nudTref", ch), Ctl<Label>("lbT1", ch), Ctl<NumericInput>("nudT1", ch), Ctl<Label>("lbT2", ch), Ctl<NumericInput>("nudT2", ch), Ctl<GroupBox>("gpSet", ch), Ctl<GroupBox>("gpDataRange", ch));
            SetPtcVisible(ptc, Ctl<PictureBox>("pbPtc", ch), Ctl<NumericInput>("nudPtcRref", ch), Ctl<NumericInput>("nudPtcTref", ch), Ctl<Label>("lbPtcAct", ch), Ctl<Label>("lbPtcReact", ch), Ctl<Label>("lbPtcAdr", ch));
        }

        /// <summary>
        /// Channels 1 to 4 share these bodies, which follow the handlers of channels 5 to 8 in
        /// usAnalog3.Channels5To7.cs and usAnalog3.Channel8.cs line for line (ch is 1-based, the
        /// arrays take ch-1).
        /// </summary>
        private void RangeChanged(int ch, object sender, EventArgs e)
        {
            if(!m_LoadEnd)
                return;

            int i = ch - 1;
            // The terminal is taken from the current tree, by position i under the module node,
            // before UpdateData, which writes that same node and then rereads the tree.
            Terminal trm = m_mgr.m_RootNode.Children[m_idx].Children[i].Data as Terminal;
            switch(Ctl<ComboBox>("cmbRange", ch).SelectedIndex)
            {
                case 0:
                    // An off channel is also a disabled terminal; choosing NTC or PTC enables it
                    // again.
                    m_unit.nRange[i]=Module.RANGE_OFF;
                    trm.Disable=1;
                    ShowChannel(ch, false, false);
                    break;
                case 1:
                    m_unit.nRange[i]=9;
                    trm.Disable=0;
                    RadioButton rbFmt = Ctl<RadioButton>("rbFmt", ch);
                    // If rbFmt is already checked, setting Checked raises no event, so FmtChanged
                    // is called directly. Otherwise setting Checked raises CheckedChanged, and the
                    // rbFmt handlers pass that to FmtChanged, which loads the B-formula defaults.
                    if(rbFmt.Checked)
                        FmtChanged(ch);
                    else
                        rbFmt.Checked=true;
                    break;
                case 2:
                    m_unit.nRange[i]=10;
                    trm.Disable=0;
                    // PTC reuses the thermistor fields: nR1 and nT1 take the PTC defaults, the
                    // other values are cleared, and the limits are fixed at 1 and 4.
                    m_unit.nNtcType[i]=0;
                    m_unit.nR1[i]=IodManager.DEF_ARI8HT_Rref_P;
                    m_unit.nR2[i]=0;
                    m_unit.nT1[i]=IodManager.DEF_ARI8HT_Tref_P;
                    m_unit.nT2[i]=0;
                    m_unit.nB[i]=0;
                    m_unit.nLower[i]=1;
                    m_unit.nUpper[i]=4;
                    UpdatePtcValue(ch, Ctl<NumericInput>("nudPtcRref", ch), Ctl<NumericInput>("nudPtcTref", ch));
                    ShowChannel(ch, false, true);
                    break;
            }
            UpdateData();
        }

        private void FmtChanged(int ch)
        {
            // Checking one radio button unchecks the other, and both raise CheckedChanged. The
            // Checked test lets only the newly checked button write.
            if(!m_LoadEnd || !Ctl<RadioButton>("rbFmt", ch).Checked)
                return;

            int i = ch - 1;
            m_unit.nNtcType[i]=0;
            m_unit.nR1[i]=IodManager.DEF_ARI8HT_R1;
            m_unit.nR2[i]=IodManager.DEF_ARI8HT_R2;
            m_unit.nB[i]=IodManager.DEF_ARI8HT_B;
            m_unit.nT1[i]=IodManager.DEF_ARI8HT_T1;
            m_unit.nT2[i]=IodManager.DEF_ARI8HT_T2;
            // Any change of form resets the channel to °C, because the default temperatures are
            // loaded fresh.
            m_unit.nUnit[i]=0;

            UpdateNtc(ch);
            ShowChannel(ch, true, false);
            // These two settings can raise UnitChanged and DigitalChanged, each of which saves on
            // its own. rbCen sets nDigital to 2, so the data range returns to °C tenths.
            Ctl<ComboBox>("cmbUnit", ch).SelectedIndex=0;
            Ctl<RadioButton>("rbCen", ch).Checked = true;
            UpdateData();
        }

        private void GrpChanged(int ch)
        {
            if(!m_LoadEnd || !Ctl<RadioButton>("rbGrp", ch).Checked)
                return;

            int i = ch - 1;
            // Unlike FmtChanged, this leaves nDigital and rbCen as they are, so the data range
            // keeps its earlier unit.
            m_unit.nNtcType[i]=1;
            m_unit.nR1[i]=IodManager.DEF_ARI8HT_R1_G;
            m_unit.nR2[i]=IodManager.DEF_ARI8HT_R2_G;
            m_unit.nT1[i]=IodManager.DEF_ARI8HT_T1_G;
            m_unit.nT2[i]=IodManager.DEF_ARI8HT_T2_G;
            m_unit.nB[i]=0;
            m_unit.nUnit[i]=0;

            Ctl<ComboBox>("cmbUnit", ch).SelectedIndex=0;
            ShowChannel(ch, true, false);
            UpdateNtc(ch);
            UpdateData();
        }

        private bool R1Changed(int ch)
        {
            if(!m_LoadEnd)
                return false;

            NumericInput nud = Ctl<NumericInput>("nudR1", ch);
            // The stored integer is compared with the box's value, and the value is truncated to
            // an integer when stored. The return value tells the caller whether the module changed
            // and was saved.
            if(m_unit.nR1[ch-1]!=nud.Value)
            {
                m_unit.nR1[ch-1]=(int)nud.Value;
                UpdateNtc(ch);
                UpdateData();
                return true;
            }
            return false;
        }

        private bool R2Changed(int ch)
        {
            if(!m_LoadEnd)
                return false;

            int i = ch - 1;
            NumericInput nud = Ctl<NumericInput>("nudR2", ch);
            if(m_unit.nR2[i]!=nud.Value)
            {
                // With the B formula the second box edits nB; in the two-point form it edits nR2.
                if(m_unit.nNtcType[i]==0)
                    m_unit.nB[i]=(int)nud.Value;
                else
                    m_unit.nR2[i]=(int)nud.Value;

                UpdateNtc(ch);
                UpdateData();
                return true;
            }
            return false;
        }

        private bool TrefChanged(int ch)
        {
            if(!m_LoadEnd)
                return false;

            int i = ch - 1;
            // The box value in the channel's unit becomes hundredths, then hundredths of a kelvin;
            // for example, 25.00 in °C becomes 2500 and then 29815. Digits beyond hundredths are
            // dropped by the cast.
            int nTref = Any2Kelv((int)(Ctl<NumericInput>("nudTref", ch).Value*100), m_unit.nUnit[i]);
            if(m_unit.nT1[i]!= nTref)
            {
                m_unit.nT1[i]= nTref;
                UpdateNtc(ch);
                UpdateData();
                return true;
            }
            return false;
        }

        private bool TChanged(int ch, int no)
        {
            if(!m_LoadEnd)
                return false;

            int i = ch - 1;
            // The stem becomes "nudT1" or "nudT2", and Ctl appends the channel, so point 1 of
            // channel 3 is "nudT13". This method writes and saves without comparing, and always
            // returns true.
            int a=Any2Kelv((int)(Ctl<NumericInput>("nudT" + no, ch).Value*100), m_unit.nUnit[i]);
            if(no == 1)
                m_unit.nT1[i]=a;
            else
                m_unit.nT2[i]=a;
            UpdateNtc(ch);
            UpdateData();
            return true;
        }

        private void UnitChanged(int ch)
        {
            if(!m_LoadEnd)
                return;

            int sel = Ctl<ComboBox>("cmbUnit", ch).SelectedIndex;
            // SelectedIndex is -1 when nothing is selected; nUnit then keeps its old value, but
            // the page is still refreshed and saved.
            if(sel >= 0 && sel <= 2)
                m_unit.nUnit[ch-1]=sel;
            // Only the display changes with the unit: the stored temperatures stay in hundredths
            // of a kelvin, and UpdateNtc shows them and their bounds in the new unit.
            UpdateNtc(ch);
            UpdateData();
        }

        private void DigitalChanged(int ch, string stem, int digital)
        {
            if(!m_LoadEnd || !Ctl<RadioButton>(stem, ch).Checked)
                return;

            // The digital code is 2 from rbCen and 3 from rbFhr. UpdateNtc then rewrites nLower
            // and nUpper to the matching default data range.
            m_unit.nDigital[ch-1]=digital;
            UpdateNtc(ch);
            UpdateData();
        }

        private bool PtcChanged(int ch, int[] ary, string stem)
        {
            if(!m_LoadEnd)
                return false;

            // ary is the module's own array, read from m_unit when the handler runs, so writing it
            // changes m_unit directly before UpdateData saves it.
            NumericInput nud = Ctl<NumericInput>(stem, ch);
            if(ary[ch-1]!=nud.Value)
            {
                ary[ch-1]=(int)nud.Value;
                UpdateData();
                return true;
            }
            return false;
        }

        // channel 1
        private void cmbRange1_SelectedIndexChanged(object sender, EventArgs e) { RangeChanged(1, sender, e); }
        /// <summary>
        /// Each channel's handlers pass their channel number to the shared bodies. The OnChangeData
        /// handlers return whether the module was changed and saved.
        /// </summary>
        private void rbFmt1_CheckedChanged(object sender, EventArgs e) { FmtChanged(1); }
        private void rbGrp1_CheckedChanged(object sender, EventArgs e) { GrpChanged(1); }
        private void cmbUnit1_SelectedIndexChanged(object sender, EventArgs e) { UnitChanged(1); }
        /// <summary>
        /// The codes 2 and 3 passed here are the nDigital values that UpdateNtcValue reads as °C
        /// and °F.
        /// </summary>
        private void rbCen1_CheckedChanged(object sender, EventArgs e) { DigitalChanged(1, "rbCen", 2); }
        private void rbFhr1_CheckedChanged(object sender, EventArgs e) { DigitalChanged(1, "rbFhr", 3); }
        private void nudR11_Leave(object sender, EventArgs e) { }
        private bool nudR11_OnChangeData() { return R1Changed(1); }
        private void nudR21_Leave(object sender, EventArgs e) { }
        private bool nudR21_OnChangeData() { return R2Changed(1); }
        private void nudTref1_Leave(object sender, EventArgs e) { }
        private bool nudTref1_OnChangeData() { return TrefChanged(1); }
        private void nudT11_Leave(object sender, EventArgs e) { }
        private bool nudT11_OnChangeData() { return TChanged(1, 1); }
        private void nudT21_Leave(object sender, EventArgs e) { }
        private bool nudT21_OnChangeData() { return TChanged(1, 2); }
        private void nudPtcRref1_Leave(object sender, EventArgs e) { }
        private bool nudPtcRref1_OnChangeData() { return PtcChanged(1, m_unit.nR1, "nudPtcRref"); }
        private void nudPtcTref1_Leave(object sender, EventArgs e) { }
        private bool nudPtcTref1_OnChangeData() { return PtcChanged(1, m_unit.nT1, "nudPtcTref"); }
        // channel 2
        private void cmbRange2_SelectedIndexChanged(object sender, EventArgs e) { RangeChanged(2, sender, e); }
        private void rbFmt2_CheckedChanged(object sender, EventArgs e) { FmtChanged(2); }
        private void rbGrp2_CheckedChanged(object sender, EventArgs e) { GrpChanged(2); }
        private void cmbUnit2_SelectedIndexChanged(object sender, EventArgs e) { UnitChanged(2); }
        private void rbCen2_CheckedChanged(object sender, EventArgs e) { DigitalChanged(2, "rbCen", 2); }
        private void rbFhr2_CheckedChanged(object sender, EventArgs e) { DigitalChanged(2, "rbFhr", 3); }
        private void nudR12_Leave(object sender, EventArgs e) { }
        private bool nudR12_OnChangeData() { return R1Changed(2); }
        private void nudR22_Leave(object sender, EventArgs e) { }
        private bool nudR22_OnChangeData() { return R2Changed(2); }
        private void nudTref2_Leave(object sender, EventArgs e) { }
        private bool nudTref2_OnChangeData() { return TrefChanged(2); }
        private void nudT12_Leave(object sender, EventArgs e) { }
        private bool nudT12_OnChangeData() { return TChanged(2, 1); }
        private void nudT22_Leave(object sender, EventArgs e) { }
        private bool nudT22_OnChangeData() { return TChanged(2, 2); }
        private void nudPtcRref2_Leave(object sender, EventArgs e) { }
        private bool nudPtcRref2_OnChangeData() { return PtcChanged(2, m_unit.nR1, "nudPtcRref"); }
        private void nudPtcTref2_Leave(object sender, EventArgs e) { }
        private bool nudPtcTref2_OnChangeData() { return PtcChanged(2, m_unit.nT1, "nudPtcTref"); }
        // channel 3
        private void cmbRange3_SelectedIndexChanged(object sender, EventArgs e) { RangeChanged(3, sender, e); }
        private void rbFmt3_CheckedChanged(object sender, EventArgs e) { FmtChanged(3); }
        private void rbGrp3_CheckedChanged(object sender, EventArgs e) { GrpChanged(3); }
        private void cmbUnit3_SelectedIndexChanged(object sender, EventArgs e) { UnitChanged(3); }
        private void rbCen3_CheckedChanged(object sender, EventArgs e) { DigitalChanged(3, "rbCen", 2); }
        private void rbFhr3_CheckedChanged(object sender, EventArgs e) { DigitalChanged(3, "rbFhr", 3); }
        private void nudR13_Leave(object sender, EventArgs e) { }
        private bool nudR13_OnChangeData() { return R1Changed(3); }
        private void nudR23_Leave(object sender, EventArgs e) { }
        private bool nudR23_OnChangeData() { return R2Changed(3); }
        private void nudTref3_Leave(object sender, EventArgs e) { }
        private bool nudTref3_OnChangeData() { return TrefChanged(3); }
        private void nudT13_Leave(object sender, EventArgs e) { }
        private bool nudT13_OnChangeData() { return TChanged(3, 1); }
        private void nudT23_Leave(object sender, EventArgs e) { }
        private bool nudT23_OnChangeData() { return TChanged(3, 2); }
        private void nudPtcRref3_Leave(object sender, EventArgs e) { }
        private bool nudPtcRref3_OnChangeData() { return PtcChanged(3, m_unit.nR1, "nudPtcRref"); }
        private void nudPtcTref3_Leave(object sender, EventArgs e) { }
        private bool nudPtcTref3_OnChangeData() { return PtcChanged(3, m_unit.nT1, "nudPtcTref"); }
        // channel 4
        private void cmbRange4_SelectedIndexChanged(object sender, EventArgs e) { RangeChanged(4, sender, e); }
        private void rbFmt4_CheckedChanged(object sender, EventArgs e) { FmtChanged(4); }
        private void rbGrp4_CheckedChanged(object sender, EventArgs e) { GrpChanged(4); }
        private void cmbUnit4_SelectedIndexChanged(object sender, EventArgs e) { UnitChanged(4); }
        private void rbCen4_CheckedChanged(object sender, EventArgs e) { DigitalChanged(4, "rbCen", 2); }
        private void rbFhr4_CheckedChanged(object sender, EventArgs e) { DigitalChanged(4, "rbFhr", 3); }
        private void nudR14_Leave(object sender, EventArgs e) { }
        private bool nudR14_OnChangeData() { return R1Changed(4); }
        private void nudR24_Leave(object sender, EventArgs e) { }
        private bool nudR24_OnChangeData() { return R2Changed(4); }
        private void nudTref4_Leave(object sender, EventArgs e) { }
        private bool nudTref4_OnChangeData() { return TrefChanged(4); }
        private void nudT14_Leave(object sender, EventArgs e) { }
        private bool nudT14_OnChangeData() { return TChanged(4, 1); }
        private void nudT24_Leave(object sender, EventArgs e) { }
        private bool nudT24_OnChangeData() { return TChanged(4, 2); }
        private void nudPtcRref4_Leave(object sender, EventArgs e) { }
        private bool nudPtcRref4_OnChangeData() { return PtcChanged(4, m_unit.nR1, "nudPtcRref"); }
        private void nudPtcTref4_Leave(object sender, EventArgs e) { }
    }
}
