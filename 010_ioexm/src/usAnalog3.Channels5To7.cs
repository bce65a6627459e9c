/*
 * Handles the editor events for analog channels 5 to 7, plus one channel-4 field, of the usAnalog3
 * control. Each control's value is copied into the per-channel arrays of m_unit at index channel
 * minus one. Each range combo box picks one of three states: off, which flags the channel's
 * Terminal node as disabled and hides both panels; Ntc (range code 9), which goes through the Fmt
 * radio handler to load a preset; or Ptc (range code 10), which loads Ptc defaults. Ntc editors
 * pass the 1-based channel number and that channel's controls to UpdateNtcValue, and every handler
 * that writes to m_unit then calls UpdateData. Every non-empty handler returns early until
 * m_LoadEnd is true, so control changes made before then leave m_unit untouched.
 */
using System;
using System.Windows.Forms;
using BradeVel.IODriver.Library;

namespace ioexm
{
    public partial class usAnalog3 : UserControl
    {
        /// <summary>
        /// Stores the Ptc reference temperature of channel 4 (array index 3) as a plain integer,
        /// with no x100 scaling and no Any2Kelv step, unlike the Ntc Tref editors. It returns true
        /// only when it wrote a new value. The comparison with nT1[3] is done in decimal, and the
        /// write then truncates through the int cast.
        /// </summary>
        private bool nudPtcTref4_OnChangeData()
        {
            // Before loading has finished, nothing is written and the method reports no change.
            if(!m_LoadEnd)
                return false;

            if(m_unit.nT1[3]!=nudPtcTref4.Value)
            {
                m_unit.nT1[3]=(int)nudPtcTref4.Value;
                UpdateData();
                return true;
            }
            return false;
        }


        /// <summary>
        /// Applies the range chosen for channel 5 (array index 4): index 0 is off, 1 is Ntc and 2
        /// is Ptc. Any other index, such as -1 when nothing is selected, matches no case, and only
        /// the final UpdateData runs.
        /// </summary>
        private void cmbRange5_SelectedIndexChanged(object sender, EventArgs e)
        {
            if(!m_LoadEnd)
                return;

            switch(cmbRange5.SelectedIndex)
            {
                case 0:
                    // Off state: the matching Terminal in the manager tree,
                    // Children[m_idx].Children[4], gets Disable=1. This needs that node's Data to
                    // be a Terminal, because the 'as' cast yields null otherwise and the
                    // assignment would throw.
                    m_unit.nRange[4]=Module.RANGE_OFF;
                    (m_mgr.m_RootNode.Children[m_idx].Children[4].Data as Terminal).Disable=1;

                    // Hides both the Ntc and the Ptc control groups. m_unit keeps the channel's
                    // previous Ntc or Ptc values; only the range code changes.
                    SetNtcVisible(false,m_unit.nNtcType[4],rbFmt5,rbGrp5,pbFmt5,pbGrp5,lbRth5,gpRange5,lbTref5,nudTref5,lbT15,nudT15,lbT25,nudT25,gpSet5,gpDataRange5);
                    SetPtcVisible(false,pbPtc5,nudPtcRref5,nudPtcTref5,lbPtcAct5,lbPtcReact5,lbPtcAdr5);
                    break;
                case 1:
                    // Ntc state: the terminal is re-enabled and the Fmt preset is applied through
                    // rbFmt5_CheckedChanged.
                    m_unit.nRange[4]=9;
                    (m_mgr.m_RootNode.Children[m_idx].Children[4].Data as Terminal).Disable=0;
                    // In WinForms, setting Checked to the value it already has raises no
                    // CheckedChanged event. So when rbFmt5 is already checked, the handler is
                    // called directly; otherwise setting Checked=true raises it. In both paths the
                    // Fmt defaults overwrite the channel, and UpdateData runs again after the
                    // switch.
                    if(rbFmt5.Checked)
                        rbFmt5_CheckedChanged(sender,e);
                    else
                        rbFmt5.Checked=true;
                    break;
                case 2:
                    // Ptc state: nNtcType, nR2, nT2 and nB are zeroed, and nR1 and nT1 take the
                    // Ptc reference defaults. Any Ntc values held in these shared slots are
                    // overwritten. nLower becomes 1 and nUpper becomes 4.
                    m_unit.nRange[4]=10;
                    (m_mgr.m_RootNode.Children[m_idx].Children[4].Data as Terminal).Disable=0;
                    m_unit.nNtcType[4]=0;
                    m_unit.nR1[4]=IodManager.DEF_ARI8HT_Rref_P;
                    m_unit.nR2[4]=0;
                    m_unit.nT1[4]=IodManager.DEF_ARI8HT_Tref_P;
                    m_unit.nT2[4]=0;
                    m_unit.nB[4]=0;
                    m_unit.nLower[4]=1;
                    m_unit.nUpper[4]=4;
                    // Called with the 1-based channel number 5 and the two Ptc spin boxes, after
                    // the defaults have been written to m_unit.
                    UpdatePtcValue(5,nudPtcRref5,nudPtcTref5);

                    SetNtcVisible(false,m_unit.nNtcType[4],rbFmt5,rbGrp5,pbFmt5,pbGrp5,lbRth5,gpRange5,lbTref5,nudTref5,lbT15,nudT15,lbT25,nudT25,gpSet5,gpDataRange5);
                    SetPtcVisible(true,pbPtc5,nudPtcRref5,nudPtcTref5,lbPtcAct5,lbPtcReact5,lbPtcAdr5);
                    break;
            }

            // Runs for every case, including an unmatched index.
            UpdateData();
        }

