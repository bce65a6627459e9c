/*
 * Event handlers for the eighth input channel of this analog module control, which always uses
 * slot 7 of the per-channel arrays in m_unit and passes the one-based number 8 to the shared
 * helpers. Each handler returns at once until m_LoadEnd is set, writes the edited value into
 * m_unit, and usually calls UpdateNtcValue to refresh the NTC labels and fields before calling
 * UpdateData. The range combo chooses the mode. Index 0 turns the channel off and sets the
 * matching Terminal's Disable flag. Index 1 selects NTC and index 2 selects PTC, and each shows
 * its own panel. The NTC and PTC editors write to the same nR1 and nT1 slots.
 */
using System;
using System.Windows.Forms;
using System.Xml.Serialization;


namespace ioexm
{
    public partial class usAnalog3 : UserControl
    {
        #region Events
        /// <summary>
        /// Maps the range combo index to nRange[7] and keeps the Disable flag of this channel's
        /// Terminal in step with it. The Terminal is the eighth child of this module's node (m_idx)
        /// in the manager's tree.
        /// </summary>
        private void cmbRange8_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_LoadEnd) return;
            switch (cmbRange8.SelectedIndex)
            {
                // Off: both the NTC panel and the PTC panel are hidden.
                case 0:
                    m_unit.nRange[7] = Module.RANGE_OFF;
                    Terminal oTerm = (m_mgr.m_RootNode.Children[m_idx].Children[7].Data as Terminal);
                    oTerm.Disable = 1;
                    SetNtcVisible(false, m_unit.nNtcType[7], rbFmt8, rbGrp8, pbFmt8, pbGrp8, lbRth8, gpRange8, lbTref8, nudTref8, lbT18, nudT18, lbT28, nudT28, gpSet8, gpDataRange8);
                    SetPtcVisible(false, pbPtc8, nudPtcRref8, nudPtcTref8, lbPtcAct8, lbPtcReact8, lbPtcAdr8);
                    break;
                case 1:
                    m_unit.nRange[7] = 9;
                    oTerm = (m_mgr.m_RootNode.Children[m_idx].Children[7].Data as Terminal);
                    oTerm.Disable = 0;
                    // Setting Checked to a value it already has raises no CheckedChanged event, so
                    // when the formula button is already on, its handler is called directly to
                    // reapply the NTC defaults.
                    if (rbFmt8.Checked) rbFmt8_CheckedChanged(sender, e);
                    else rbFmt8.Checked = true;
                    break;
                case 2:
                    m_unit.nRange[7] = 10;
                    oTerm = (m_mgr.m_RootNode.Children[m_idx].Children[7].Data as Terminal);
                    oTerm.Disable = 0;
                    // PTC mode loads its own reference defaults into the slots the NTC editors use
                    // and zeroes the ones it doesn't use. The limits are fixed at 1 to 4.
                    m_unit.nNtcType[7] = 0;
                    m_unit.nR1[7] = IodManager.DEF_ARI8HT_Rref_P;
                    m_unit.nR2[7] = 0;
                    m_unit.nT1[7] = IodManager.DEF_ARI8HT_Tref_P;
                    m_unit.nT2[7] = 0;
                    m_unit.nB[7] = 0;
                    m_unit.nLower[7] = 1;
                    m_unit.nUpper[7] = 4;
                    UpdatePtcValue(8, nudPtcRref8, nudPtcTref8);
                    SetNtcVisible(false, m_unit.nNtcType[7], rbFmt8, rbGrp8, pbFmt8, pbGrp8, lbRth8, gpRange8, lbTref8, nudTref8, lbT18, nudT18, lbT28, nudT28, gpSet8, gpDataRange8);
                    SetPtcVisible(true, pbPtc8, nudPtcRref8, nudPtcTref8, lbPtcAct8, lbPtcReact8, lbPtcAdr8);
                    break;
            }
            UpdateData();
        }

        

        /// <summary>
        /// Acts only when this button becomes checked, because CheckedChanged also fires on the
        /// button being unchecked. It loads the formula-type NTC defaults, including B, and selects
        /// unit 0.
        /// </summary>
        private void rbFmt8_CheckedChanged(object sender, EventArgs e)
        {
            if (!m_LoadEnd) return;
            if (rbFmt8.Checked)
            {
                m_unit.nNtcType[7] = 0;
                m_unit.nR1[7] = IodManager.DEF_ARI8HT_R1;
                m_unit.nR2[7] = IodManager.DEF_ARI8HT_R2;
                m_unit.nB[7] = IodManager.DEF_ARI8HT_B;
                m_unit.nT1[7] = IodManager.DEF_ARI8HT_T1;
                m_unit.nT2[7] = IodManager.DEF_ARI8HT_T2;
                m_unit.nUnit[7] = 0;
                UpdateNtcValue(8, lbTmin8, lbTmax8, lbR18, nudR18, lbR28, nudR28, lbTref8, nudTref8, lbT18, nudT18, lbT28, nudT28, lbLower8, lbUpper8);

                SetNtcVisible(true, m_unit.nNtcType[7], rbFmt8, rbGrp8, pbFmt8, pbGrp8, lbRth8, gpRange8, lbTref8, nudTref8, lbT18, nudT18, lbT28, nudT28, gpSet8, gpDataRange8);
                SetPtcVisible(false, pbPtc8, nudPtcRref8, nudPtcTref8, lbPtcAct8, lbPtcReact8, lbPtcAdr8);

                // Both assignments can raise the unit and Celsius handlers, which set nUnit to 0
                // and nDigital to 2, and both refresh again.
                cmbUnit8.SelectedIndex = 0;
                rbCen8.Checked = true;
                UpdateData();
            }
        }

        private void rbGrp8_CheckedChanged(object sender, EventArgs e)
        {
            if (!m_LoadEnd) return;
            if (rbGrp8.Checked)
            {
                // Table-type NTC defaults: B is zeroed and the unit is reset. Unlike the formula
                // case, rbCen8 is not touched, so nDigital keeps its current value.
                m_unit.nNtcType[7] = 1;
                m_unit.nR1[7] = IodManager.DEF_ARI8HT_R1_G;
                m_unit.nR2[7] = IodManager.DEF_ARI8HT_R2_G;
                m_unit.nT1[7] = IodManager.DEF_ARI8HT_T1_G;
                m_unit.nT2[7] = IodManager.DEF_ARI8HT_T2_G;
                m_unit.nB[7] = 0;                
                m_unit.nUnit[7] = 0;
                cmbUnit8.SelectedIndex = 0;
                SetNtcVisible(true, m_unit.nNtcType[7], rbFmt8, rbGrp8, pbFmt8, pbGrp8, lbRth8, gpRange8, lbTref8, nudTref8, lbT18, nudT18, lbT28, nudT28, gpSet8, gpDataRange8);
                SetPtcVisible(false, pbPtc8, nudPtcRref8, nudPtcTref8, lbPtcAct8, lbPtcReact8, lbPtcAdr8);
                UpdateNtcValue(8, lbTmin8, lbTmax8, lbR18, nudR18, lbR28, nudR28, lbTref8, nudTref8, lbT18, nudT18, lbT28, nudT28, lbLower8, lbUpper8);
                UpdateData();
            }
        }

        private void nudR18_Leave(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Returns true only when it stored a new R1. Storing one refreshes the NTC view and calls
        /// UpdateData.
        /// </summary>
        private bool nudR18_OnChangeData()
        {
            if (!m_LoadEnd) return false;
            if (m_unit.nR1[7] != nudR18.Value)
            {
                m_unit.nR1[7] = (int)nudR18.Value;
                UpdateNtcValue(8, lbTmin8, lbTmax8, lbR18, nudR18, lbR28, nudR28, lbTref8, nudTref8, lbT18, nudT18, lbT28, nudT28, lbLower8, lbUpper8);
                UpdateData();
                return true;
            }
            return false;

        }

        private void nudR28_Leave(object sender, EventArgs e)
        {
        }

        private bool nudR28_OnChangeData()
        {
            if (!m_LoadEnd) return false;
            if (m_unit.nR2[7] != nudR28.Value)
            {
                // The same numeric field holds B for formula type 0 and R2 for any other type.
                if (m_unit.nNtcType[7] == 0)
                    m_unit.nB[7] = (int)nudR28.Value;
                else
                    m_unit.nR2[7] = (int)nudR28.Value;
                UpdateNtcValue(8, lbTmin8, lbTmax8, lbR18, nudR18, lbR28, nudR28, lbTref8, nudTref8, lbT18, nudT18, lbT28, nudT28, lbLower8, lbUpper8);
                UpdateData();
                return true;
            }
            return false;
        }

        private void nudTref8_Leave(object sender, EventArgs e)
        {
        }

        private bool nudTref8_OnChangeData()
        {
            if (!m_LoadEnd) return false;
            // The entered value is scaled to hundredths and truncated before conversion with the
            // current unit, so 25.375 becomes 2537.
            int value = Any2Kelv((int)(nudTref8.Value * 100), m_unit.nUnit[7]);
            if (m_unit.nT1[7] != value)
            {
                m_unit.nT1[7] = value;
                UpdateNtcValue(8, lbTmin8, lbTmax8, lbR18, nudR18, lbR28, nudR28, lbTref8, nudTref8, lbT18, nudT18, lbT28, nudT28, lbLower8, lbUpper8);
                UpdateData();
                return true;
            }
            return false;
        }

        private void nudT18_Leave(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Writes T1 and refreshes without comparing to the old value, so it always returns true.
        /// It shares the nT1 slot with the Tref field above.
        /// </summary>
        private bool nudT18_OnChangeData()
        {
            if (!m_LoadEnd) return false;
            int value = Any2Kelv((int)(nudT18.Value * 100), m_unit.nUnit[7]);
            m_unit.nT1[7] = value;
            UpdateNtcValue(8, lbTmin8, lbTmax8, lbR18, nudR18, lbR28, nudR28, lbTref8, nudTref8, lbT18, nudT18, lbT28, nudT28, lbLower8, lbUpper8);
            UpdateData();
            return true;
        }

        private void nudT28_Leave(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Same as T1 but for nT2. It always writes and always returns true.
        /// </summary>
        private bool nudT28_OnChangeData()
        {
            if (!m_LoadEnd) return false;
            int value = Any2Kelv((int)(nudT28.Value * 100), m_unit.nUnit[7]);
            m_unit.nT2[7] = value;                
            UpdateNtcValue(8, lbTmin8, lbTmax8, lbR18, nudR18, lbR28, nudR28, lbTref8, nudTref8, lbT18, nudT18, lbT28, nudT28, lbLower8, lbUpper8);
            UpdateData();
            return true;
        }

        private void cmbUnit8_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_LoadEnd) return;
            // Index 0 to 2 map to the same unit code. Any other index, such as -1, leaves nUnit as
            // it is, but the view is still refreshed.
            switch (cmbUnit8.SelectedIndex)
            {
                case 0: m_unit.nUnit[7] = 0; break;
                case 1: m_unit.nUnit[7] = 1; break;
                case 2: m_unit.nUnit[7] = 2; break;
            }
            UpdateNtcValue(8, lbTmin8, lbTmax8, lbR18, nudR18, lbR28, nudR28, lbTref8, nudTref8, lbT18, nudT18, lbT28, nudT28, lbLower8, lbUpper8);
            UpdateData();
        }

        /// <summary>
        /// Reacts only to being checked and sets display code 2. Its partner rbFhr8 sets 3.
        /// </summary>
        private void rbCen8_CheckedChanged(object sender, EventArgs e)
        {
            if (!m_LoadEnd) return;
            if (rbCen8.Checked)
            {
                m_unit.nDigital[7] = 2;
                UpdateNtcValue(8, lbTmin8, lbTmax8, lbR18, nudR18, lbR28, nudR28, lbTref8, nudTref8, lbT18, nudT18, lbT28, nudT28, lbLower8, lbUpper8);
                UpdateData();
            }
        }

        private void rbFhr8_CheckedChanged(object sender, EventArgs e)
        {
            if (!m_LoadEnd) return;
            if (rbFhr8.Checked)
            {
                m_unit.nDigital[7] = 3;
                UpdateNtcValue(8, lbTmin8, lbTmax8, lbR18, nudR18, lbR28, nudR28, lbTref8, nudTref8, lbT18, nudT18, lbT28, nudT28, lbLower8, lbUpper8);
                UpdateData();
            }
        }

        private void nudPtcRref8_Leave(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The PTC reference resistance goes into nR1[7] without calling UpdateNtcValue.
        /// </summary>
        private bool nudPtcRref8_OnChangeData()
        {
            if (!m_LoadEnd) return false;
            if (m_unit.nR1[7] != nudPtcRref8.Value)
            {
                m_unit.nR1[7] = (int)nudPtcRref8.Value;
                UpdateData();
                return true;
            }
            return false;
        }

        private void nudPtcTref8_Leave(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Unlike the NTC temperature fields, the PTC reference temperature is stored as the raw
        /// control value, with no scaling by 100 and no unit conversion. Any fraction is truncated
        /// by the int cast.
        /// </summary>
        private bool nudPtcTref8_OnChangeData()
        {
            if (!m_LoadEnd) return false;
            if (m_unit.nT1[7] != nudPtcTref8.Value)
            {
                m_unit.nT1[7] = (int)nudPtcTref8.Value;
                UpdateData();
                return true;
            }
            return false;

        }
        #endregion
    }
}
