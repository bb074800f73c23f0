namespace closeLCD
{
    partial class settings
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.cboHideIco = new System.Windows.Forms.CheckBox();
            this.cboRunHide = new System.Windows.Forms.CheckBox();
            this.cbo_autorun = new System.Windows.Forms.CheckBox();
            this.lbl_autorunerr = new System.Windows.Forms.Label();
            this.btnSave = new System.Windows.Forms.Button();
            this.lblHotKey = new System.Windows.Forms.Label();
            this.txtHotkey2 = new System.Windows.Forms.TextBox();
            this.lblHotkeyPlus = new System.Windows.Forms.Label();
            this.cboHotkey1 = new System.Windows.Forms.ComboBox();
            this.btnAapply = new System.Windows.Forms.Button();
            this.chkTopMost = new System.Windows.Forms.CheckBox();
            this.lblHotkeyForm = new System.Windows.Forms.Label();
            this.txtHotkeyForm2 = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cboHotkeyForm1 = new System.Windows.Forms.ComboBox();
            this.picSettings = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.picSettings)).BeginInit();
            this.SuspendLayout();
            // 
            // cboHideIco
            // 
            this.cboHideIco.AutoSize = true;
            this.cboHideIco.Location = new System.Drawing.Point(14, 214);
            this.cboHideIco.Name = "cboHideIco";
            this.cboHideIco.Size = new System.Drawing.Size(96, 16);
            this.cboHideIco.TabIndex = 6;
            this.cboHideIco.Text = "隐藏托盘图标";
            this.cboHideIco.UseVisualStyleBackColor = true;
            this.cboHideIco.CheckedChanged += new System.EventHandler(this.cboHideIco_CheckedChanged);
            // 
            // cboRunHide
            // 
            this.cboRunHide.AutoSize = true;
            this.cboRunHide.Location = new System.Drawing.Point(14, 192);
            this.cboRunHide.Name = "cboRunHide";
            this.cboRunHide.Size = new System.Drawing.Size(144, 16);
            this.cboRunHide.TabIndex = 5;
            this.cboRunHide.Text = "启动后自动隐藏到托盘";
            this.cboRunHide.UseVisualStyleBackColor = true;
            this.cboRunHide.CheckedChanged += new System.EventHandler(this.cboRunHide_CheckedChanged);
            // 
            // cbo_autorun
            // 
            this.cbo_autorun.AutoSize = true;
            this.cbo_autorun.Location = new System.Drawing.Point(14, 170);
            this.cbo_autorun.Name = "cbo_autorun";
            this.cbo_autorun.Size = new System.Drawing.Size(108, 16);
            this.cbo_autorun.TabIndex = 4;
            this.cbo_autorun.Text = "开机时自动启动";
            this.cbo_autorun.UseVisualStyleBackColor = true;
            this.cbo_autorun.CheckedChanged += new System.EventHandler(this.cbo_autorun_CheckedChanged);
            // 
            // lbl_autorunerr
            // 
            this.lbl_autorunerr.AutoSize = true;
            this.lbl_autorunerr.ForeColor = System.Drawing.Color.Red;
            this.lbl_autorunerr.Location = new System.Drawing.Point(116, 171);
            this.lbl_autorunerr.Name = "lbl_autorunerr";
            this.lbl_autorunerr.Size = new System.Drawing.Size(65, 12);
            this.lbl_autorunerr.TabIndex = 29;
            this.lbl_autorunerr.Text = "（被阻止）";
            this.lbl_autorunerr.Visible = false;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(44, 256);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(65, 23);
            this.btnSave.TabIndex = 0;
            this.btnSave.Text = "确定";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // lblHotKey
            // 
            this.lblHotKey.AutoSize = true;
            this.lblHotKey.Location = new System.Drawing.Point(12, 79);
            this.lblHotKey.Name = "lblHotKey";
            this.lblHotKey.Size = new System.Drawing.Size(89, 12);
            this.lblHotKey.TabIndex = 27;
            this.lblHotKey.Text = "关闭屏幕热键：";
            // 
            // txtHotkey2
            // 
            this.txtHotkey2.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtHotkey2.Cursor = System.Windows.Forms.Cursors.Default;
            this.txtHotkey2.Location = new System.Drawing.Point(146, 98);
            this.txtHotkey2.MaxLength = 1;
            this.txtHotkey2.Name = "txtHotkey2";
            this.txtHotkey2.ReadOnly = true;
            this.txtHotkey2.Size = new System.Drawing.Size(27, 21);
            this.txtHotkey2.TabIndex = 1;
            this.txtHotkey2.TextChanged += new System.EventHandler(this.txtHotkey2_TextChanged);
            this.txtHotkey2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtHotkey2_KeyDown);
            // 
            // lblHotkeyPlus
            // 
            this.lblHotkeyPlus.AutoSize = true;
            this.lblHotkeyPlus.Location = new System.Drawing.Point(127, 101);
            this.lblHotkeyPlus.Name = "lblHotkeyPlus";
            this.lblHotkeyPlus.Size = new System.Drawing.Size(11, 12);
            this.lblHotkeyPlus.TabIndex = 25;
            this.lblHotkeyPlus.Text = "+";
            // 
            // cboHotkey1
            // 
            this.cboHotkey1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboHotkey1.FormattingEnabled = true;
            this.cboHotkey1.Items.AddRange(new object[] {
            "Ctrl+Alt",
            "Ctrl+Shift",
            "Shift+Alt",
            "Ctrl",
            "Alt",
            "Shift"});
            this.cboHotkey1.Location = new System.Drawing.Point(35, 98);
            this.cboHotkey1.Name = "cboHotkey1";
            this.cboHotkey1.Size = new System.Drawing.Size(84, 20);
            this.cboHotkey1.TabIndex = 0;
            this.cboHotkey1.SelectedIndexChanged += new System.EventHandler(this.cboHotkey1_SelectedIndexChanged);
            // 
            // btnAapply
            // 
            this.btnAapply.Enabled = false;
            this.btnAapply.Location = new System.Drawing.Point(115, 256);
            this.btnAapply.Name = "btnAapply";
            this.btnAapply.Size = new System.Drawing.Size(65, 23);
            this.btnAapply.TabIndex = 9;
            this.btnAapply.Text = "应用(&A)";
            this.btnAapply.UseVisualStyleBackColor = true;
            this.btnAapply.Click += new System.EventHandler(this.btnAapply_Click);
            // 
            // chkTopMost
            // 
            this.chkTopMost.AutoSize = true;
            this.chkTopMost.Location = new System.Drawing.Point(14, 236);
            this.chkTopMost.Name = "chkTopMost";
            this.chkTopMost.Size = new System.Drawing.Size(72, 16);
            this.chkTopMost.TabIndex = 7;
            this.chkTopMost.Text = "前置显示";
            this.chkTopMost.UseVisualStyleBackColor = true;
            this.chkTopMost.CheckedChanged += new System.EventHandler(this.chkTopMost_CheckedChanged);
            // 
            // lblHotkeyForm
            // 
            this.lblHotkeyForm.AutoSize = true;
            this.lblHotkeyForm.Location = new System.Drawing.Point(12, 125);
            this.lblHotkeyForm.Name = "lblHotkeyForm";
            this.lblHotkeyForm.Size = new System.Drawing.Size(119, 12);
            this.lblHotkeyForm.TabIndex = 38;
            this.lblHotkeyForm.Text = "窗体隐藏\\弹出热键：";
            // 
            // txtHotkeyForm2
            // 
            this.txtHotkeyForm2.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtHotkeyForm2.Cursor = System.Windows.Forms.Cursors.Default;
            this.txtHotkeyForm2.Location = new System.Drawing.Point(146, 144);
            this.txtHotkeyForm2.MaxLength = 1;
            this.txtHotkeyForm2.Name = "txtHotkeyForm2";
            this.txtHotkeyForm2.ReadOnly = true;
            this.txtHotkeyForm2.Size = new System.Drawing.Size(27, 21);
            this.txtHotkeyForm2.TabIndex = 3;
            this.txtHotkeyForm2.TextChanged += new System.EventHandler(this.txtHotkeyForm2_TextChanged);
            this.txtHotkeyForm2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtHotkeyForm2_KeyDown);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(127, 147);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(11, 12);
            this.label2.TabIndex = 36;
            this.label2.Text = "+";
            // 
            // cboHotkeyForm1
            // 
            this.cboHotkeyForm1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboHotkeyForm1.FormattingEnabled = true;
            this.cboHotkeyForm1.Items.AddRange(new object[] {
            "Ctrl+Alt",
            "Ctrl+Shift",
            "Shift+Alt",
            "Ctrl",
            "Alt",
            "Shift"});
            this.cboHotkeyForm1.Location = new System.Drawing.Point(35, 144);
            this.cboHotkeyForm1.Name = "cboHotkeyForm1";
            this.cboHotkeyForm1.Size = new System.Drawing.Size(84, 20);
            this.cboHotkeyForm1.TabIndex = 2;
            this.cboHotkeyForm1.SelectedIndexChanged += new System.EventHandler(this.cboHotkeyForm1_SelectedIndexChanged);
            // 
            // picSettings
            // 
            this.picSettings.Image = global::closeLCD.Properties.Resources.pic_settings;
            this.picSettings.Location = new System.Drawing.Point(7, 27);
            this.picSettings.Name = "picSettings";
            this.picSettings.Size = new System.Drawing.Size(184, 49);
            this.picSettings.TabIndex = 39;
            this.picSettings.TabStop = false;
            // 
            // settings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(200, 294);
            this.Controls.Add(this.picSettings);
            this.Controls.Add(this.cboHideIco);
            this.Controls.Add(this.lblHotkeyForm);
            this.Controls.Add(this.txtHotkeyForm2);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cboHotkeyForm1);
            this.Controls.Add(this.chkTopMost);
            this.Controls.Add(this.btnAapply);
            this.Controls.Add(this.cboHotkey1);
            this.Controls.Add(this.cboRunHide);
            this.Controls.Add(this.cbo_autorun);
            this.Controls.Add(this.lbl_autorunerr);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.lblHotKey);
            this.Controls.Add(this.txtHotkey2);
            this.Controls.Add(this.lblHotkeyPlus);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "settings";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "系统设置";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.settings_FormClosing);
            this.LocationChanged += new System.EventHandler(this.settings_LocationChanged);
            this.Controls.SetChildIndex(this.lblHotkeyPlus, 0);
            this.Controls.SetChildIndex(this.txtHotkey2, 0);
            this.Controls.SetChildIndex(this.lblHotKey, 0);
            this.Controls.SetChildIndex(this.btnSave, 0);
            this.Controls.SetChildIndex(this.lbl_autorunerr, 0);
            this.Controls.SetChildIndex(this.cbo_autorun, 0);
            this.Controls.SetChildIndex(this.cboRunHide, 0);
            this.Controls.SetChildIndex(this.cboHotkey1, 0);
            this.Controls.SetChildIndex(this.btnAapply, 0);
            this.Controls.SetChildIndex(this.chkTopMost, 0);
            this.Controls.SetChildIndex(this.cboHotkeyForm1, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this.txtHotkeyForm2, 0);
            this.Controls.SetChildIndex(this.lblHotkeyForm, 0);
            this.Controls.SetChildIndex(this.cboHideIco, 0);
            this.Controls.SetChildIndex(this.picSettings, 0);
            ((System.ComponentModel.ISupportInitialize)(this.picSettings)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox cboHideIco;
        private System.Windows.Forms.CheckBox cboRunHide;
        private System.Windows.Forms.CheckBox cbo_autorun;
        private System.Windows.Forms.Label lbl_autorunerr;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Label lblHotKey;
        private System.Windows.Forms.TextBox txtHotkey2;
        private System.Windows.Forms.Label lblHotkeyPlus;
        private System.Windows.Forms.ComboBox cboHotkey1;
        private System.Windows.Forms.Button btnAapply;
        private System.Windows.Forms.CheckBox chkTopMost;
        private System.Windows.Forms.Label lblHotkeyForm;
        private System.Windows.Forms.TextBox txtHotkeyForm2;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cboHotkeyForm1;
        private System.Windows.Forms.PictureBox picSettings;
    }
}
