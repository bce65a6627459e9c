/*
 * Serial-port settings panel for this driver, built on the shared port control. The constructor
 * narrows the speed list and hides the timeout, retry and station controls. It moves the
 * transmit-wait controls into the timeout slot and the control-area address pair into the retry
 * slot, and pins the default button to the bottom-right corner. DoDataExchange maps each radio
 * group and the speed combo to "[sio]" keys, then checks the transmit-wait and control-area fields
 * before exchanging them. When an entry is out of range, it puts back the last accepted value,
 * which is kept in two fields between calls.
 */
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using BradeVel.BaseClasses.EditDriver;
using System.Windows.Forms;

namespace BradeVel.Drivers.DIG_GENS
{
	public class PortSIOControl_DIG_GENS : PortSIOControl
	{
        #region R|[lgԍ cmpSrezO[h
		/// <summary>
		/// Control-area address field, limited in InitializeComponent to 20 through 9980 and
		/// starting at 20.
		/// </summary>
		private NumericUpDown udCtrlAreaAddr;
		private Label lbCtrlAreaAddr;
		/// <summary>
		/// RXgN^
		/// </summary>
		public PortSIOControl_DIG_GENS() 
		{
			/// R|[lgԍ̎ŏKvłB
			InitializeComponent();

			/// bpXs[h̒Œǉ Ɂ[Ɂ[
			ComboBox cb = (ComboBox)this.ControlGet("cbSpeed");						// R{{bNX
			// Cleared first so only these seven speeds remain; they line up position by position
			// with the seven codes passed to DDX_Combo in DoDataExchange, e.g. "9600" with "0096".
			cb.Items.Clear();
			cb.Items.AddRange(new object[] {												// ꗗɃT|[gIȒlǉ
			"2400",
			"4800",
			"9600",
			"19200",
			"38400",
			"57600",
			"115200"});

			//Ƃ
			this.ControlShow("lbTimeout", false);									// Ԍʕ\͕s
			// The hidden timeout controls keep their positions, which are read below and handed to
			// the transmit-wait controls.
			this.ControlShow("udTimeout", false);
			this.ControlShow("lbTimeout1", false);

            // The hidden retry slot is handed to the control-area address pair below.
            this.ControlShow("lbRetry", false);									    // \͕s
            this.ControlShow("udRetry", false);

			Label lbTimeout = (Label)this.ControlGet("lbTimeout");									// Ԍ
			NumericUpDown udTimeout = (NumericUpDown)this.ControlGet("udTimeout");
			Label lbTimeout1 = (Label)this.ControlGet("lbTimeout1");
           
            // Positions are copied before anything is moved, so later reassignments can't change
            // the coordinates being reused.
            Point lbTimeoutLocation = new Point(lbTimeout.Location.X, lbTimeout.Location.Y);
            Point udTimeoutLocation = new Point(udTimeout.Location.X, udTimeout.Location.Y);
            Point lbTimeout1Location = new Point(lbTimeout1.Location.X, lbTimeout1.Location.Y);


			Label lbRetry = (Label)this.ControlGet("lbRetry");									    // đ
			NumericUpDown udRetry = (NumericUpDown)this.ControlGet("udRetry");
            
            Point lbRetryLocation = new Point(lbRetry.Location.X, lbRetry.Location.Y);
            Point udRetryLocation = new Point(udRetry.Location.X, udRetry.Location.Y);

			// ʁAԂłKlȂیeq֒u
            Label lbTxWait = (Label)this.ControlGet("lbTxWait");								    // ̑҂
            NumericUpDown udTxWait = (NumericUpDown)this.ControlGet("udTxWait");
			Label lbTxWait1 = (Label)this.ControlGet("lbTxWait1");

            Point lbTxWaitLocation = new Point(lbTxWait.Location.X, lbTxWait.Location.Y);
            Point udTxWaitLocation = new Point(udTxWait.Location.X, udTxWait.Location.Y);
            Point lbTxWait1Location = new Point(lbTxWait1.Location.X, lbRetry.Location.Y);

			// The transmit-wait label, field and unit label take the three timeout positions.
			lbTxWait.Location = lbTimeoutLocation;									// l
			udTxWait.Location = udTimeoutLocation;
            lbTxWait1.Location = lbTimeout1Location;

            // The control-area label and field take the retry positions.
            lbCtrlAreaAddr.Location = lbRetryLocation;
            udCtrlAreaAddr.Location = udRetryLocation;

			// ȏȂ̂
            this.ControlShow("lbStation", false);									// w XγŏĂ݂
            this.ControlShow("udStation", false);									// w XγŏĂ݂

			// KutHztB\VȂ̂Ŗ{hɒuB܂肼ȒeXgp
			Button bnDefault = (Button)this.ControlGet("bnDefault");				// tH[gx^
			// ΒЂ
            Point bnDefaultLocation = new Point(this.Size.Width - bnDefault.Size.Width, this.Size.Height - bnDefault.Size.Height);
            bnDefault.Location = bnDefaultLocation;

            //r[^PXeuStationșړIɕׂĂc
            m_TitleTbl[string.Format("[sio],{0}", "CtrlArea")] = lbCtrlAreaAddr.Text;        // foCX̃A֘AtđΉ
		}
        #endregion
        #region [DŐzuC[h R|[lgԍ錾 leǉ(K{) B]
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Last accepted transmit wait, starting at 0 until the first exchange.
        /// </summary>
        private decimal decTxWaitOldVal;
        /// <summary>
        /// Matches the field's minimum and starting value of 20.
        /// </summary>
        private decimal decCtrlAreaAddrOldVal = 20; //e
        /// <summary> 
        /// g p ̃\[XItĂ\[v܂B
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region R|[lgfU C}jA C
        /// <summary>
        ///  ̃C j^ WbN[gAԗDpɁAbh ܂B
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PortSIOControl_DIG_GENS));
            this.udCtrlAreaAddr = new System.Windows.Forms.NumericUpDown();
            this.lbCtrlAreaAddr = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.udCtrlAreaAddr)).BeginInit();
            this.SuspendLayout();
            // 
            // udCtrlAreaAddr
            // 
            this.udCtrlAreaAddr.AccessibleDescription = resources.GetString("udCtrlAreaAddr.AccessibleDescription");
            this.udCtrlAreaAddr.AccessibleName = resources.GetString("udCtrlAreaAddr.AccessibleName");
            this.udCtrlAreaAddr.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("udCtrlAreaAddr.Anchor")));
            this.udCtrlAreaAddr.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("udCtrlAreaAddr.Dock")));
            this.udCtrlAreaAddr.Enabled = ((bool)(resources.GetObject("udCtrlAreaAddr.Enabled")));
            this.udCtrlAreaAddr.Font = ((System.Drawing.Font)(resources.GetObject("udCtrlAreaAddr.Font")));
            this.udCtrlAreaAddr.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("udCtrlAreaAddr.ImeMode")));
            this.udCtrlAreaAddr.Location = ((System.Drawing.Point)(resources.GetObject("udCtrlAreaAddr.Location")));
            this.udCtrlAreaAddr.Maximum = new decimal(new int[] {
            9980,
            0,
            0,
            0});
            this.udCtrlAreaAddr.Minimum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.udCtrlAreaAddr.Name = "udCtrlAreaAddr";
            this.udCtrlAreaAddr.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("udCtrlAreaAddr.RightToLeft")));
            this.udCtrlAreaAddr.Size = ((System.Drawing.Size)(resources.GetObject("udCtrlAreaAddr.Size")));
            this.udCtrlAreaAddr.TabIndex = ((int)(resources.GetObject("udCtrlAreaAddr.TabIndex")));
            this.udCtrlAreaAddr.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("udCtrlAreaAddr.TextAlign")));
            this.udCtrlAreaAddr.ThousandsSeparator = ((bool)(resources.GetObject("udCtrlAreaAddr.ThousandsSeparator")));
            this.udCtrlAreaAddr.UpDownAlign = ((System.Windows.Forms.LeftRightAlignment)(resources.GetObject("udCtrlAreaAddr.UpDownAlign")));
            this.udCtrlAreaAddr.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.udCtrlAreaAddr.Visible = ((bool)(resources.GetObject("udCtrlAreaAddr.Visible")));
            // 
            // lbCtrlAreaAddr
            // 
            this.lbCtrlAreaAddr.AccessibleDescription = resources.GetString("lbCtrlAreaAddr.AccessibleDescription");
            this.lbCtrlAreaAddr.AccessibleName = resources.GetString("lbCtrlAreaAddr.AccessibleName");
            this.lbCtrlAreaAddr.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbCtrlAreaAddr.Anchor")));
            this.lbCtrlAreaAddr.AutoSize = ((bool)(resources.GetObject("lbCtrlAreaAddr.AutoSize")));
            this.lbCtrlAreaAddr.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbCtrlAreaAddr.Dock")));
            this.lbCtrlAreaAddr.Enabled = ((bool)(resources.GetObject("lbCtrlAreaAddr.Enabled")));
            this.lbCtrlAreaAddr.Font = ((System.Drawing.Font)(resources.GetObject("lbCtrlAreaAddr.Font")));
            this.lbCtrlAreaAddr.Image = ((System.Drawing.Image)(resources.GetObject("lbCtrlAreaAddr.Image")));
            this.lbCtrlAreaAddr.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbCtrlAreaAddr.ImageAlign")));
            this.lbCtrlAreaAddr.ImageIndex = ((int)(resources.GetObject("lbCtrlAreaAddr.ImageIndex")));
            this.lbCtrlAreaAddr.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbCtrlAreaAddr.ImeMode")));
            this.lbCtrlAreaAddr.Location = ((System.Drawing.Point)(resources.GetObject("lbCtrlAreaAddr.Location")));
            this.lbCtrlAreaAddr.Name = "lbCtrlAreaAddr";
            this.lbCtrlAreaAddr.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbCtrlAreaAddr.RightToLeft")));
            this.lbCtrlAreaAddr.Size = ((System.Drawing.Size)(resources.GetObject("lbCtrlAreaAddr.Size")));
            this.lbCtrlAreaAddr.TabIndex = ((int)(resources.GetObject("lbCtrlAreaAddr.TabIndex")));
            this.lbCtrlAreaAddr.Text = resources.GetString("lbCtrlAreaAddr.Text");
            this.lbCtrlAreaAddr.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbCtrlAreaAddr.TextAlign")));
            this.lbCtrlAreaAddr.Visible = ((bool)(resources.GetObject("lbCtrlAreaAddr.Visible")));
            // 
            // PortSIOControl_DIG_GENS
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.udCtrlAreaAddr);
            this.Controls.Add(this.lbCtrlAreaAddr);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "PortSIOControl_DIG_GENS";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.Controls.SetChildIndex(this.lbCtrlAreaAddr, 0);
            this.Controls.SetChildIndex(this.udCtrlAreaAddr, 0);
            ((System.ComponentModel.ISupportInitialize)(this.udCtrlAreaAddr)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        #endregion
        #region ݒfʐMXs[Av_CAO
        /// <summary>
		/// _Cs
		/// </summary>
		/// <param name="bSave">0ĔzutrueȂ_Cɂfalse</param>
		/// <returns></returns>
		public override uint DoDataExchange(bool bSave)
		{
			// Each radio in a group passes its own code under the same key, and bSave sets the
			// direction of every DDX call.
			this.DDX_Radio(bSave, "rdRS232c", string.Format("[sio],{0}", "siotype"), "1");
			this.DDX_Radio(bSave, "rdRS422_2", string.Format("[sio],{0}", "siotype"), "2");
			this.DDX_Radio(bSave, "rdRS422_4", string.Format("[sio],{0}", "siotype"), "4");
			this.DDX_Combo(bSave, "cbSpeed", string.Format("[sio],{0}", "speed"), new string[] {
                "0024",
                "0048",
				"0096",
				"0192",
				"0384",
				"0576",
				"1152"
			});
			this.DDX_Radio(bSave, "rdLength7", string.Format("[sio],{0}", "length"), "1");
			this.DDX_Radio(bSave, "rdLength8", string.Format("[sio],{0}", "length"), "2");
			this.DDX_Radio(bSave, "rdParityNone", string.Format("[sio],{0}", "parity"), "1");
			this.DDX_Radio(bSave, "rdParityEven", string.Format("[sio],{0}", "parity"), "2");
			this.DDX_Radio(bSave, "rdParityOdd", string.Format("[sio],{0}", "parity"), "4");
			this.DDX_Radio(bSave, "rdStop1", string.Format("[sio],{0}", "stop"), "1");
			this.DDX_Radio(bSave, "rdStop2", string.Format("[sio],{0}", "stop"), "2");
			this.DDX_Radio(bSave, "rdFlowNone", string.Format("[sio],{0}", "flow"), "1");
			this.DDX_Radio(bSave, "rdFlowXONXOFF", string.Format("[sio],{0}", "flow"), "2");
			this.DDX_Radio(bSave, "rdFlowEr", string.Format("[sio],{0}", "flow"), "4");

            NumericUpDown udTxWaitValue = (NumericUpDown)this.ControlGet("udTxWait");
            // Text shorter than 4 characters is range-checked; longer text, e.g. "1000", goes to
            // the else branch and is reset to the last accepted value whether saving or loading.
            if (udTxWaitValue.Text.Length < 4)
            {
                //l͎
                uint udTxWaitLimit;
                // Text that can't be parsed becomes uint.MaxValue, so the range check treats it as
                // out of range.
                if (!uint.TryParse(udTxWaitValue.Text, out udTxWaitLimit)) udTxWaitLimit = uint.MaxValue;
                // Only when saving, a value above 255 brings back the last accepted value, e.g.
                // "300" is replaced and "120" is kept.
                if (bSave && (udTxWaitLimit < 0 || udTxWaitLimit > 255))
                {
                    //l̓f[^WȂꍇAȑ̒l
                    udTxWaitValue.Text = decTxWaitOldVal.ToString();
                    udTxWaitValue.Value = decTxWaitOldVal;
                }
            }
            else
            {
                //l4EƂ, i50jlɂȂ̂
                udTxWaitValue.Text = decTxWaitOldVal.ToString();
                udTxWaitValue.Value = decTxWaitOldVal;
            }
            //foɂRbgݒ肷(NumericUpDownRg̒̕XVƃf[^NXV)
            this.DDX_Text(bSave, (Control)udTxWaitValue, string.Format("[sio],{0}", "txwait"));
            // Remembered after the exchange so the next rejected entry can fall back to it.
            decTxWaitOldVal = udTxWaitValue.Value;//yӗ̃foLɂɕύXB

            // eɂ͕KvȂ̂ŁAꉞ΍B
            if (udCtrlAreaAddr.Text.Length >= 2 && udCtrlAreaAddr.Text.Length <= 4)
            {
                uint udCtrlAreaAddrValue;
                if (!uint.TryParse(udCtrlAreaAddr.Text, out udCtrlAreaAddrValue)) udCtrlAreaAddrValue = uint.MaxValue;
                // On save, e.g. "15" is below 20 and is replaced by the last accepted value.
                if (bSave && (udCtrlAreaAddrValue < 20 || udCtrlAreaAddrValue > 9980))
                {
                    udCtrlAreaAddr.Text = decCtrlAreaAddrOldVal.ToString();
                    udCtrlAreaAddr.Value = decCtrlAreaAddrOldVal;
                }
            }
            else
            {
                udCtrlAreaAddr.Text = decCtrlAreaAddrOldVal.ToString();
                udCtrlAreaAddr.Value = decCtrlAreaAddrOldVal;
            }
            this.DDX_Text(bSave, (Control)udCtrlAreaAddr, string.Format("[sio],{0}", "CtrlArea"));
            // The value just exchanged becomes the fallback for the next call.
            decCtrlAreaAddrOldVal = udCtrlAreaAddr.Value;


            // Returns 0 even when a field was reset to its earlier value.
            return 0u;
		}
        #endregion
	}
}
