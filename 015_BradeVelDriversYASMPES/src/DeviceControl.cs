/*
 * Implements an address-entry control for a driver: an on-screen hex keypad edits the address text
 * box, and a type combo supplies the device-type prefix. Setting Group fills the type combo and
 * m_Tbl with the types allowed for that group. DoDataExchange then moves the address between
 * m_api["dev,address"] and the controls: it loads when bSave is false, and validates and stores
 * when it is true. UpdateData wraps that exchange and signals failure, and the Enter button calls
 * it before closing. When m_api["YAS_MPES_STATUS_ALARMCODE"] is "1", three extra word types appear
 * whose address also carries a choice from cbDEVICE and cbCIR.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace BradeVel.Drivers.YAS_MPES
{
	public class DeviceControl : BradeVel.BaseClasses.EditDriver.DriverControl
	{
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button Btn7;
		private System.Windows.Forms.Button BtnDot;
		private System.Windows.Forms.Button BtnEnt;
		private System.Windows.Forms.Button Btn0;
		private System.Windows.Forms.Button Btn3;
		private System.Windows.Forms.Button Btn2;
		private System.Windows.Forms.Button Btn1;
		private System.Windows.Forms.Button Btn6;
		private System.Windows.Forms.Button Btn5;
		private System.Windows.Forms.Button Btn4;
		private System.Windows.Forms.Button Btn9;
		private System.Windows.Forms.Button Btn8;
		private System.Windows.Forms.Button BtnClr;
		private System.Windows.Forms.Button BtnF;
		private System.Windows.Forms.Button BtnE;
		private System.Windows.Forms.Button BtnD;
		private System.Windows.Forms.Button BtnC;
		private System.Windows.Forms.Button BtnB;
		private System.Windows.Forms.Button BtnA;
		private System.Windows.Forms.Button BtnBack;
		private System.Windows.Forms.TextBox EditAddress;
		private System.Windows.Forms.ComboBox ComboDeviceType;
		/// <summary>
		/// Holds "1" to "16", filled on a type change; when a device item is loaded, selected index
		/// n stands for byte 6 value n + 1.
		/// </summary>
		private System.Windows.Forms.ComboBox cbCIR;
		/// <summary>
		/// Two choices whose texts depend on the selected type; when a device item is loaded, its
		/// index equals byte 7.
		/// </summary>
		private System.Windows.Forms.ComboBox cbDEVICE;
		private System.Windows.Forms.Label lbCIR;
		private System.Windows.Forms.Label lbDEVICE;
		/// <summary>
		/// Keys are boxed int type codes and values are the prefix text, e.g. 0x80 to "SB" in the
		/// bit group. DoDataExchange reads it only when loading, and an empty table makes every
		/// exchange fail.
		/// </summary>
		public Hashtable m_Tbl;//バイコードとバイトデバイス文字
        /// <summary>
        /// Native system beep used to signal rejected input; every call here passes 0, which plays
        /// the default sound.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint="MessageBeep")]    
        private static extern int MessageBeep(uint n);
        private System.ComponentModel.IContainer components=null;

        /// <summary>
        /// m_Tbl stays empty until Group is set, so an exchange before that returns failure; the
        /// caret goes to the end of any designer text.
        /// </summary>
        public DeviceControl()
        {
            InitializeComponent();
            m_Tbl = new Hashtable();
            EditAddress.Select(EditAddress.Text.Length, 0);
            EditAddress.Focus();
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing)
                if (components != null)
                    components.Dispose();
            base.Dispose(disposing);
        }
		/// <summary>
		/// Returns 0 on success or the nonzero code from DoDataExchange; a missing m_api gives
		/// 0xFFFFFFFF without touching the controls. On a failed save while visible, the address
		/// text is reselected and a beep sounds so the user can retype.
		/// </summary>
		public override uint UpdateData(bool bSave)
		{
			uint uRC;

			if (m_api == null)
			{
				return unchecked((uint)-1);
			}
			uRC = DoDataExchange(bSave);
			if (uRC != 0)
			{
				if (bSave)
				{
					if (Visible)
					{
						EditAddress.SelectAll();
						EditAddress.Focus();
						MessageBeep(0);
					}
				}
			}

			return uRC;
		}
		

		#region Windows フォーム デザイナで生成されたコード 
		/// <summary>
		/// Every property value is read from the control's resources under "Name.Property" keys, so
		/// sizes, positions and captions are set there. The keypad, address box and type combo sit
		/// in panel1, while cbCIR, cbDEVICE and their labels sit directly on the control.
		/// DoDataExchange relies on this split to hide the extras and shrink the control to
		/// panel1's width.
		/// </summary>
		private void InitializeComponent()
		{
			 System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DeviceControl));
			 this.panel1 = new System.Windows.Forms.Panel();
			 this.Btn7 = new System.Windows.Forms.Button();
			 this.BtnDot = new System.Windows.Forms.Button();
			 this.BtnEnt = new System.Windows.Forms.Button();
			 this.Btn0 = new System.Windows.Forms.Button();
			 this.Btn3 = new System.Windows.Forms.Button();
			 this.Btn2 = new System.Windows.Forms.Button();
			 this.Btn1 = new System.Windows.Forms.Button();
			 this.Btn6 = new System.Windows.Forms.Button();
			 this.Btn5 = new System.Windows.Forms.Button();
			 this.Btn4 = new System.Windows.Forms.Button();
			 this.Btn9 = new System.Windows.Forms.Button();
			 this.Btn8 = new System.Windows.Forms.Button();
			 this.BtnClr = new System.Windows.Forms.Button();
			 this.BtnF = new System.Windows.Forms.Button();
			 this.BtnE = new System.Windows.Forms.Button();
			 this.BtnD = new System.Windows.Forms.Button();
			 this.BtnC = new System.Windows.Forms.Button();
			 this.BtnB = new System.Windows.Forms.Button();
			 this.BtnA = new System.Windows.Forms.Button();
			 this.BtnBack = new System.Windows.Forms.Button();
			 this.EditAddress = new System.Windows.Forms.TextBox();
			 this.ComboDeviceType = new System.Windows.Forms.ComboBox();
			 this.cbCIR = new System.Windows.Forms.ComboBox();
			 this.cbDEVICE = new System.Windows.Forms.ComboBox();
			 this.lbCIR = new System.Windows.Forms.Label();
			 this.lbDEVICE = new System.Windows.Forms.Label();
			 this.panel1.SuspendLayout();
			 this.SuspendLayout();
			 // 
			 // panel1
			 // 
			 this.panel1.AccessibleDescription = resources.GetString("panel1.AccessibleDescription");
			 this.panel1.AccessibleName = resources.GetString("panel1.AccessibleName");
			 this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panel1.Anchor")));
			 this.panel1.AutoScroll = ((bool)(resources.GetObject("panel1.AutoScroll")));
			 this.panel1.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panel1.AutoScrollMargin")));
			 this.panel1.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panel1.AutoScrollMinSize")));
			 this.panel1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel1.BackgroundImage")));
			 this.panel1.Controls.Add(this.Btn7);
			 this.panel1.Controls.Add(this.BtnDot);
			 this.panel1.Controls.Add(this.BtnEnt);
			 this.panel1.Controls.Add(this.Btn0);
			 this.panel1.Controls.Add(this.Btn3);
			 this.panel1.Controls.Add(this.Btn2);
			 this.panel1.Controls.Add(this.Btn1);
			 this.panel1.Controls.Add(this.Btn6);
			 this.panel1.Controls.Add(this.Btn5);
			 this.panel1.Controls.Add(this.Btn4);
			 this.panel1.Controls.Add(this.Btn9);
			 this.panel1.Controls.Add(this.Btn8);
			 this.panel1.Controls.Add(this.BtnClr);
			 this.panel1.Controls.Add(this.BtnF);
			 this.panel1.Controls.Add(this.BtnE);
			 this.panel1.Controls.Add(this.BtnD);
			 this.panel1.Controls.Add(this.BtnC);
			 this.panel1.Controls.Add(this.BtnB);
			 this.panel1.Controls.Add(this.BtnA);
			 this.panel1.Controls.Add(this.BtnBack);
			 this.panel1.Controls.Add(this.EditAddress);
			 this.panel1.Controls.Add(this.ComboDeviceType);
			 this.panel1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panel1.Dock")));
			 this.panel1.Enabled = ((bool)(resources.GetObject("panel1.Enabled")));
			 this.panel1.Font = ((System.Drawing.Font)(resources.GetObject("panel1.Font")));
			 this.panel1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panel1.ImeMode")));
			 this.panel1.Location = ((System.Drawing.Point)(resources.GetObject("panel1.Location")));
			 this.panel1.Name = "panel1";
			 this.panel1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panel1.RightToLeft")));
			 this.panel1.Size = ((System.Drawing.Size)(resources.GetObject("panel1.Size")));
			 this.panel1.TabIndex = ((int)(resources.GetObject("panel1.TabIndex")));
			 this.panel1.Text = resources.GetString("panel1.Text");
			 this.panel1.Visible = ((bool)(resources.GetObject("panel1.Visible")));
			 // 
			 // Btn7
			 // 
			 this.Btn7.AccessibleDescription = resources.GetString("Btn7.AccessibleDescription");
			 this.Btn7.AccessibleName = resources.GetString("Btn7.AccessibleName");
			 this.Btn7.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("Btn7.Anchor")));
			 this.Btn7.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Btn7.BackgroundImage")));
			 this.Btn7.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("Btn7.Dock")));
			 this.Btn7.Enabled = ((bool)(resources.GetObject("Btn7.Enabled")));
			 this.Btn7.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("Btn7.FlatStyle")));
			 this.Btn7.Font = ((System.Drawing.Font)(resources.GetObject("Btn7.Font")));
			 this.Btn7.Image = ((System.Drawing.Image)(resources.GetObject("Btn7.Image")));
			 this.Btn7.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("Btn7.ImageAlign")));
			 this.Btn7.ImageIndex = ((int)(resources.GetObject("Btn7.ImageIndex")));
			 this.Btn7.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("Btn7.ImeMode")));
			 this.Btn7.Location = ((System.Drawing.Point)(resources.GetObject("Btn7.Location")));
			 this.Btn7.Name = "Btn7";
			 this.Btn7.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("Btn7.RightToLeft")));
			 this.Btn7.Size = ((System.Drawing.Size)(resources.GetObject("Btn7.Size")));
			 this.Btn7.TabIndex = ((int)(resources.GetObject("Btn7.TabIndex")));
			 this.Btn7.Text = resources.GetString("Btn7.Text");
			 this.Btn7.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("Btn7.TextAlign")));
			 this.Btn7.Visible = ((bool)(resources.GetObject("Btn7.Visible")));
			 this.Btn7.Click += new System.EventHandler(this.Btn7_Click);
			 // 
			 // BtnDot
			 // 
			 this.BtnDot.AccessibleDescription = resources.GetString("BtnDot.AccessibleDescription");
			 this.BtnDot.AccessibleName = resources.GetString("BtnDot.AccessibleName");
			 this.BtnDot.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("BtnDot.Anchor")));
			 this.BtnDot.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("BtnDot.BackgroundImage")));
			 this.BtnDot.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("BtnDot.Dock")));
			 this.BtnDot.Enabled = ((bool)(resources.GetObject("BtnDot.Enabled")));
			 this.BtnDot.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("BtnDot.FlatStyle")));
			 this.BtnDot.Font = ((System.Drawing.Font)(resources.GetObject("BtnDot.Font")));
			 this.BtnDot.Image = ((System.Drawing.Image)(resources.GetObject("BtnDot.Image")));
			 this.BtnDot.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("BtnDot.ImageAlign")));
			 this.BtnDot.ImageIndex = ((int)(resources.GetObject("BtnDot.ImageIndex")));
			 this.BtnDot.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("BtnDot.ImeMode")));
			 this.BtnDot.Location = ((System.Drawing.Point)(resources.GetObject("BtnDot.Location")));
			 this.BtnDot.Name = "BtnDot";
			 this.BtnDot.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("BtnDot.RightToLeft")));
			 this.BtnDot.Size = ((System.Drawing.Size)(resources.GetObject("BtnDot.Size")));
			 this.BtnDot.TabIndex = ((int)(resources.GetObject("BtnDot.TabIndex")));
			 this.BtnDot.Text = resources.GetString("BtnDot.Text");
			 this.BtnDot.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("BtnDot.TextAlign")));
			 this.BtnDot.Visible = ((bool)(resources.GetObject("BtnDot.Visible")));
			 this.BtnDot.Click += new System.EventHandler(this.BtnDot_Click);
			 // 
			 // BtnEnt
			 // 
			 this.BtnEnt.AccessibleDescription = resources.GetString("BtnEnt.AccessibleDescription");
			 this.BtnEnt.AccessibleName = resources.GetString("BtnEnt.AccessibleName");
			 this.BtnEnt.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("BtnEnt.Anchor")));
			 this.BtnEnt.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("BtnEnt.BackgroundImage")));
			 this.BtnEnt.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("BtnEnt.Dock")));
			 this.BtnEnt.Enabled = ((bool)(resources.GetObject("BtnEnt.Enabled")));
			 this.BtnEnt.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("BtnEnt.FlatStyle")));
			 this.BtnEnt.Font = ((System.Drawing.Font)(resources.GetObject("BtnEnt.Font")));
			 this.BtnEnt.Image = ((System.Drawing.Image)(resources.GetObject("BtnEnt.Image")));
			 this.BtnEnt.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("BtnEnt.ImageAlign")));
			 this.BtnEnt.ImageIndex = ((int)(resources.GetObject("BtnEnt.ImageIndex")));
			 this.BtnEnt.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("BtnEnt.ImeMode")));
			 this.BtnEnt.Location = ((System.Drawing.Point)(resources.GetObject("BtnEnt.Location")));
			 this.BtnEnt.Name = "BtnEnt";
			 this.BtnEnt.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("BtnEnt.RightToLeft")));
			 this.BtnEnt.Size = ((System.Drawing.Size)(resources.GetObject("BtnEnt.Size")));
			 this.BtnEnt.TabIndex = ((int)(resources.GetObject("BtnEnt.TabIndex")));
			 this.BtnEnt.Text = resources.GetString("BtnEnt.Text");
			 this.BtnEnt.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("BtnEnt.TextAlign")));
			 this.BtnEnt.Visible = ((bool)(resources.GetObject("BtnEnt.Visible")));
			 this.BtnEnt.Click += new System.EventHandler(this.BtnEnt_Click);
			 // 
			 // Btn0
			 // 
			 this.Btn0.AccessibleDescription = resources.GetString("Btn0.AccessibleDescription");
			 this.Btn0.AccessibleName = resources.GetString("Btn0.AccessibleName");
			 this.Btn0.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("Btn0.Anchor")));
			 this.Btn0.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Btn0.BackgroundImage")));
			 this.Btn0.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("Btn0.Dock")));
			 this.Btn0.Enabled = ((bool)(resources.GetObject("Btn0.Enabled")));
			 this.Btn0.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("Btn0.FlatStyle")));
			 this.Btn0.Font = ((System.Drawing.Font)(resources.GetObject("Btn0.Font")));
			 this.Btn0.Image = ((System.Drawing.Image)(resources.GetObject("Btn0.Image")));
			 this.Btn0.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("Btn0.ImageAlign")));
			 this.Btn0.ImageIndex = ((int)(resources.GetObject("Btn0.ImageIndex")));
			 this.Btn0.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("Btn0.ImeMode")));
			 this.Btn0.Location = ((System.Drawing.Point)(resources.GetObject("Btn0.Location")));
			 this.Btn0.Name = "Btn0";
			 this.Btn0.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("Btn0.RightToLeft")));
			 this.Btn0.Size = ((System.Drawing.Size)(resources.GetObject("Btn0.Size")));
			 this.Btn0.TabIndex = ((int)(resources.GetObject("Btn0.TabIndex")));
			 this.Btn0.Text = resources.GetString("Btn0.Text");
			 this.Btn0.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("Btn0.TextAlign")));
			 this.Btn0.Visible = ((bool)(resources.GetObject("Btn0.Visible")));
			 this.Btn0.Click += new System.EventHandler(this.Btn0_Click);
			 // 
			 // Btn3
			 // 
			 this.Btn3.AccessibleDescription = resources.GetString("Btn3.AccessibleDescription");
			 this.Btn3.AccessibleName = resources.GetString("Btn3.AccessibleName");
			 this.Btn3.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("Btn3.Anchor")));
			 this.Btn3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Btn3.BackgroundImage")));
			 this.Btn3.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("Btn3.Dock")));
			 this.Btn3.Enabled = ((bool)(resources.GetObject("Btn3.Enabled")));
			 this.Btn3.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("Btn3.FlatStyle")));
			 this.Btn3.Font = ((System.Drawing.Font)(resources.GetObject("Btn3.Font")));
			 this.Btn3.Image = ((System.Drawing.Image)(resources.GetObject("Btn3.Image")));
			 this.Btn3.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("Btn3.ImageAlign")));
			 this.Btn3.ImageIndex = ((int)(resources.GetObject("Btn3.ImageIndex")));
			 this.Btn3.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("Btn3.ImeMode")));
			 this.Btn3.Location = ((System.Drawing.Point)(resources.GetObject("Btn3.Location")));
			 this.Btn3.Name = "Btn3";
			 this.Btn3.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("Btn3.RightToLeft")));
			 this.Btn3.Size = ((System.Drawing.Size)(resources.GetObject("Btn3.Size")));
			 this.Btn3.TabIndex = ((int)(resources.GetObject("Btn3.TabIndex")));
			 this.Btn3.Text = resources.GetString("Btn3.Text");
			 this.Btn3.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("Btn3.TextAlign")));
			 this.Btn3.Visible = ((bool)(resources.GetObject("Btn3.Visible")));
			 this.Btn3.Click += new System.EventHandler(this.Btn3_Click);
			 // 
			 // Btn2
			 // 
			 this.Btn2.AccessibleDescription = resources.GetString("Btn2.AccessibleDescription");
			 this.Btn2.AccessibleName = resources.GetString("Btn2.AccessibleName");
			 this.Btn2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("Btn2.Anchor")));
			 this.Btn2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Btn2.BackgroundImage")));
			 this.Btn2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("Btn2.Dock")));
			 this.Btn2.Enabled = ((bool)(resources.GetObject("Btn2.Enabled")));
			 this.Btn2.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("Btn2.FlatStyle")));
			 this.Btn2.Font = ((System.Drawing.Font)(resources.GetObject("Btn2.Font")));
			 this.Btn2.Image = ((System.Drawing.Image)(resources.GetObject("Btn2.Image")));
			 this.Btn2.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("Btn2.ImageAlign")));
			 this.Btn2.ImageIndex = ((int)(resources.GetObject("Btn2.ImageIndex")));
			 this.Btn2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("Btn2.ImeMode")));
			 this.Btn2.Location = ((System.Drawing.Point)(resources.GetObject("Btn2.Location")));
			 this.Btn2.Name = "Btn2";
			 this.Btn2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("Btn2.RightToLeft")));
			 this.Btn2.Size = ((System.Drawing.Size)(resources.GetObject("Btn2.Size")));
			 this.Btn2.TabIndex = ((int)(resources.GetObject("Btn2.TabIndex")));
			 this.Btn2.Text = resources.GetString("Btn2.Text");
			 this.Btn2.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("Btn2.TextAlign")));
			 this.Btn2.Visible = ((bool)(resources.GetObject("Btn2.Visible")));
			 this.Btn2.Click += new System.EventHandler(this.Btn2_Click);
			 // 
			 // Btn1
			 // 
			 this.Btn1.AccessibleDescription = resources.GetString("Btn1.AccessibleDescription");
			 this.Btn1.AccessibleName = resources.GetString("Btn1.AccessibleName");
			 this.Btn1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("Btn1.Anchor")));
			 this.Btn1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Btn1.BackgroundImage")));
			 this.Btn1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("Btn1.Dock")));
			 this.Btn1.Enabled = ((bool)(resources.GetObject("Btn1.Enabled")));
			 this.Btn1.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("Btn1.FlatStyle")));
			 this.Btn1.Font = ((System.Drawing.Font)(resources.GetObject("Btn1.Font")));
			 this.Btn1.Image = ((System.Drawing.Image)(resources.GetObject("Btn1.Image")));
			 this.Btn1.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("Btn1.ImageAlign")));
			 this.Btn1.ImageIndex = ((int)(resources.GetObject("Btn1.ImageIndex")));
			 this.Btn1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("Btn1.ImeMode")));
			 this.Btn1.Location = ((System.Drawing.Point)(resources.GetObject("Btn1.Location")));
			 this.Btn1.Name = "Btn1";
			 this.Btn1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("Btn1.RightToLeft")));
			 this.Btn1.Size = ((System.Drawing.Size)(resources.GetObject("Btn1.Size")));
			 this.Btn1.TabIndex = ((int)(resources.GetObject("Btn1.TabIndex")));
			 this.Btn1.Text = resources.GetString("Btn1.Text");
			 this.Btn1.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("Btn1.TextAlign")));
			 this.Btn1.Visible = ((bool)(resources.GetObject("Btn1.Visible")));
			 this.Btn1.Click += new System.EventHandler(this.Btn1_Click);
			 // 
			 // Btn6
			 // 
			 this.Btn6.AccessibleDescription = resources.GetString("Btn6.AccessibleDescription");
			 this.Btn6.AccessibleName = resources.GetString("Btn6.AccessibleName");
			 this.Btn6.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("Btn6.Anchor")));
			 this.Btn6.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Btn6.BackgroundImage")));
			 this.Btn6.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("Btn6.Dock")));
			 this.Btn6.Enabled = ((bool)(resources.GetObject("Btn6.Enabled")));
			 this.Btn6.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("Btn6.FlatStyle")));
			 this.Btn6.Font = ((System.Drawing.Font)(resources.GetObject("Btn6.Font")));
			 this.Btn6.Image = ((System.Drawing.Image)(resources.GetObject("Btn6.Image")));
			 this.Btn6.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("Btn6.ImageAlign")));
			 this.Btn6.ImageIndex = ((int)(resources.GetObject("Btn6.ImageIndex")));
			 this.Btn6.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("Btn6.ImeMode")));
			 this.Btn6.Location = ((System.Drawing.Point)(resources.GetObject("Btn6.Location")));
			 this.Btn6.Name = "Btn6";
			 this.Btn6.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("Btn6.RightToLeft")));
			 this.Btn6.Size = ((System.Drawing.Size)(resources.GetObject("Btn6.Size")));
			 this.Btn6.TabIndex = ((int)(resources.GetObject("Btn6.TabIndex")));
			 this.Btn6.Text = resources.GetString("Btn6.Text");
			 this.Btn6.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("Btn6.TextAlign")));
			 this.Btn6.Visible = ((bool)(resources.GetObject("Btn6.Visible")));
			 this.Btn6.Click += new System.EventHandler(this.Btn6_Click);
			 // 
			 // Btn5
			 // 
			 this.Btn5.AccessibleDescription = resources.GetString("Btn5.AccessibleDescription");
			 this.Btn5.AccessibleName = resources.GetString("Btn5.AccessibleName");
			 this.Btn5.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("Btn5.Anchor")));
			 this.Btn5.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Btn5.BackgroundImage")));
			 this.Btn5.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("Btn5.Dock")));
			 this.Btn5.Enabled = ((bool)(resources.GetObject("Btn5.Enabled")));
			 this.Btn5.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("Btn5.FlatStyle")));
			 this.Btn5.Font = ((System.Drawing.Font)(resources.GetObject("Btn5.Font")));
			 this.Btn5.Image = ((System.Drawing.Image)(resources.GetObject("Btn5.Image")));
			 this.Btn5.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("Btn5.ImageAlign")));
			 this.Btn5.ImageIndex = ((int)(resources.GetObject("Btn5.ImageIndex")));
			 this.Btn5.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("Btn5.ImeMode")));
			 this.Btn5.Location = ((System.Drawing.Point)(resources.GetObject("Btn5.Location")));
			 this.Btn5.Name = "Btn5";
			 this.Btn5.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("Btn5.RightToLeft")));
			 this.Btn5.Size = ((System.Drawing.Size)(resources.GetObject("Btn5.Size")));
			 this.Btn5.TabIndex = ((int)(resources.GetObject("Btn5.TabIndex")));
			 this.Btn5.Text = resources.GetString("Btn5.Text");
			 this.Btn5.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("Btn5.TextAlign")));
			 this.Btn5.Visible = ((bool)(resources.GetObject("Btn5.Visible")));
			 this.Btn5.Click += new System.EventHandler(this.Btn5_Click);
			 // 
			 // Btn4
			 // 
			 this.Btn4.AccessibleDescription = resources.GetString("Btn4.AccessibleDescription");
			 this.Btn4.AccessibleName = resources.GetString("Btn4.AccessibleName");
			 this.Btn4.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("Btn4.Anchor")));
			 this.Btn4.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Btn4.BackgroundImage")));
			 this.Btn4.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("Btn4.Dock")));
			 this.Btn4.Enabled = ((bool)(resources.GetObject("Btn4.Enabled")));
			 this.Btn4.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("Btn4.FlatStyle")));
			 this.Btn4.Font = ((System.Drawing.Font)(resources.GetObject("Btn4.Font")));
			 this.Btn4.Image = ((System.Drawing.Image)(resources.GetObject("Btn4.Image")));
			 this.Btn4.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("Btn4.ImageAlign")));
			 this.Btn4.ImageIndex = ((int)(resources.GetObject("Btn4.ImageIndex")));
			 this.Btn4.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("Btn4.ImeMode")));
			 this.Btn4.Location = ((System.Drawing.Point)(resources.GetObject("Btn4.Location")));
			 this.Btn4.Name = "Btn4";
			 this.Btn4.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("Btn4.RightToLeft")));
			 this.Btn4.Size = ((System.Drawing.Size)(resources.GetObject("Btn4.Size")));
			 this.Btn4.TabIndex = ((int)(resources.GetObject("Btn4.TabIndex")));
			 this.Btn4.Text = resources.GetString("Btn4.Text");
			 this.Btn4.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("Btn4.TextAlign")));
			 this.Btn4.Visible = ((bool)(resources.GetObject("Btn4.Visible")));
			 this.Btn4.Click += new System.EventHandler(this.Btn4_Click);
			 // 
			 // Btn9
			 // 
			 this.Btn9.AccessibleDescription = resources.GetString("Btn9.AccessibleDescription");
			 this.Btn9.AccessibleName = resources.GetString("Btn9.AccessibleName");
			 this.Btn9.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("Btn9.Anchor")));
			 this.Btn9.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Btn9.BackgroundImage")));
			 this.Btn9.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("Btn9.Dock")));
			 this.Btn9.Enabled = ((bool)(resources.GetObject("Btn9.Enabled")));
			 this.Btn9.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("Btn9.FlatStyle")));
			 this.Btn9.Font = ((System.Drawing.Font)(resources.GetObject("Btn9.Font")));
			 this.Btn9.Image = ((System.Drawing.Image)(resources.GetObject("Btn9.Image")));
			 this.Btn9.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("Btn9.ImageAlign")));
			 this.Btn9.ImageIndex = ((int)(resources.GetObject("Btn9.ImageIndex")));
			 this.Btn9.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("Btn9.ImeMode")));
			 this.Btn9.Location = ((System.Drawing.Point)(resources.GetObject("Btn9.Location")));
			 this.Btn9.Name = "Btn9";
			 this.Btn9.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("Btn9.RightToLeft")));
			 this.Btn9.Size = ((System.Drawing.Size)(resources.GetObject("Btn9.Size")));
			 this.Btn9.TabIndex = ((int)(resources.GetObject("Btn9.TabIndex")));
			 this.Btn9.Text = resources.GetString("Btn9.Text");
			 this.Btn9.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("Btn9.TextAlign")));
			 this.Btn9.Visible = ((bool)(resources.GetObject("Btn9.Visible")));
			 this.Btn9.Click += new System.EventHandler(this.Btn9_Click);
			 // 
			 // Btn8
			 // 
			 this.Btn8.AccessibleDescription = resources.GetString("Btn8.AccessibleDescription");
			 this.Btn8.AccessibleName = resources.GetString("Btn8.AccessibleName");
			 this.Btn8.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("Btn8.Anchor")));
			 this.Btn8.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Btn8.BackgroundImage")));
			 this.Btn8.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("Btn8.Dock")));
			 this.Btn8.Enabled = ((bool)(resources.GetObject("Btn8.Enabled")));
			 this.Btn8.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("Btn8.FlatStyle")));
			 this.Btn8.Font = ((System.Drawing.Font)(resources.GetObject("Btn8.Font")));
			 this.Btn8.Image = ((System.Drawing.Image)(resources.GetObject("Btn8.Image")));
			 this.Btn8.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("Btn8.ImageAlign")));
			 this.Btn8.ImageIndex = ((int)(resources.GetObject("Btn8.ImageIndex")));
			 this.Btn8.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("Btn8.ImeMode")));
			 this.Btn8.Location = ((System.Drawing.Point)(resources.GetObject("Btn8.Location")));
			 this.Btn8.Name = "Btn8";
			 this.Btn8.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("Btn8.RightToLeft")));
			 this.Btn8.Size = ((System.Drawing.Size)(resources.GetObject("Btn8.Size")));
			 this.Btn8.TabIndex = ((int)(resources.GetObject("Btn8.TabIndex")));
			 this.Btn8.Text = resources.GetString("Btn8.Text");
			 this.Btn8.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("Btn8.TextAlign")));
			 this.Btn8.Visible = ((bool)(resources.GetObject("Btn8.Visible")));
			 this.Btn8.Click += new System.EventHandler(this.Btn8_Click);
			 // 
			 // BtnClr
			 // 
			 this.BtnClr.AccessibleDescription = resources.GetString("BtnClr.AccessibleDescription");
			 this.BtnClr.AccessibleName = resources.GetString("BtnClr.AccessibleName");
			 this.BtnClr.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("BtnClr.Anchor")));
			 this.BtnClr.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("BtnClr.BackgroundImage")));
			 this.BtnClr.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("BtnClr.Dock")));
			 this.BtnClr.Enabled = ((bool)(resources.GetObject("BtnClr.Enabled")));
			 this.BtnClr.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("BtnClr.FlatStyle")));
			 this.BtnClr.Font = ((System.Drawing.Font)(resources.GetObject("BtnClr.Font")));
			 this.BtnClr.Image = ((System.Drawing.Image)(resources.GetObject("BtnClr.Image")));
			 this.BtnClr.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("BtnClr.ImageAlign")));
			 this.BtnClr.ImageIndex = ((int)(resources.GetObject("BtnClr.ImageIndex")));
			 this.BtnClr.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("BtnClr.ImeMode")));
			 this.BtnClr.Location = ((System.Drawing.Point)(resources.GetObject("BtnClr.Location")));
			 this.BtnClr.Name = "BtnClr";
			 this.BtnClr.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("BtnClr.RightToLeft")));
			 this.BtnClr.Size = ((System.Drawing.Size)(resources.GetObject("BtnClr.Size")));
			 this.BtnClr.TabIndex = ((int)(resources.GetObject("BtnClr.TabIndex")));
			 this.BtnClr.Text = resources.GetString("BtnClr.Text");
			 this.BtnClr.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("BtnClr.TextAlign")));
			 this.BtnClr.Visible = ((bool)(resources.GetObject("BtnClr.Visible")));
			 this.BtnClr.Click += new System.EventHandler(this.BtnClr_Click);
			 // 
			 // BtnF
			 // 
			 this.BtnF.AccessibleDescription = resources.GetString("BtnF.AccessibleDescription");
			 this.BtnF.AccessibleName = resources.GetString("BtnF.AccessibleName");
			 this.BtnF.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("BtnF.Anchor")));
			 this.BtnF.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("BtnF.BackgroundImage")));
			 this.BtnF.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("BtnF.Dock")));
			 this.BtnF.Enabled = ((bool)(resources.GetObject("BtnF.Enabled")));
			 this.BtnF.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("BtnF.FlatStyle")));
			 this.BtnF.Font = ((System.Drawing.Font)(resources.GetObject("BtnF.Font")));
			 this.BtnF.Image = ((System.Drawing.Image)(resources.GetObject("BtnF.Image")));
			 this.BtnF.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("BtnF.ImageAlign")));
			 this.BtnF.ImageIndex = ((int)(resources.GetObject("BtnF.ImageIndex")));
			 this.BtnF.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("BtnF.ImeMode")));
			 this.BtnF.Location = ((System.Drawing.Point)(resources.GetObject("BtnF.Location")));
			 this.BtnF.Name = "BtnF";
			 this.BtnF.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("BtnF.RightToLeft")));
			 this.BtnF.Size = ((System.Drawing.Size)(resources.GetObject("BtnF.Size")));
			 this.BtnF.TabIndex = ((int)(resources.GetObject("BtnF.TabIndex")));
			 this.BtnF.Text = resources.GetString("BtnF.Text");
			 this.BtnF.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("BtnF.TextAlign")));
			 this.BtnF.Visible = ((bool)(resources.GetObject("BtnF.Visible")));
			 this.BtnF.Click += new System.EventHandler(this.BtnF_Click);
			 // 
			 // BtnE
			 // 
			 this.BtnE.AccessibleDescription = resources.GetString("BtnE.AccessibleDescription");
			 this.BtnE.AccessibleName = resources.GetString("BtnE.AccessibleName");
			 this.BtnE.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("BtnE.Anchor")));
			 this.BtnE.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("BtnE.BackgroundImage")));
			 this.BtnE.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("BtnE.Dock")));
			 this.BtnE.Enabled = ((bool)(resources.GetObject("BtnE.Enabled")));
			 this.BtnE.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("BtnE.FlatStyle")));
			 this.BtnE.Font = ((System.Drawing.Font)(resources.GetObject("BtnE.Font")));
			 this.BtnE.Image = ((System.Drawing.Image)(resources.GetObject("BtnE.Image")));
			 this.BtnE.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("BtnE.ImageAlign")));
			 this.BtnE.ImageIndex = ((int)(resources.GetObject("BtnE.ImageIndex")));
			 this.BtnE.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("BtnE.ImeMode")));
			 this.BtnE.Location = ((System.Drawing.Point)(resources.GetObject("BtnE.Location")));
			 this.BtnE.Name = "BtnE";
			 this.BtnE.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("BtnE.RightToLeft")));
			 this.BtnE.Size = ((System.Drawing.Size)(resources.GetObject("BtnE.Size")));
			 this.BtnE.TabIndex = ((int)(resources.GetObject("BtnE.TabIndex")));
			 this.BtnE.Text = resources.GetString("BtnE.Text");
			 this.BtnE.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("BtnE.TextAlign")));
			 this.BtnE.Visible = ((bool)(resources.GetObject("BtnE.Visible")));
			 this.BtnE.Click += new System.EventHandler(this.BtnE_Click);
			 // 
			 // BtnD
			 // 
			 this.BtnD.AccessibleDescription = resources.GetString("BtnD.AccessibleDescription");
			 this.BtnD.AccessibleName = resources.GetString("BtnD.AccessibleName");
			 this.BtnD.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("BtnD.Anchor")));
			 this.BtnD.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("BtnD.BackgroundImage")));
			 this.BtnD.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("BtnD.Dock")));
			 this.BtnD.Enabled = ((bool)(resources.GetObject("BtnD.Enabled")));
			 this.BtnD.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("BtnD.FlatStyle")));
			 this.BtnD.Font = ((System.Drawing.Font)(resources.GetObject("BtnD.Font")));
			 this.BtnD.Image = ((System.Drawing.Image)(resources.GetObject("BtnD.Image")));
			 this.BtnD.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("BtnD.ImageAlign")));
			 this.BtnD.ImageIndex = ((int)(resources.GetObject("BtnD.ImageIndex")));
			 this.BtnD.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("BtnD.ImeMode")));
			 this.BtnD.Location = ((System.Drawing.Point)(resources.GetObject("BtnD.Location")));
			 this.BtnD.Name = "BtnD";
			 this.BtnD.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("BtnD.RightToLeft")));
			 this.BtnD.Size = ((System.Drawing.Size)(resources.GetObject("BtnD.Size")));
			 this.BtnD.TabIndex = ((int)(resources.GetObject("BtnD.TabIndex")));
			 this.BtnD.Text = resources.GetString("BtnD.Text");
			 this.BtnD.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("BtnD.TextAlign")));
			 this.BtnD.Visible = ((bool)(resources.GetObject("BtnD.Visible")));
			 this.BtnD.Click += new System.EventHandler(this.BtnD_Click);
			 // 
			 // BtnC
			 // 
			 this.BtnC.AccessibleDescription = resources.GetString("BtnC.AccessibleDescription");
			 this.BtnC.AccessibleName = resources.GetString("BtnC.AccessibleName");
			 this.BtnC.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("BtnC.Anchor")));
			 this.BtnC.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("BtnC.BackgroundImage")));
			 this.BtnC.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("BtnC.Dock")));
			 this.BtnC.Enabled = ((bool)(resources.GetObject("BtnC.Enabled")));
			 this.BtnC.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("BtnC.FlatStyle")));
			 this.BtnC.Font = ((System.Drawing.Font)(resources.GetObject("BtnC.Font")));
			 this.BtnC.Image = ((System.Drawing.Image)(resources.GetObject("BtnC.Image")));
			 this.BtnC.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("BtnC.ImageAlign")));
			 this.BtnC.ImageIndex = ((int)(resources.GetObject("BtnC.ImageIndex")));
			 this.BtnC.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("BtnC.ImeMode")));
			 this.BtnC.Location = ((System.Drawing.Point)(resources.GetObject("BtnC.Location")));
			 this.BtnC.Name = "BtnC";
			 this.BtnC.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("BtnC.RightToLeft")));
			 this.BtnC.Size = ((System.Drawing.Size)(resources.GetObject("BtnC.Size")));
			 this.BtnC.TabIndex = ((int)(resources.GetObject("BtnC.TabIndex")));
			 this.BtnC.Text = resources.GetString("BtnC.Text");
			 this.BtnC.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("BtnC.TextAlign")));
			 this.BtnC.Visible = ((bool)(resources.GetObject("BtnC.Visible")));
			 this.BtnC.Click += new System.EventHandler(this.BtnC_Click);
			 // 
			 // BtnB
			 // 
			 this.BtnB.AccessibleDescription = resources.GetString("BtnB.AccessibleDescription");
			 this.BtnB.AccessibleName = resources.GetString("BtnB.AccessibleName");
			 this.BtnB.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("BtnB.Anchor")));
			 this.BtnB.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("BtnB.BackgroundImage")));
			 this.BtnB.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("BtnB.Dock")));
			 this.BtnB.Enabled = ((bool)(resources.GetObject("BtnB.Enabled")));
			 this.BtnB.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("BtnB.FlatStyle")));
			 this.BtnB.Font = ((System.Drawing.Font)(resources.GetObject("BtnB.Font")));
			 this.BtnB.Image = ((System.Drawing.Image)(resources.GetObject("BtnB.Image")));
			 this.BtnB.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("BtnB.ImageAlign")));
			 this.BtnB.ImageIndex = ((int)(resources.GetObject("BtnB.ImageIndex")));
			 this.BtnB.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("BtnB.ImeMode")));
			 this.BtnB.Location = ((System.Drawing.Point)(resources.GetObject("BtnB.Location")));
			 this.BtnB.Name = "BtnB";
			 this.BtnB.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("BtnB.RightToLeft")));
			 this.BtnB.Size = ((System.Drawing.Size)(resources.GetObject("BtnB.Size")));
			 this.BtnB.TabIndex = ((int)(resources.GetObject("BtnB.TabIndex")));
			 this.BtnB.Text = resources.GetString("BtnB.Text");
			 this.BtnB.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("BtnB.TextAlign")));
			 this.BtnB.Visible = ((bool)(resources.GetObject("BtnB.Visible")));
			 this.BtnB.Click += new System.EventHandler(this.BtnB_Click);
			 // 
			 // BtnA
			 // 
			 this.BtnA.AccessibleDescription = resources.GetString("BtnA.AccessibleDescription");
			 this.BtnA.AccessibleName = resources.GetString("BtnA.AccessibleName");
			 this.BtnA.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("BtnA.Anchor")));
			 this.BtnA.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("BtnA.BackgroundImage")));
			 this.BtnA.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("BtnA.Dock")));
			 this.BtnA.Enabled = ((bool)(resources.GetObject("BtnA.Enabled")));
			 this.BtnA.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("BtnA.FlatStyle")));
			 this.BtnA.Font = ((System.Drawing.Font)(resources.GetObject("BtnA.Font")));
			 this.BtnA.Image = ((System.Drawing.Image)(resources.GetObject("BtnA.Image")));
			 this.BtnA.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("BtnA.ImageAlign")));
			 this.BtnA.ImageIndex = ((int)(resources.GetObject("BtnA.ImageIndex")));
			 this.BtnA.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("BtnA.ImeMode")));
			 this.BtnA.Location = ((System.Drawing.Point)(resources.GetObject("BtnA.Location")));
			 this.BtnA.Name = "BtnA";
			 this.BtnA.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("BtnA.RightToLeft")));
			 this.BtnA.Size = ((System.Drawing.Size)(resources.GetObject("BtnA.Size")));
			 this.BtnA.TabIndex = ((int)(resources.GetObject("BtnA.TabIndex")));
			 this.BtnA.Text = resources.GetString("BtnA.Text");
			 this.BtnA.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("BtnA.TextAlign")));
			 this.BtnA.Visible = ((bool)(resources.GetObject("BtnA.Visible")));
			 this.BtnA.Click += new System.EventHandler(this.BtnA_Click);
			 // 
			 // BtnBack
			 // 
			 this.BtnBack.AccessibleDescription = resources.GetString("BtnBack.AccessibleDescription");
			 this.BtnBack.AccessibleName = resources.GetString("BtnBack.AccessibleName");
			 this.BtnBack.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("BtnBack.Anchor")));
			 this.BtnBack.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("BtnBack.BackgroundImage")));
			 this.BtnBack.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("BtnBack.Dock")));
			 this.BtnBack.Enabled = ((bool)(resources.GetObject("BtnBack.Enabled")));
			 this.BtnBack.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("BtnBack.FlatStyle")));
			 this.BtnBack.Font = ((System.Drawing.Font)(resources.GetObject("BtnBack.Font")));
			 this.BtnBack.Image = ((System.Drawing.Image)(resources.GetObject("BtnBack.Image")));
			 this.BtnBack.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("BtnBack.ImageAlign")));
			 this.BtnBack.ImageIndex = ((int)(resources.GetObject("BtnBack.ImageIndex")));
			 this.BtnBack.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("BtnBack.ImeMode")));
			 this.BtnBack.Location = ((System.Drawing.Point)(resources.GetObject("BtnBack.Location")));
			 this.BtnBack.Name = "BtnBack";
			 this.BtnBack.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("BtnBack.RightToLeft")));
			 this.BtnBack.Size = ((System.Drawing.Size)(resources.GetObject("BtnBack.Size")));
			 this.BtnBack.TabIndex = ((int)(resources.GetObject("BtnBack.TabIndex")));
			 this.BtnBack.Text = resources.GetString("BtnBack.Text");
			 this.BtnBack.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("BtnBack.TextAlign")));
			 this.BtnBack.Visible = ((bool)(resources.GetObject("BtnBack.Visible")));
			 this.BtnBack.Click += new System.EventHandler(this.BtnBack_Click);
			 // 
			 // EditAddress
			 // 
			 this.EditAddress.AccessibleDescription = resources.GetString("EditAddress.AccessibleDescription");
			 this.EditAddress.AccessibleName = resources.GetString("EditAddress.AccessibleName");
			 this.EditAddress.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("EditAddress.Anchor")));
			 this.EditAddress.AutoSize = ((bool)(resources.GetObject("EditAddress.AutoSize")));
			 this.EditAddress.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("EditAddress.BackgroundImage")));
			 this.EditAddress.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("EditAddress.Dock")));
			 this.EditAddress.Enabled = ((bool)(resources.GetObject("EditAddress.Enabled")));
			 this.EditAddress.Font = ((System.Drawing.Font)(resources.GetObject("EditAddress.Font")));
			 this.EditAddress.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("EditAddress.ImeMode")));
			 this.EditAddress.Location = ((System.Drawing.Point)(resources.GetObject("EditAddress.Location")));
			 this.EditAddress.MaxLength = ((int)(resources.GetObject("EditAddress.MaxLength")));
			 this.EditAddress.Multiline = ((bool)(resources.GetObject("EditAddress.Multiline")));
			 this.EditAddress.Name = "EditAddress";
			 this.EditAddress.PasswordChar = ((char)(resources.GetObject("EditAddress.PasswordChar")));
			 this.EditAddress.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("EditAddress.RightToLeft")));
			 this.EditAddress.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("EditAddress.ScrollBars")));
			 this.EditAddress.Size = ((System.Drawing.Size)(resources.GetObject("EditAddress.Size")));
			 this.EditAddress.TabIndex = ((int)(resources.GetObject("EditAddress.TabIndex")));
			 this.EditAddress.Text = resources.GetString("EditAddress.Text");
			 this.EditAddress.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("EditAddress.TextAlign")));
			 this.EditAddress.Visible = ((bool)(resources.GetObject("EditAddress.Visible")));
			 this.EditAddress.WordWrap = ((bool)(resources.GetObject("EditAddress.WordWrap")));
			 // 
			 // ComboDeviceType
			 // 
			 this.ComboDeviceType.AccessibleDescription = resources.GetString("ComboDeviceType.AccessibleDescription");
			 this.ComboDeviceType.AccessibleName = resources.GetString("ComboDeviceType.AccessibleName");
			 this.ComboDeviceType.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("ComboDeviceType.Anchor")));
			 this.ComboDeviceType.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ComboDeviceType.BackgroundImage")));
			 this.ComboDeviceType.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("ComboDeviceType.Dock")));
			 this.ComboDeviceType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			 this.ComboDeviceType.Enabled = ((bool)(resources.GetObject("ComboDeviceType.Enabled")));
			 this.ComboDeviceType.Font = ((System.Drawing.Font)(resources.GetObject("ComboDeviceType.Font")));
			 this.ComboDeviceType.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("ComboDeviceType.ImeMode")));
			 this.ComboDeviceType.IntegralHeight = ((bool)(resources.GetObject("ComboDeviceType.IntegralHeight")));
			 this.ComboDeviceType.ItemHeight = ((int)(resources.GetObject("ComboDeviceType.ItemHeight")));
			 this.ComboDeviceType.Location = ((System.Drawing.Point)(resources.GetObject("ComboDeviceType.Location")));
			 this.ComboDeviceType.MaxDropDownItems = ((int)(resources.GetObject("ComboDeviceType.MaxDropDownItems")));
			 this.ComboDeviceType.MaxLength = ((int)(resources.GetObject("ComboDeviceType.MaxLength")));
			 this.ComboDeviceType.Name = "ComboDeviceType";
			 this.ComboDeviceType.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("ComboDeviceType.RightToLeft")));
			 this.ComboDeviceType.Size = ((System.Drawing.Size)(resources.GetObject("ComboDeviceType.Size")));
			 this.ComboDeviceType.TabIndex = ((int)(resources.GetObject("ComboDeviceType.TabIndex")));
			 this.ComboDeviceType.Text = resources.GetString("ComboDeviceType.Text");
			 this.ComboDeviceType.Visible = ((bool)(resources.GetObject("ComboDeviceType.Visible")));
			 this.ComboDeviceType.SelectedIndexChanged += new System.EventHandler(this.ComboDeviceType_SelectedIndexChanged);
			 // 
			 // cbCIR
			 // 
			 this.cbCIR.AccessibleDescription = resources.GetString("cbCIR.AccessibleDescription");
			 this.cbCIR.AccessibleName = resources.GetString("cbCIR.AccessibleName");
			 this.cbCIR.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cbCIR.Anchor")));
			 this.cbCIR.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cbCIR.BackgroundImage")));
			 this.cbCIR.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cbCIR.Dock")));
			 this.cbCIR.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			 this.cbCIR.Enabled = ((bool)(resources.GetObject("cbCIR.Enabled")));
			 this.cbCIR.Font = ((System.Drawing.Font)(resources.GetObject("cbCIR.Font")));
			 this.cbCIR.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cbCIR.ImeMode")));
			 this.cbCIR.IntegralHeight = ((bool)(resources.GetObject("cbCIR.IntegralHeight")));
			 this.cbCIR.ItemHeight = ((int)(resources.GetObject("cbCIR.ItemHeight")));
			 this.cbCIR.Location = ((System.Drawing.Point)(resources.GetObject("cbCIR.Location")));
			 this.cbCIR.MaxDropDownItems = ((int)(resources.GetObject("cbCIR.MaxDropDownItems")));
			 this.cbCIR.MaxLength = ((int)(resources.GetObject("cbCIR.MaxLength")));
			 this.cbCIR.Name = "cbCIR";
			 this.cbCIR.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cbCIR.RightToLeft")));
			 this.cbCIR.Size = ((System.Drawing.Size)(resources.GetObject("cbCIR.Size")));
			 this.cbCIR.TabIndex = ((int)(resources.GetObject("cbCIR.TabIndex")));
			 this.cbCIR.Text = resources.GetString("cbCIR.Text");
			 this.cbCIR.Visible = ((bool)(resources.GetObject("cbCIR.Visible")));
			 // 
			 // cbDEVICE
			 // 
			 this.cbDEVICE.AccessibleDescription = resources.GetString("cbDEVICE.AccessibleDescription");
			 this.cbDEVICE.AccessibleName = resources.GetString("cbDEVICE.AccessibleName");
			 this.cbDEVICE.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cbDEVICE.Anchor")));
			 this.cbDEVICE.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cbDEVICE.BackgroundImage")));
			 this.cbDEVICE.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cbDEVICE.Dock")));
			 this.cbDEVICE.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			 this.cbDEVICE.Enabled = ((bool)(resources.GetObject("cbDEVICE.Enabled")));
			 this.cbDEVICE.Font = ((System.Drawing.Font)(resources.GetObject("cbDEVICE.Font")));
			 this.cbDEVICE.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cbDEVICE.ImeMode")));
			 this.cbDEVICE.IntegralHeight = ((bool)(resources.GetObject("cbDEVICE.IntegralHeight")));
			 this.cbDEVICE.ItemHeight = ((int)(resources.GetObject("cbDEVICE.ItemHeight")));
			 this.cbDEVICE.Location = ((System.Drawing.Point)(resources.GetObject("cbDEVICE.Location")));
			 this.cbDEVICE.MaxDropDownItems = ((int)(resources.GetObject("cbDEVICE.MaxDropDownItems")));
			 this.cbDEVICE.MaxLength = ((int)(resources.GetObject("cbDEVICE.MaxLength")));
			 this.cbDEVICE.Name = "cbDEVICE";
			 this.cbDEVICE.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cbDEVICE.RightToLeft")));
			 this.cbDEVICE.Size = ((System.Drawing.Size)(resources.GetObject("cbDEVICE.Size")));
			 this.cbDEVICE.TabIndex = ((int)(resources.GetObject("cbDEVICE.TabIndex")));
			 this.cbDEVICE.Text = resources.GetString("cbDEVICE.Text");
			 this.cbDEVICE.Visible = ((bool)(resources.GetObject("cbDEVICE.Visible")));
			 // 
			 // lbCIR
			 // 
			 this.lbCIR.AccessibleDescription = resources.GetString("lbCIR.AccessibleDescription");
			 this.lbCIR.AccessibleName = resources.GetString("lbCIR.AccessibleName");
			 this.lbCIR.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbCIR.Anchor")));
			 this.lbCIR.AutoSize = ((bool)(resources.GetObject("lbCIR.AutoSize")));
			 this.lbCIR.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbCIR.Dock")));
			 this.lbCIR.Enabled = ((bool)(resources.GetObject("lbCIR.Enabled")));
			 this.lbCIR.Font = ((System.Drawing.Font)(resources.GetObject("lbCIR.Font")));
			 this.lbCIR.Image = ((System.Drawing.Image)(resources.GetObject("lbCIR.Image")));
			 this.lbCIR.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbCIR.ImageAlign")));
			 this.lbCIR.ImageIndex = ((int)(resources.GetObject("lbCIR.ImageIndex")));
			 this.lbCIR.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbCIR.ImeMode")));
			 this.lbCIR.Location = ((System.Drawing.Point)(resources.GetObject("lbCIR.Location")));
			 this.lbCIR.Name = "lbCIR";
			 this.lbCIR.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbCIR.RightToLeft")));
			 this.lbCIR.Size = ((System.Drawing.Size)(resources.GetObject("lbCIR.Size")));
			 this.lbCIR.TabIndex = ((int)(resources.GetObject("lbCIR.TabIndex")));
			 this.lbCIR.Text = resources.GetString("lbCIR.Text");
			 this.lbCIR.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbCIR.TextAlign")));
			 this.lbCIR.Visible = ((bool)(resources.GetObject("lbCIR.Visible")));
			 // 
			 // lbDEVICE
			 // 
			 this.lbDEVICE.AccessibleDescription = resources.GetString("lbDEVICE.AccessibleDescription");
			 this.lbDEVICE.AccessibleName = resources.GetString("lbDEVICE.AccessibleName");
			 this.lbDEVICE.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbDEVICE.Anchor")));
			 this.lbDEVICE.AutoSize = ((bool)(resources.GetObject("lbDEVICE.AutoSize")));
			 this.lbDEVICE.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbDEVICE.Dock")));
			 this.lbDEVICE.Enabled = ((bool)(resources.GetObject("lbDEVICE.Enabled")));
			 this.lbDEVICE.Font = ((System.Drawing.Font)(resources.GetObject("lbDEVICE.Font")));
			 this.lbDEVICE.Image = ((System.Drawing.Image)(resources.GetObject("lbDEVICE.Image")));
			 this.lbDEVICE.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbDEVICE.ImageAlign")));
			 this.lbDEVICE.ImageIndex = ((int)(resources.GetObject("lbDEVICE.ImageIndex")));
			 this.lbDEVICE.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbDEVICE.ImeMode")));
			 this.lbDEVICE.Location = ((System.Drawing.Point)(resources.GetObject("lbDEVICE.Location")));
			 this.lbDEVICE.Name = "lbDEVICE";
			 this.lbDEVICE.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbDEVICE.RightToLeft")));
			 this.lbDEVICE.Size = ((System.Drawing.Size)(resources.GetObject("lbDEVICE.Size")));
			 this.lbDEVICE.TabIndex = ((int)(resources.GetObject("lbDEVICE.TabIndex")));
			 this.lbDEVICE.Text = resources.GetString("lbDEVICE.Text");
			 this.lbDEVICE.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbDEVICE.TextAlign")));
			 this.lbDEVICE.Visible = ((bool)(resources.GetObject("lbDEVICE.Visible")));
			 // 
			 // DeviceControl
			 // 
			 this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			 this.AccessibleName = resources.GetString("$this.AccessibleName");
			 this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			 this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			 this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			 this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			 this.Controls.Add(this.panel1);
			 this.Controls.Add(this.cbCIR);
			 this.Controls.Add(this.cbDEVICE);
			 this.Controls.Add(this.lbCIR);
			 this.Controls.Add(this.lbDEVICE);
			 this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			 this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			 this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			 this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			 this.Name = "DeviceControl";
			 this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			 this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			 this.Load += new System.EventHandler(this.DeviceControl_Load);
			 this.panel1.ResumeLayout(false);
			 this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Selecting all the text on load means the first key press replaces the existing address
		/// instead of appending to it.
		/// </summary>
		private void DeviceControl_Load(object sender, System.EventArgs e)
		{
			EditAddress.Select();
			EditAddress.SelectAll();
		}
		#region 入力処理
		/// <summary>
		/// Enter accepts only when a type is chosen, the address is non-empty and a save exchange
		/// returns 0; in any other case the control stays open and beeps.
		/// </summary>
		private void BtnEnt_Click(object sender, System.EventArgs e)
		{


			//デバイスタイプからの選択がない場合
			if(ComboDeviceType.SelectedIndex == -1)
			{
				ComboDeviceType.SelectAll();
				ComboDeviceType.Focus();
				MessageBeep(0);
				return ;
			}

			//デバイスアドレスからの入力がない
			//またはデバイス番号から文字への変換に失敗 -> 再入力
			if(EditAddress.Text.Length<=0 || UpdateData(true)!=0)
			{
				// UpdateData(true) runs only when text is present, because || short-circuits; if
				// the control is visible, a failed save has already beeped once inside UpdateData.
				EditAddress.SelectAll();
				EditAddress.Focus();
				MessageBeep(0);
				return ;
			}
			{
                // Closing is signalled only after the converted address has been stored in
                // m_api["dev,address"].
                PerformClosed(this,new System.EventArgs());
			}
		}

		/// <summary>
		/// Each keypad button passes its one character to AddAddressString, so it replaces any
		/// selection and is inserted at the caret.
		/// </summary>
		private void Btn0_Click(object sender, System.EventArgs e)
		{
			AddAddressString("0");
		}

		private void Btn1_Click(object sender, System.EventArgs e)
		{
			AddAddressString("1");
		}

		private void Btn2_Click(object sender, System.EventArgs e)
		{
			AddAddressString("2");
		}

		private void Btn3_Click(object sender, System.EventArgs e)
		{
			AddAddressString("3");
		}

		private void Btn4_Click(object sender, System.EventArgs e)
		{
			AddAddressString("4");		
		}

		private void Btn5_Click(object sender, System.EventArgs e)
		{
			AddAddressString("5");		
		}

		private void Btn6_Click(object sender, System.EventArgs e)
		{
			AddAddressString("6");
		}

		private void Btn7_Click(object sender, System.EventArgs e)
		{
			AddAddressString("7");
		}

		private void Btn8_Click(object sender, System.EventArgs e)
		{
			AddAddressString("8");
		}

		private void Btn9_Click(object sender, System.EventArgs e)
		{
			AddAddressString("9");
		}

		private void BtnDot_Click(object sender, System.EventArgs e)
		{
			AddAddressString(".");
		}
		private void BtnA_Click(object sender, System.EventArgs e)
		{
			AddAddressString("A");
		}

		private void BtnB_Click(object sender, System.EventArgs e)
		{
			AddAddressString("B");
		}

		private void BtnC_Click(object sender, System.EventArgs e)
		{
			AddAddressString("C");
		}

		private void BtnD_Click(object sender, System.EventArgs e)
		{
			AddAddressString("D");
		}

		private void BtnE_Click(object sender, System.EventArgs e)
		{
			AddAddressString("E");
		}

		private void BtnF_Click(object sender, System.EventArgs e)
		{
			AddAddressString("F");
		}

		/// <summary>
		/// Works as a backspace: deletes the selected text, or, with no selection, the character
		/// before the caret. For example, "123" with the caret at 2 becomes "13" with the caret at
		/// 1.
		/// </summary>
		private void BtnBack_Click(object sender, System.EventArgs e)
		{
			int nSelectionStart, nSelectionLength;
			string strTmp;

			nSelectionStart = EditAddress.SelectionStart;
			nSelectionLength = EditAddress.SelectionLength;
			strTmp = EditAddress.Text.ToString();

			//該当文字がない
			if (nSelectionLength == 0 && nSelectionStart == 0)
			{
				// With the caret at 0 and nothing selected there is nothing to delete, so
				// String.Remove is never called with start -1.
				EditAddress.Select(0, 0);
				EditAddress.Focus();
				return;
			}

			// An empty selection becomes a one-character range ending at the caret.
			if (nSelectionLength <= 0)
			{
				nSelectionLength = 1;
				nSelectionStart--;
			}
			strTmp = strTmp.Remove(nSelectionStart, nSelectionLength);
			EditAddress.Text = strTmp;
			// The caret lands where the removed text began.
			EditAddress.Select(nSelectionStart, 0);
			EditAddress.Focus();
		}

		/// <summary>
		/// Only the address text is emptied; the type combo and the extra selectors keep their
		/// choices.
		/// </summary>
		private void BtnClr_Click(object sender, System.EventArgs e)
		{
			EditAddress.Text = "";
			EditAddress.Focus();
		}

		/// <summary>
		/// Replaces the current selection with strAdd, or inserts it at the caret if nothing is
		/// selected, then places the caret after it. For example, "1234" with selection start 1 and
		/// length 2, given "A", becomes "1A4" with the caret at 2.
		/// </summary>
		private void AddAddressString(string strAdd)
		{
			int nSelectionStart, nSelectionLength;
			string strTmp;

			nSelectionStart = EditAddress.SelectionStart;
			nSelectionLength = EditAddress.SelectionLength;
			strTmp = EditAddress.Text.ToString();
			if (nSelectionLength > 0)
			{
				strTmp = strTmp.Remove(nSelectionStart, nSelectionLength);
			}
			strTmp = strTmp.Insert(nSelectionStart, strAdd);
			EditAddress.Text = strTmp;
			EditAddress.Select(nSelectionStart + strAdd.Length, 0);
			EditAddress.Focus();
		}
		#endregion
		
		/// <summary>
		/// Setting Group first rebuilds the allowed types, then stores the value in the base class,
		/// where DoDataExchange reads it back through the getter.
		/// </summary>
		public override string Group {
		    get {		        
		        return base.Group;
		    }
		    set{		        		        
		        ushort usModel;
		        string strAddress;
		        
		        // The model is stored as decimal text; a non-numeric value throws FormatException
		        // out of the setter.
		        usModel = Convert.ToUInt16((string)m_api["dev,model"],10);
		        
		        strAddress = (string)m_api["dev,address"];
		        ControlInitialize(value,usModel,strAddress);
		        base.Group = value;
		    }		        
		}
		
        /// <summary>
        /// Resets the extra selectors, hides the dot key, and registers each allowed type both as a
        /// combo item and as an m_Tbl entry under its code. A group outside the three handled names
        /// adds nothing, so later exchanges fail at the empty-table check.
        /// </summary>
        public virtual void ControlInitialize(string strGroup,ushort usModel,string strAddress)
        {
            //デバイス群タイプ群選択クリア
            cbDEVICE.Enabled = false;
            cbCIR.Enabled = false;
            BtnDot.Visible = false;
            
			switch(strGroup)
			{
				case "guidsystemdevice":
					ComboDeviceType.Items.Add("MW");
					m_Tbl[0]="MW";					
					break;

				// The same code maps to different prefixes in different groups (0x80 is SB here
				// and SW in the word group), so m_Tbl decodes correctly only for the group it was
				// built for.
				case "guibitdevice":
					ComboDeviceType.Items.Add("MB");
					m_Tbl[0]="MB";					
					ComboDeviceType.Items.Add("SB");
					m_Tbl[0x80]="SB";					
					ComboDeviceType.Items.Add("IB");
					m_Tbl[0x01]="IB";					
					ComboDeviceType.Items.Add("OB");
					m_Tbl[0x81]="OB";					
					break;
					
				case "guiworddevice":
					ComboDeviceType.Items.Add("MW");
					m_Tbl[0]="MW";					
					ComboDeviceType.Items.Add("SW");
					m_Tbl[0x80]="SW";					
					ComboDeviceType.Items.Add("IW");
					m_Tbl[0x01]="IW";					
					ComboDeviceType.Items.Add("OW");
					m_Tbl[0x81]="OW";
					// The three extra types, codes 0x60 to 0x62, are offered only when this status
					// value reads "1"; DoDataExchange tests the same value to decide whether to
					// show their selectors.
					if(m_api["YAS_MPES_STATUS_ALARMCODE"].ToString() == "1")
					{
						ComboDeviceType.Items.Add("COM_I/O_S");
							m_Tbl[0x60] = "COM_I/O_S";
						ComboDeviceType.Items.Add("COM_S");
							m_Tbl[0x61] = "COM_S";
						ComboDeviceType.Items.Add("SDA");
							m_Tbl[0x62] = "SDA";
					}
					break;
			}	
        }
		
        /// <summary>
        /// Loads (bSave false) or stores (bSave true) the address through m_api, returning 0 on
        /// success and 0xFFFFFFFF on any failure, including exceptions. Both writes to
        /// m_api["dev,address"] take text produced by DeviceItemToString.
        /// </summary>
        public override uint DoDataExchange(bool bSave)
        {            
			byte[] byte1 = null, byte2 = null;
            string strTmp;
            bool bBitDevice;
            //デバイスタイプ群が登録されていない場合
            if(m_Tbl.Count==0)
            {
                // No types are registered, because Group was never set or was not one of the
                // handled names.
                return unchecked((uint)-1);
            }
			if (m_api["YAS_MPES_STATUS_ALARMCODE"].ToString() == "1")
			{
				ControlShow("lbDEVICE", true);
				ControlShow("cbDEVICE", true);
				ControlShow("lbCIR", true);
				ControlShow("cbCIR", true);
			}
			else
			{
				ControlShow("lbDEVICE", false);
				ControlShow("cbDEVICE", false);
				ControlShow("lbCIR", false);
				ControlShow("cbCIR", false);
				// Without the extras, the keypad panel moves to the top-left and the control
				// narrows to the panel's width, keeping its height.
				panel1.Location = new Point(0, 0);
				base.Size = new Size(panel1.Width, base.Size.Height);
			}
	            
            //初期化
            try
            {
                // Unlike the Group setter, this conversion passes no base; if it fails, the catch
                // returns the failure code.
                ushort usModel=Convert.ToUInt16(m_api["dev,model"]);
                
                if(bSave)//値を渡す
                {
					// The extra types get a composed prefix: "260IF", "3", "COM_S" and address
					// "100" give "260IF/3/COM_S100". Other types simply join prefix and address,
					// so "MW" and "100" give "MW100".
					if((ComboDeviceType.Text == "COM_I/O_S")||(ComboDeviceType.Text == "COM_S")||(ComboDeviceType.Text == "SDA"))
					{
						strTmp = cbDEVICE.Text + "/" + cbCIR.Text + "/" + ComboDeviceType.Text + EditAddress.Text;
					}
					else
					{
						strTmp = ComboDeviceType.Text + EditAddress.Text;
					}
                    //ビットか？					
                    bBitDevice=false;
                    // Bit conversion is chosen from the stored group, not from the selected type.
                    if(Group=="guibitdevice") 
                    {
                        bBitDevice=true;
                    }
                    //デバイス文字をデバイスアイテムに変換
                    if(strTmp.Length<=32 && m_api.StringToDeviceItem(usModel,strTmp,ref byte1,bBitDevice)==0)
                    {
                        //デバイス文字規格外
                        if(m_api.DeviceItemToString(usModel,byte1,ref strTmp,bBitDevice)==0)
                        {
                            //　システムデバイス且つシステムデバイス規格内
                            if(Group!="guidsystemdevice" || m_api.IsSystemDeviceItem(byte1))
                            {
                                // Reached only when the text is at most 32 characters, parses into
                                // a device item and converts back to text, and, in the system
                                // group, passes IsSystemDeviceItem. The converted text is stored,
                                // not the typed text.
                                m_api["dev,address"]=strTmp;
                                return 0;
                            }
                        }
                    }
                    // Every failed check falls through to here and then to the final failure
                    // return.
                    EditAddress.SelectAll();
					EditAddress.Focus();
                }
                else
                {
                    //デバイスアイテムをデバイス文字に変換
                    strTmp=(string)m_api["dev,address"];
                    bBitDevice=false;
                    if(Group=="guibitdevice") 
                    {
                        bBitDevice=true;
                    }
                    if(strTmp!=null)
                    {
                        // A null stored address skips straight to the default-address path below.
                        if(m_api.StringToDeviceItem(usModel,strTmp,ref byte2,bBitDevice)==0)
                        {
                            //デバイス文字規格外
                            //　システムデバイス且つシステムデバイス規格内
                            if(Group!="guidsystemdevice" || m_api.IsSystemDeviceItem(byte2))
                            {
                                m_api.DeviceItemToString(usModel,byte2,ref strTmp,bBitDevice);
                                byte byte_dev;
                                string strdev;
                                ushort device;
                                byte byte3;
                                byte byte4;
                                int ite = 0;
                                // As this code reads the item, byte 2 is the type code, bytes 4
                                // and 5 form a little-endian 16-bit value, byte 6 is the cbCIR
                                // index plus one, and byte 7 is the cbDEVICE index.
                                byte_dev = byte2[2];
                                // The cast to int matters: the table keys are boxed ints, and a
                                // boxed byte would never equal one.
                                strdev = (string)m_Tbl[(int)byte_dev];
                                device = byte2[4];
                                device |= (ushort)(byte2[5] << 8);
                                byte4 = byte2[7];
                                byte3 = byte2[6];
                                if (strdev != null && strdev != "")
                                {
                                    // On a DropDownList combo this selects the matching item. When
                                    // that changes the selection, SelectedIndexChanged refills
                                    // cbCIR with "1" to "16", which the switch below does not do
                                    // itself.
                                    ComboDeviceType.Text = strdev;
                                    switch (strdev)
                                    {
                                        case "COM_I/O_S":
                                        case "COM_S":
                                            {
                                                cbDEVICE.Items.Clear();
                                                cbDEVICE.Items.Add("260IF");
                                                cbDEVICE.Items.Add("261IF");
                                                cbDEVICE.Enabled = true;
                                                cbDEVICE.SelectedIndex = byte4;
                                                cbCIR.Enabled = true;
                                                // A byte 6 value of 3 selects "3" at index 2. A
                                                // value of 0 gives -1, which clears the selection,
                                                // and a value past 16 throws and ends in the catch.
                                                cbCIR.SelectedIndex = byte3 - 1;
                                                ite += 7 + byte3.ToString().Length;
                                                break;
                                            }
                                        case "SDA":
                                            {
                                                cbDEVICE.Items.Clear();
                                                cbDEVICE.Items.Add("SVB");
                                                cbDEVICE.Items.Add("SVA");
                                                cbDEVICE.Enabled = true;
                                                cbDEVICE.SelectedIndex = byte4;
                                                cbCIR.Enabled = true;
                                                cbCIR.SelectedIndex = byte3 - 1;
                                                ite += 5 + byte3.ToString().Length;
                                                break;
                                            }
                                    }
                                    // Skips the type name plus ite extra leading characters so
                                    // only the address digits go back into the edit box. For
                                    // "COM_S" the skipped characters match a prefix such as
                                    // "260IF/16/" or "260IF/1/".
                                    EditAddress.Text = strTmp.Substring(strdev.Length + ite); 
                                    return 0;
                                }
                            }
                        }
                    }
                    
                    //デバイス文字規格外　システムデバイス規格外
                    //ここからデフォルト値を推察する
                    byte byt;
                    // Fallback when the stored address is missing or rejected: m_api is asked for
                    // a default using code 0 for the system group, 1 for the bit group and 2
                    // otherwise.
                    if(Group=="guidsystemdevice")
                    {
                        byt=0;
                    }
                    else if(Group=="guibitdevice")
                    {
                        byt=1;
                    }
                    else
                    {
                        byt=2;
                    }
                    if(m_api.GetDefaultAddress(usModel,byt,ref byte1)==0 && m_api.DeviceItemToString(usModel,byte1,ref strTmp,bBitDevice)==0)
                    {
                        m_api["dev,address"]=strTmp;
                        // The default is written to m_api and the load is rerun, so the controls
                        // are filled from it by the normal path.
                        return DoDataExchange(bSave);
                    }
                }
            }
            catch
            {                
                // Any exception in either direction, such as an out-of-range combo index, becomes
                // the failure code.
                return unchecked((uint)-1);
            }
            return unchecked((uint)-1);
        }

		/// <summary>
		/// Rebuilds the extra selectors for the new type: both are emptied and disabled, then
		/// refilled and enabled, with their first item selected, only for the three extra types.
		/// </summary>
		private void ComboDeviceType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			cbDEVICE.Items.Clear();
			cbDEVICE.Enabled = false;
			cbCIR.Items.Clear();
			cbCIR.Enabled = false;
			switch(ComboDeviceType.Text)
			{
				case "COM_I/O_S":
				case "COM_S":
					{
						cbDEVICE.Items.Add("260IF");
						cbDEVICE.Items.Add("261IF");
						cbDEVICE.Enabled = true;
						cbDEVICE.SelectedIndex = 0;
						// num runs from 1 to 16, giving sixteen items "1" to "16".
						for (long num = 1; num < 17; num++)
						{
							cbCIR.Items.Add(Convert.ToString(num, 10));
						}
						cbCIR.Enabled = true;
						cbCIR.SelectedIndex = 0;
						break;
					}
				case "SDA":
					{
						cbDEVICE.Items.Add("SVB");
						cbDEVICE.Items.Add("SVA");
						cbDEVICE.Enabled = true;
						cbDEVICE.SelectedIndex = 0;
						for (long num = 1; num < 17; num++)
						{
							cbCIR.Items.Add(Convert.ToString(num, 10));
						}
						cbCIR.Enabled = true;
						cbCIR.SelectedIndex = 0;
						break;
					}
			}
		}
	}
}