        /// <summary>
        /// Loads the Fmt Ntc preset into channel 5 when rbFmt5 becomes checked. The event raised by
        /// the button being unchecked fails the Checked test and does nothing. nNtcType 0 is the
        /// type for which nudR25 edits nB instead of nR2.
        /// </summary>
        private void rbFmt5_CheckedChanged(object sender, EventArgs e)
        {
            if(!m_LoadEnd)
                return;

            if(rbFmt5.Checked)
            {
                m_unit.nNtcType[4]=0;
                m_unit.nR1[4]=IodManager.DEF_ARI8HT_R1;
                m_unit.nR2[4]=IodManager.DEF_ARI8HT_R2;
                m_unit.nB[4]=IodManager.DEF_ARI8HT_B;
                m_unit.nT1[4]=IodManager.DEF_ARI8HT_T1;
                m_unit.nT2[4]=IodManager.DEF_ARI8HT_T2;
                // nUnit[4] is reset to 0 before cmbUnit5 is moved to index 0 below. If that move
                // raises cmbUnit5_SelectedIndexChanged, the handler writes the same 0.
                m_unit.nUnit[4]=0;

                UpdateNtcValue(5, lbTmin5, lbTmax5, lbR15, nudR15, lbR25, nudR25, lbTref5, nudTref5, lbT15, nudT15, lbT25, nudT25, lbLower5, lbUpper5);
                SetNtcVisible(true,m_unit.nNtcType[4],rbFmt5,rbGrp5,pbFmt5,pbGrp5,lbRth5,gpRange5,lbTref5,nudTref5,lbT15,nudT15,lbT25,nudT25,gpSet5,gpDataRange5);
                SetPtcVisible(false,pbPtc5,nudPtcRref5,nudPtcTref5,lbPtcAct5,lbPtcReact5,lbPtcAdr5);
                // These two assignments raise cmbUnit5_SelectedIndexChanged and
                // rbCen5_CheckedChanged only if they actually change the selection. Those handlers
                // set nUnit[4]=0 and nDigital[4]=2, then refresh and call UpdateData again. If
                // rbCen5 was already checked, nDigital[4] keeps its previous value.
                cmbUnit5.SelectedIndex=0;
                rbCen5.Checked = true;
                UpdateData();
            }
        }

        /// <summary>
        /// Loads the Grp preset for channel 5: nNtcType 1, the _G defaults, and nB zeroed. Unlike
        /// the Fmt handler, it leaves rbCen5 and nDigital[4] alone. It also moves cmbUnit5 before
        /// refreshing visibility and values rather than after.
        /// </summary>
        private void rbGrp5_CheckedChanged(object sender, EventArgs e)
        {
            if(!m_LoadEnd)
                return;

            if(rbGrp5.Checked)
            {
                m_unit.nNtcType[4]=1;
                m_unit.nR1[4]=IodManager.DEF_ARI8HT_R1_G;
                m_unit.nR2[4]=IodManager.DEF_ARI8HT_R2_G;
                m_unit.nT1[4]=IodManager.DEF_ARI8HT_T1_G;
                m_unit.nT2[4]=IodManager.DEF_ARI8HT_T2_G;
                m_unit.nB[4]=0;
                m_unit.nUnit[4]=0;

                // Any cmbUnit5 handler raised here runs before the UpdateNtcValue call below, with
                // nUnit[4] already 0.
                cmbUnit5.SelectedIndex=0;

                SetNtcVisible(true,m_unit.nNtcType[4],rbFmt5,rbGrp5,pbFmt5,pbGrp5,lbRth5,gpRange5,lbTref5,nudTref5,lbT15,nudT15,lbT25,nudT25,gpSet5,gpDataRange5);
                SetPtcVisible(false,pbPtc5,nudPtcRref5,nudPtcTref5,lbPtcAct5,lbPtcReact5,lbPtcAdr5);
                UpdateNtcValue(5, lbTmin5, lbTmax5, lbR15, nudR15, lbR25, nudR25, lbTref5, nudTref5, lbT15, nudT15, lbT25, nudT25, lbLower5, lbUpper5);
                UpdateData();
            }
        }

        private void nudR15_Leave(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Copies the first resistance field into nR1[4] and refreshes the derived Ntc labels. When
        /// the value equals the stored one, it returns false with no side effects.
        /// </summary>
        private bool nudR15_OnChangeData()
        {
            if(!m_LoadEnd)
                return false;

            if(m_unit.nR1[4]!=nudR15.Value)
            {
                m_unit.nR1[4]=(int)nudR15.Value;
                UpdateNtcValue(5, lbTmin5, lbTmax5, lbR15, nudR15, lbR25, nudR25, lbTref5, nudTref5, lbT15, nudT15, lbT25, nudT25, lbLower5, lbUpper5);
                UpdateData();
                return true;
            }
            return false;
        }

        private void nudR25_Leave(object sender, EventArgs e)
        {

        }
        private bool nudR25_OnChangeData()
        {
            if(!m_LoadEnd)
                return false;

            // One spin box feeds two slots: with nNtcType 0 (Fmt) it writes nB[4], otherwise
            // nR2[4]. The guard above compares against nR2[4] in both cases.
            if(m_unit.nR2[4]!=nudR25.Value)
            {
                if(m_unit.nNtcType[4]==0)
                    m_unit.nB[4]=(int)nudR25.Value;
                else
                    m_unit.nR2[4]=(int)nudR25.Value;

                UpdateNtcValue(5, lbTmin5, lbTmax5, lbR15, nudR15, lbR25, nudR25, lbTref5, nudTref5, lbT15, nudT15, lbT25, nudT25, lbLower5, lbUpper5);
                UpdateData();
                return true;
            }
            return false;
        }

        private void nudTref5_Leave(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// The reference temperature is kept with two decimals as an integer: 25.37 becomes 2537,
        /// and 25.375 also becomes 2537 because the int cast truncates 2537.5. Any2Kelv then maps
        /// the value according to nUnit[4], so the stored nT1[4] depends on the unit picked in
        /// cmbUnit5.
        /// </summary>
        private bool nudTref5_OnChangeData()
        {
            if(!m_LoadEnd)
                return false;

            int nTref = Any2Kelv((int)(nudTref5.Value*100), m_unit.nUnit[4]);

            // The comparison is made after Any2Kelv, so an entry that maps to the stored nT1[4]
            // counts as unchanged.
            if(m_unit.nT1[4]!= nTref)
            {
                m_unit.nT1[4]= nTref;
                UpdateNtcValue(5, lbTmin5, lbTmax5, lbR15, nudR15, lbR25, nudR25, lbTref5, nudTref5, lbT15, nudT15, lbT25, nudT25, lbLower5, lbUpper5);
                UpdateData();
                return true;
            }
            return false;
        }

        private void nudT15_Leave(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Writes the same nT1[4] slot as nudTref5 but with no change check. Once loading has
        /// finished, it always refreshes, calls UpdateData and returns true.
        /// </summary>
        private bool nudT15_OnChangeData()
        {
            if(!m_LoadEnd)
                return false;

            int a=Any2Kelv((int)(nudT15.Value*100), m_unit.nUnit[4]);

            m_unit.nT1[4]=a;

            UpdateNtcValue(5, lbTmin5, lbTmax5, lbR15, nudR15, lbR25, nudR25, lbTref5, nudTref5, lbT15, nudT15, lbT25, nudT25, lbLower5, lbUpper5);

            UpdateData();
            return true;
        }


        private void nudT25_Leave(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Stores the second temperature in nT2[4] with the same x100 scaling and Any2Kelv step.
        /// Like nudT15, it always reports a change.
        /// </summary>
        private bool nudT25_OnChangeData()
        {
            if(!m_LoadEnd)
                return false;

            int a=Any2Kelv((int)(nudT25.Value*100), m_unit.nUnit[4]);

            m_unit.nT2[4]=a;
            UpdateNtcValue(5, lbTmin5, lbTmax5, lbR15, nudR15, lbR25, nudR25, lbTref5, nudTref5, lbT15, nudT15, lbT25, nudT25, lbLower5, lbUpper5);
            UpdateData();
            return true;
        }

        /// <summary>
        /// Maps combo index 0, 1 or 2 directly to nUnit[4]. Any other index leaves nUnit[4] as it
        /// was, but the labels are still refreshed. Stored temperatures are not rewritten here;
        /// later Tref, T1 and T2 edits pass the new unit to Any2Kelv.
        /// </summary>
        private void cmbUnit5_SelectedIndexChanged(object sender, EventArgs e)
        {
            if(!m_LoadEnd)
                return;

            switch(cmbUnit5.SelectedIndex)
            {
                case 0:
                    m_unit.nUnit[4]=0;
                    break;
                case 1:
                    m_unit.nUnit[4]=1;
                    break;
                case 2:
                    m_unit.nUnit[4]=2;
                    break;
            }
            UpdateNtcValue(5, lbTmin5, lbTmax5, lbR15, nudR15, lbR25, nudR25, lbTref5, nudTref5, lbT15, nudT15, lbT25, nudT25, lbLower5, lbUpper5);
            UpdateData();
        }

        /// <summary>
        /// rbCen5 sets nDigital[4] to 2 and rbFhr5 sets it to 3. Each handler acts only when its
        /// own button becomes checked, so switching between the two results in a single write.
        /// </summary>
        private void rbCen5_CheckedChanged(object sender, EventArgs e)
        {
            if(!m_LoadEnd)
                return;

            if(rbCen5.Checked)
            {
                m_unit.nDigital[4]=2;
                UpdateNtcValue(5, lbTmin5, lbTmax5, lbR15, nudR15, lbR25, nudR25, lbTref5, nudTref5, lbT15, nudT15, lbT25, nudT25, lbLower5, lbUpper5);
                UpdateData();
            }
        }

        private void rbFhr5_CheckedChanged(object sender, EventArgs e)
        {
            if(!m_LoadEnd)
                return;

            if(rbFhr5.Checked)
            {
                m_unit.nDigital[4]=3;
                UpdateNtcValue(5, lbTmin5, lbTmax5, lbR15, nudR15, lbR25, nudR25, lbTref5, nudTref5, lbT15, nudT15, lbT25, nudT25, lbLower5, lbUpper5);
                UpdateData();
            }
        }

        private void nudPtcRref5_Leave(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// The Ptc resistance reference reuses nR1[4], the same slot as the Ntc R1 field. Only
        /// UpdateData runs; there is no UpdateNtcValue call.
        /// </summary>
        private bool nudPtcRref5_OnChangeData()
        {
            if(!m_LoadEnd)
            return false;

            if(m_unit.nR1[4]!=nudPtcRref5.Value)
            {
                m_unit.nR1[4]=(int)nudPtcRref5.Value;
                UpdateData();
                return true;
            }
            return false;
        }

        private void nudPtcTref5_Leave(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// The Ptc reference temperature reuses nT1[4] and stores the spin box value as a plain
        /// integer, with no x100 scaling or Any2Kelv step, unlike nudTref5.
        /// </summary>
        private bool nudPtcTref5_OnChangeData()
        {
            if(!m_LoadEnd)
                return false;

            if(m_unit.nT1[4]!=nudPtcTref5.Value)
            {
                m_unit.nT1[4]=(int)nudPtcTref5.Value;
                UpdateData();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Channel 6 follows the same logic as channel 5, using array index 5, Terminal child 5,
        /// and channel number 6 for UpdateNtcValue and UpdatePtcValue.
        /// </summary>
        private void cmbRange6_SelectedIndexChanged(object sender, EventArgs e)
        {
            if(!m_LoadEnd)
                return;

            switch(cmbRange6.SelectedIndex)
            {
                case 0:
                    m_unit.nRange[5]=Module.RANGE_OFF;
                    (m_mgr.m_RootNode.Children[m_idx].Children[5].Data as Terminal).Disable=1;
                    SetNtcVisible(false,m_unit.nNtcType[5],rbFmt6,rbGrp6,pbFmt6,pbGrp6,lbRth6,gpRange6,lbTref6,nudTref6,lbT16,nudT16,lbT26,nudT26,gpSet6,gpDataRange6);
                    SetPtcVisible(false,pbPtc6,nudPtcRref6,nudPtcTref6,lbPtcAct6,lbPtcReact6,lbPtcAdr6);
                    break;
                case 1:
                    m_unit.nRange[5]=9;
                    (m_mgr.m_RootNode.Children[m_idx].Children[5].Data as Terminal).Disable=0;
                    // The Fmt handler is called directly when rbFmt6 is already checked, because
                    // re-checking it would raise no event.
                    if(rbFmt6.Checked)
                        rbFmt6_CheckedChanged(sender,e);
                    else
                        rbFmt6.Checked=true;
                    break;
                case 2:
                    // The Ptc defaults replace the Ntc values in the shared slots at index 5, and
                    // nLower and nUpper become 1 and 4.
                    m_unit.nRange[5]=10;
                    (m_mgr.m_RootNode.Children[m_idx].Children[5].Data as Terminal).Disable=0;
                    m_unit.nNtcType[5]=0;
                    m_unit.nR1[5]=IodManager.DEF_ARI8HT_Rref_P;
                    m_unit.nR2[5]=0;
                    m_unit.nT1[5]=IodManager.DEF_ARI8HT_Tref_P;
                    m_unit.nT2[5]=0;
                    m_unit.nB[5]=0;
                    m_unit.nLower[5]=1;
                    m_unit.nUpper[5]=4;
                    UpdatePtcValue(6,nudPtcRref6,nudPtcTref6);

                    SetNtcVisible(false,m_unit.nNtcType[5],rbFmt6,rbGrp6,pbFmt6,pbGrp6,lbRth6,gpRange6,lbTref6,nudTref6,lbT16,nudT16,lbT26,nudT26,gpSet6,gpDataRange6);
                    SetPtcVisible(true,pbPtc6,nudPtcRref6,nudPtcTref6,lbPtcAct6,lbPtcReact6,lbPtcAdr6);
                    break;
            }
            UpdateData();
        }

        /// <summary>
        /// Fmt preset for channel 6. Resetting cmbUnit6 and rbCen6 afterwards can re-enter their
        /// handlers, each of which calls UpdateData again.
        /// </summary>
        private void rbFmt6_CheckedChanged(object sender, EventArgs e)
        {
            if(!m_LoadEnd)
                return;

            if(rbFmt6.Checked)
            {
                m_unit.nNtcType[5]=0;
                m_unit.nR1[5]=IodManager.DEF_ARI8HT_R1;
                m_unit.nR2[5]=IodManager.DEF_ARI8HT_R2;
                m_unit.nB[5]=IodManager.DEF_ARI8HT_B;
                m_unit.nT1[5]=IodManager.DEF_ARI8HT_T1;
                m_unit.nT2[5]=IodManager.DEF_ARI8HT_T2;
                m_unit.nUnit[5]=0;
                UpdateNtcValue(6, lbTmin6, lbTmax6, lbR16, nudR16, lbR26, nudR26, lbTref6, nudTref6, lbT16, nudT16, lbT26, nudT26, lbLower6, lbUpper6);
                SetNtcVisible(true,m_unit.nNtcType[5],rbFmt6,rbGrp6,pbFmt6,pbGrp6,lbRth6,gpRange6,lbTref6,nudTref6,lbT16,nudT16,lbT26,nudT26,gpSet6,gpDataRange6);
                SetPtcVisible(false,pbPtc6,nudPtcRref6,nudPtcTref6,lbPtcAct6,lbPtcReact6,lbPtcAdr6);
                cmbUnit6.SelectedIndex=0;
                rbCen6.Checked = true;
                UpdateData();
            }
        }

        /// <summary>
        /// Grp preset for channel 6 (nNtcType 1); rbCen6 is left as it is.
        /// </summary>
        private void rbGrp6_CheckedChanged(object sender, EventArgs e)
        {
            if(!m_LoadEnd)
                return;

            if(rbGrp6.Checked)
            {
                m_unit.nNtcType[5]=1;
                m_unit.nR1[5]=IodManager.DEF_ARI8HT_R1_G;
                m_unit.nR2[5]=IodManager.DEF_ARI8HT_R2_G;
                m_unit.nT1[5]=IodManager.DEF_ARI8HT_T1_G;
                m_unit.nT2[5]=IodManager.DEF_ARI8HT_T2_G;
                m_unit.nB[5]=0;
                m_unit.nUnit[5]=0;

                cmbUnit6.SelectedIndex=0;

                SetNtcVisible(true,m_unit.nNtcType[5],rbFmt6,rbGrp6,pbFmt6,pbGrp6,lbRth6,gpRange6,lbTref6,nudTref6,lbT16,nudT16,lbT26,nudT26,gpSet6,gpDataRange6);
                SetPtcVisible(false,pbPtc6,nudPtcRref6,nudPtcTref6,lbPtcAct6,lbPtcReact6,lbPtcAdr6);
                UpdateNtcValue(6, lbTmin6, lbTmax6, lbR16, nudR16, lbR26, nudR26, lbTref6, nudTref6, lbT16, nudT16, lbT26, nudT26, lbLower6, lbUpper6);
                UpdateData();
            }
        }

        private void nudR16_Leave(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Returns false and writes nothing when nudR16 already equals nR1[5].
        /// </summary>
        private bool nudR16_OnChangeData()
        {
            if(!m_LoadEnd)
                return false;

            if(m_unit.nR1[5]!=nudR16.Value)
            {
                m_unit.nR1[5]=(int)nudR16.Value;
                UpdateNtcValue(6, lbTmin6, lbTmax6, lbR16, nudR16, lbR26, nudR26, lbTref6, nudTref6, lbT16, nudT16, lbT26, nudT26, lbLower6, lbUpper6);
                UpdateData();
                return true;
            }
            return false;
        }

        private void nudR26_Leave(object sender, EventArgs e)
        {

        }
        private bool nudR26_OnChangeData()
        {
            if(!m_LoadEnd)
                return false;

            if(m_unit.nR2[5]!=nudR26.Value)
            {
                // With nNtcType[5] equal to 0 the value goes to nB[5], otherwise to nR2[5]. The
                // guard checks nR2[5] either way.
                if(m_unit.nNtcType[5]==0)
                    m_unit.nB[5]=(int)nudR26.Value;
                else
                    m_unit.nR2[5]=(int)nudR26.Value;

                UpdateNtcValue(6, lbTmin6, lbTmax6, lbR16, nudR16, lbR26, nudR26, lbTref6, nudTref6, lbT16, nudT16, lbT26, nudT26, lbLower6, lbUpper6);
                UpdateData();
                return true;
            }
            return false;
        }

        private void nudTref6_Leave(object sender, EventArgs e)
        {

        }
        private bool nudTref6_OnChangeData()
        {
            if(!m_LoadEnd)
                return false;

            // Example: 30.5 in the spin box becomes 3050 before Any2Kelv applies nUnit[5].
            int nTref = Any2Kelv((int)(nudTref6.Value*100), m_unit.nUnit[5]);

            if(m_unit.nT1[5]!=nTref)
            {
                m_unit.nT1[5]=nTref;

                UpdateNtcValue(6, lbTmin6, lbTmax6, lbR16, nudR16, lbR26, nudR26, lbTref6, nudTref6, lbT16, nudT16, lbT26, nudT26, lbLower6, lbUpper6);
                UpdateData();
                return true;
            }
            return false;
        }

        private void nudT16_Leave(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// No change check: it always writes nT1[5], the slot nudTref6 also edits, and returns true
        /// after loading.
        /// </summary>
        private bool nudT16_OnChangeData()
        {
            if(!m_LoadEnd)
                return false;

            int a=Any2Kelv((int)(nudT16.Value*100), m_unit.nUnit[5]);

            m_unit.nT1[5]=a;

            UpdateNtcValue(6, lbTmin6, lbTmax6, lbR16, nudR16, lbR26, nudR26, lbTref6, nudTref6, lbT16, nudT16, lbT26, nudT26, lbLower6, lbUpper6);

            UpdateData();
            return true;
        }

        private void nudT26_Leave(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Writes nT2[5] unconditionally with the same x100 scaling and Any2Kelv step.
        /// </summary>
        private bool nudT26_OnChangeData()
        {
            if(!m_LoadEnd)
                return false;

            int a=Any2Kelv((int)(nudT26.Value*100), m_unit.nUnit[5]);

            m_unit.nT2[5]=a;
            UpdateNtcValue(6, lbTmin6, lbTmax6, lbR16, nudR16, lbR26, nudR26, lbTref6, nudTref6, lbT16, nudT16, lbT26, nudT26, lbLower6, lbUpper6);
            UpdateData();
            return true;
        }

        private void cmbUnit6_SelectedIndexChanged(object sender, EventArgs e)
        {
            if(!m_LoadEnd)
                return;

            // Indices other than 0 to 2 keep the previous nUnit[5].
            switch(cmbUnit6.SelectedIndex)
            {
                case 0:
                    m_unit.nUnit[5]=0;
                    break;
                case 1:
                    m_unit.nUnit[5]=1;
                    break;
                case 2:
                    m_unit.nUnit[5]=2;
                    break;
            }
            UpdateNtcValue(6, lbTmin6, lbTmax6, lbR16, nudR16, lbR26, nudR26, lbTref6, nudTref6, lbT16, nudT16, lbT26, nudT26, lbLower6, lbUpper6);
            UpdateData();
        }

        /// <summary>
        /// nDigital[5] becomes 2 when rbCen6 becomes checked; rbFhr6 sets it to 3.
        /// </summary>
        private void rbCen6_CheckedChanged(object sender, EventArgs e)
        {
            if(!m_LoadEnd)
                return;

            if(rbCen6.Checked)
            {
                m_unit.nDigital[5]=2;
                UpdateNtcValue(6, lbTmin6, lbTmax6, lbR16, nudR16, lbR26, nudR26, lbTref6, nudTref6, lbT16, nudT16, lbT26, nudT26, lbLower6, lbUpper6);
                UpdateData();
            }
        }

        private void rbFhr6_CheckedChanged(object sender, EventArgs e)
        {
            if(!m_LoadEnd)
                return;

            if(rbFhr6.Checked)
            {
                m_unit.nDigital[5]=3;
                UpdateNtcValue(6, lbTmin6, lbTmax6, lbR16, nudR16, lbR26, nudR26, lbTref6, nudTref6, lbT16, nudT16, lbT26, nudT26, lbLower6, lbUpper6);
                UpdateData();
            }
        }

        private void nudPtcRref6_Leave(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Shares nR1[5] with the Ntc R1 field, so editing here overwrites that value.
        /// </summary>
        private bool nudPtcRref6_OnChangeData()
        {
            if(!m_LoadEnd)
                return false;

            if(m_unit.nR1[5]!=nudPtcRref6.Value)
            {
                m_unit.nR1[5]=(int)nudPtcRref6.Value;
                UpdateData();
                return true;
            }
            return false;
        }

        private void nudPtcTref6_Leave(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Stores a plain integer in nT1[5], with no scaling or Any2Kelv step.
        /// </summary>
        private bool nudPtcTref6_OnChangeData()
        {
            if(!m_LoadEnd)
                return false;

            if(m_unit.nT1[5]!=nudPtcTref6.Value)
            {
                m_unit.nT1[5]=(int)nudPtcTref6.Value;
                UpdateData();
                return true;
            }
            return false;
        }


        /// <summary>
        /// Channel 7 uses array index 6, Terminal child 6 and channel number 7. Otherwise it
        /// follows the same switch as channels 5 and 6.
        /// </summary>
        private void cmbRange7_SelectedIndexChanged(object sender, EventArgs e)
        {
            if(!m_LoadEnd)
                return;

            switch(cmbRange7.SelectedIndex)
            {
                case 0:
                    m_unit.nRange[6]=Module.RANGE_OFF;
                    (m_mgr.m_RootNode.Children[m_idx].Children[6].Data as Terminal).Disable=1;
                    SetNtcVisible(false,m_unit.nNtcType[6],rbFmt7,rbGrp7,pbFmt7,pbGrp7,lbRth7,gpRange7,lbTref7,nudTref7,lbT17,nudT17,lbT27,nudT27,gpSet7,gpDataRange7);
                    SetPtcVisible(false,pbPtc7,nudPtcRref7,nudPtcTref7,lbPtcAct7,lbPtcReact7,lbPtcAdr7);
                    break;
                case 1:
                    m_unit.nRange[6]=9;
                    (m_mgr.m_RootNode.Children[m_idx].Children[6].Data as Terminal).Disable=0;
                    // As for channels 5 and 6: a direct call when rbFmt7 is already checked,
                    // otherwise a call raised by checking it.
                    if(rbFmt7.Checked)
                        rbFmt7_CheckedChanged(sender,e);
                    else
                        rbFmt7.Checked=true;
                    break;
                case 2:
                    // Ptc defaults for index 6: the Ntc-only slots are zeroed, and nLower is set
                    // to 1 and nUpper to 4.
                    m_unit.nRange[6]=10;
                    (m_mgr.m_RootNode.Children[m_idx].Children[6].Data as Terminal).Disable=0;
                    m_unit.nNtcType[6]=0;
                    m_unit.nR1[6]=IodManager.DEF_ARI8HT_Rref_P;
                    m_unit.nR2[6]=0;
                    m_unit.nT1[6]=IodManager.DEF_ARI8HT_Tref_P;
                    m_unit.nT2[6]=0;
                    m_unit.nB[6]=0;
                    m_unit.nLower[6]=1;
                    m_unit.nUpper[6]=4;
                    UpdatePtcValue(7,nudPtcRref7,nudPtcTref7);
                    SetNtcVisible(false,m_unit.nNtcType[6],rbFmt7,rbGrp7,pbFmt7,pbGrp7,lbRth7,gpRange7,lbTref7,nudTref7,lbT17,nudT17,lbT27,nudT27,gpSet7,gpDataRange7);
                    SetPtcVisible(true,pbPtc7,nudPtcRref7,nudPtcTref7,lbPtcAct7,lbPtcReact7,lbPtcAdr7);
                    break;
            }
            UpdateData();
        }

        /// <summary>
        /// Fmt preset for channel 7: the Fmt defaults, nUnit 0, then cmbUnit7 and rbCen7 are reset.
        /// </summary>
        private void rbFmt7_CheckedChanged(object sender, EventArgs e)
        {
            if(!m_LoadEnd)
                return;

            if(rbFmt7.Checked)
            {
                m_unit.nNtcType[6]=0;
                m_unit.nR1[6]=IodManager.DEF_ARI8HT_R1;
                m_unit.nR2[6]=IodManager.DEF_ARI8HT_R2;
                m_unit.nB[6]=IodManager.DEF_ARI8HT_B;
                m_unit.nT1[6]=IodManager.DEF_ARI8HT_T1;
                m_unit.nT2[6]=IodManager.DEF_ARI8HT_T2;
                m_unit.nUnit[6]=0;

                UpdateNtcValue(7, lbTmin7, lbTmax7, lbR17, nudR17, lbR27, nudR27, lbTref7, nudTref7, lbT17, nudT17, lbT27, nudT27, lbLower7, lbUpper7);
                SetNtcVisible(true,m_unit.nNtcType[6],rbFmt7,rbGrp7,pbFmt7,pbGrp7,lbRth7,gpRange7,lbTref7,nudTref7,lbT17,nudT17,lbT27,nudT27,gpSet7,gpDataRange7);
                SetPtcVisible(false,pbPtc7,nudPtcRref7,nudPtcTref7,lbPtcAct7,lbPtcReact7,lbPtcAdr7);
                cmbUnit7.SelectedIndex=0;
                rbCen7.Checked = true;
                UpdateData();
            }
        }

        /// <summary>
        /// Grp preset for channel 7 (nNtcType 1, nB zeroed).
        /// </summary>
        private void rbGrp7_CheckedChanged(object sender, EventArgs e)
        {
            if(!m_LoadEnd)
                return;

            if(rbGrp7.Checked)
            {
                m_unit.nNtcType[6]=1;
                m_unit.nR1[6]=IodManager.DEF_ARI8HT_R1_G;
                m_unit.nR2[6]=IodManager.DEF_ARI8HT_R2_G;
                m_unit.nT1[6]=IodManager.DEF_ARI8HT_T1_G;
                m_unit.nT2[6]=IodManager.DEF_ARI8HT_T2_G;
                m_unit.nB[6]=0;
                m_unit.nUnit[6]=0;

                cmbUnit7.SelectedIndex=0;

                SetNtcVisible(true,m_unit.nNtcType[6],rbFmt7,rbGrp7,pbFmt7,pbGrp7,lbRth7,gpRange7,lbTref7,nudTref7,lbT17,nudT17,lbT27,nudT27,gpSet7,gpDataRange7);
                SetPtcVisible(false,pbPtc7,nudPtcRref7,nudPtcTref7,lbPtcAct7,lbPtcReact7,lbPtcAdr7);
                UpdateNtcValue(7, lbTmin7, lbTmax7, lbR17, nudR17, lbR27, nudR27, lbTref7, nudTref7, lbT17, nudT17, lbT27, nudT27, lbLower7, lbUpper7);
                UpdateData();
            }
        }

        private void nudR17_Leave(object sender, EventArgs e)
        {

        }
        private bool nudR17_OnChangeData()
        {
            if(!m_LoadEnd)
                return false;

            if(m_unit.nR1[6]!=nudR17.Value)
            {
                m_unit.nR1[6]=(int)nudR17.Value;
                UpdateNtcValue(7, lbTmin7, lbTmax7, lbR17, nudR17, lbR27, nudR27, lbTref7, nudTref7, lbT17, nudT17, lbT27, nudT27, lbLower7, lbUpper7);
                UpdateData();
                return true;
            }
            return false;
        }

        private void nudR27_Leave(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// nB[6] receives the value when the type is 0 (Fmt), otherwise nR2[6] does. The guard
        /// always checks nR2[6].
        /// </summary>
        private bool nudR27_OnChangeData()
        {
            if(!m_LoadEnd)
                return false;

            if(m_unit.nR2[6]!=nudR27.Value)
            {
                if(m_unit.nNtcType[6]==0)
                    m_unit.nB[6]=(int)nudR27.Value;
                else
                    m_unit.nR2[6]=(int)nudR27.Value;

                UpdateNtcValue(7, lbTmin7, lbTmax7, lbR17, nudR17, lbR27, nudR27, lbTref7, nudTref7, lbT17, nudT17, lbT27, nudT27, lbLower7, lbUpper7);
                UpdateData();
                return true;
            }
            return false;
        }

        private void nudTref7_Leave(object sender, EventArgs e)
        {

        }
        private bool nudTref7_OnChangeData()
        {
            if(!m_LoadEnd)
                return false;

            // The same two-decimal scaling as the other channels: 21.75 becomes 2175, which
            // Any2Kelv then maps according to nUnit[6].
            int nTref = Any2Kelv((int)(nudTref7.Value*100), m_unit.nUnit[6]);

            if(m_unit.nT1[6]!= nTref)
            {
                m_unit.nT1[6]= nTref;
                UpdateNtcValue(7, lbTmin7, lbTmax7, lbR17, nudR17, lbR27, nudR27, lbTref7, nudTref7, lbT17, nudT17, lbT27, nudT27, lbLower7, lbUpper7);
                UpdateData();
                return true;
            }
            return false;
        }

        private void nudT17_Leave(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// No change check; nT1[6] is written every time after loading.
        /// </summary>
        private bool nudT17_OnChangeData()
        {
            if(!m_LoadEnd)
                return false;

            int a=Any2Kelv((int)(nudT17.Value*100), m_unit.nUnit[6]);

            m_unit.nT1[6]=a;

            UpdateNtcValue(7, lbTmin7, lbTmax7, lbR17, nudR17, lbR27, nudR27, lbTref7, nudTref7, lbT17, nudT17, lbT27, nudT27, lbLower7, lbUpper7);

            UpdateData();
            return true;
        }


        private void nudT27_Leave(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Writes nT2[6] every time after loading and returns true.
        /// </summary>
        private bool nudT27_OnChangeData()
        {
            if(!m_LoadEnd)
                return false;

            int a=Any2Kelv((int)(nudT27.Value*100), m_unit.nUnit[6]);

            m_unit.nT2[6]=a;
            UpdateNtcValue(7, lbTmin7, lbTmax7, lbR17, nudR17, lbR27, nudR27, lbTref7, nudTref7, lbT17, nudT17, lbT27, nudT27, lbLower7, lbUpper7);
            UpdateData();
            return true;
        }

        private void cmbUnit7_SelectedIndexChanged(object sender, EventArgs e)
        {
            if(!m_LoadEnd)
                return;

            // Indices other than 0 to 2 keep the previous nUnit[6].
            switch(cmbUnit7.SelectedIndex)
            {
                case 0:
                    m_unit.nUnit[6]=0;
                    break;
                case 1:
                    m_unit.nUnit[6]=1;
                    break;
                case 2:
                    m_unit.nUnit[6]=2;
                    break;
            }
            UpdateNtcValue(7, lbTmin7, lbTmax7, lbR17, nudR17, lbR27, nudR27, lbTref7, nudTref7, lbT17, nudT17, lbT27, nudT27, lbLower7, lbUpper7);
            UpdateData();
        }

        /// <summary>
        /// nDigital[6] becomes 2 when rbCen7 becomes checked; rbFhr7 sets it to 3.
        /// </summary>
        private void rbCen7_CheckedChanged(object sender, EventArgs e)
        {
            if(!m_LoadEnd)
                return;

            if(rbCen7.Checked)
            {
                m_unit.nDigital[6]=2;
                UpdateNtcValue(7, lbTmin7, lbTmax7, lbR17, nudR17, lbR27, nudR27, lbTref7, nudTref7, lbT17, nudT17, lbT27, nudT27, lbLower7, lbUpper7);
                UpdateData();
            }
        }

        private void rbFhr7_CheckedChanged(object sender, EventArgs e)
        {
            if(!m_LoadEnd)
                return;

            if(rbFhr7.Checked)
            {
                m_unit.nDigital[6]=3;
                UpdateNtcValue(7, lbTmin7, lbTmax7, lbR17, nudR17, lbR27, nudR27, lbTref7, nudTref7, lbT17, nudT17, lbT27, nudT27, lbLower7, lbUpper7);
                UpdateData();
            }
        }

        private void nudPtcRref7_Leave(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Shares nR1[6] with the Ntc R1 field; only UpdateData runs.
        /// </summary>
        private bool nudPtcRref7_OnChangeData()
        {
            if(!m_LoadEnd)
                return false;

            if(m_unit.nR1[6]!=nudPtcRref7.Value)
            {
                m_unit.nR1[6]=(int)nudPtcRref7.Value;
                UpdateData();
                return true;
            }
            return false;
        }

        private void nudPtcTref7_Leave(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Stores a plain integer in nT1[6], with no scaling or Any2Kelv step.
        /// </summary>
        private bool nudPtcTref7_OnChangeData()
        {
            if(!m_LoadEnd)
            return false;

            if(m_unit.nT1[6]!=nudPtcTref7.Value)
            {
                m_unit.nT1[6]=(int)nudPtcTref7.Value;
                UpdateData();
                return true;
            }
            return false;
        }
    }
}
