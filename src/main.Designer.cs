using closeLCD.Properties;

namespace closeLCD
{
  partial class main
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

    /// <summary>
    /// 设计器支持所需的方法 - 不要
    /// 使用代码编辑器修改此方法的内容。
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(main));
      this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.ToolStripMenuItem_open = new System.Windows.Forms.ToolStripMenuItem();
      this.tsmTopMost = new System.Windows.Forms.ToolStripMenuItem();
      this.ToolStripMenuItem_about = new System.Windows.Forms.ToolStripMenuItem();
      this.ToolStripMenuItem_exit = new System.Windows.Forms.ToolStripMenuItem();
      this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
      this.timer1 = new System.Windows.Forms.Timer(this.components);
      this.lblSettings = new System.Windows.Forms.LinkLabel();
      this.tipHotkey = new System.Windows.Forms.ToolTip(this.components);
      this.chkLock = new System.Windows.Forms.CheckBox();
      this.picClose = new System.Windows.Forms.PictureBox();
      this.pictureBox1 = new System.Windows.Forms.PictureBox();
      this.picTitle = new System.Windows.Forms.PictureBox();
      this.contextMenuStrip1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.picClose)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.picTitle)).BeginInit();
      this.SuspendLayout();
      // 
      // contextMenuStrip1
      // 
      this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItem_open,
            this.tsmTopMost,
            this.ToolStripMenuItem_about,
            this.ToolStripMenuItem_exit});
      this.contextMenuStrip1.Name = "contextMenuStrip1";
      this.contextMenuStrip1.Size = new System.Drawing.Size(140, 92);
      // 
      // ToolStripMenuItem_open
      // 
      this.ToolStripMenuItem_open.Name = "ToolStripMenuItem_open";
      this.ToolStripMenuItem_open.Size = new System.Drawing.Size(139, 22);
      this.ToolStripMenuItem_open.Text = "打开(&O)";
      this.ToolStripMenuItem_open.Click += new System.EventHandler(this.ToolStripMenuItem_open_Click);
      // 
      // tsmTopMost
      // 
      this.tsmTopMost.Name = "tsmTopMost";
      this.tsmTopMost.Size = new System.Drawing.Size(139, 22);
      this.tsmTopMost.Text = "前置显示(&T)";
      this.tsmTopMost.Click += new System.EventHandler(this.tsmTopMost_Click);
      // 
      // ToolStripMenuItem_about
      // 
      this.ToolStripMenuItem_about.Name = "ToolStripMenuItem_about";
      this.ToolStripMenuItem_about.Size = new System.Drawing.Size(139, 22);
      this.ToolStripMenuItem_about.Text = "关于(&A)";
      this.ToolStripMenuItem_about.Click += new System.EventHandler(this.ToolStripMenuItem_about_Click);
      // 
      // ToolStripMenuItem_exit
      // 
      this.ToolStripMenuItem_exit.Name = "ToolStripMenuItem_exit";
      this.ToolStripMenuItem_exit.Size = new System.Drawing.Size(139, 22);
      this.ToolStripMenuItem_exit.Text = "退出(&X)";
      this.ToolStripMenuItem_exit.Click += new System.EventHandler(this.ToolStripMenuItem_exit_Click);
      // 
      // notifyIcon1
      // 
      this.notifyIcon1.ContextMenuStrip = this.contextMenuStrip1;
      this.notifyIcon1.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon1.Icon")));
      this.notifyIcon1.Text = "closeLCD(一键关闭屏幕)\r\n关闭屏幕热键:\r\n窗体调出\\隐藏热键:";
      this.notifyIcon1.Visible = true;
      this.notifyIcon1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon1_MouseDoubleClick);
      // 
      // timer1
      // 
      this.timer1.Interval = 500;
      this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
      // 
      // lblSettings
      // 
      this.lblSettings.ActiveLinkColor = System.Drawing.Color.OrangeRed;
      this.lblSettings.AutoSize = true;
      this.lblSettings.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
      this.lblSettings.LinkColor = System.Drawing.Color.RoyalBlue;
      this.lblSettings.Location = new System.Drawing.Point(136, 86);
      this.lblSettings.Name = "lblSettings";
      this.lblSettings.Size = new System.Drawing.Size(53, 12);
      this.lblSettings.TabIndex = 2;
      this.lblSettings.TabStop = true;
      this.lblSettings.Text = "系统设置";
      this.lblSettings.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblSettings_LinkClicked);
      // 
      // tipHotkey
      // 
      this.tipHotkey.ShowAlways = true;
      this.tipHotkey.ToolTipTitle = "关闭屏幕热键";
      // 
      // chkLock
      // 
      this.chkLock.AutoSize = true;
      this.chkLock.Location = new System.Drawing.Point(16, 85);
      this.chkLock.Name = "chkLock";
      this.chkLock.Size = new System.Drawing.Size(84, 16);
      this.chkLock.TabIndex = 3;
      this.chkLock.Text = "锁定计算机";
      this.chkLock.UseVisualStyleBackColor = true;
      // 
      // picClose
      // 
      this.picClose.Cursor = System.Windows.Forms.Cursors.Hand;
      this.picClose.Image = Resources.pic_Off;
      this.picClose.Location = new System.Drawing.Point(16, 32);
      this.picClose.Name = "picClose";
      this.picClose.Size = new System.Drawing.Size(170, 50);
      this.picClose.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
      this.picClose.TabIndex = 4;
      this.picClose.TabStop = false;
      this.picClose.MouseLeave += new System.EventHandler(this.picClose_MouseLeave);
      this.picClose.MouseMove += new System.Windows.Forms.MouseEventHandler(this.picClose_MouseMove);
      this.picClose.Click += new System.EventHandler(this.picClose_Click);
      // 
      // pictureBox1
      // 
      this.pictureBox1.Image = global::closeLCD.Properties.Resources.ico;
      this.pictureBox1.Location = new System.Drawing.Point(7, 6);
      this.pictureBox1.Name = "pictureBox1";
      this.pictureBox1.Size = new System.Drawing.Size(16, 16);
      this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
      this.pictureBox1.TabIndex = 6;
      this.pictureBox1.TabStop = false;
      // 
      // picTitle
      // 
      this.picTitle.Image = ((System.Drawing.Image)(resources.GetObject("picTitle.Image")));
      this.picTitle.Location = new System.Drawing.Point(26, 6);
      this.picTitle.Name = "picTitle";
      this.picTitle.Size = new System.Drawing.Size(70, 16);
      this.picTitle.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
      this.picTitle.TabIndex = 7;
      this.picTitle.TabStop = false;
      this.picTitle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.funDragForm);
      // 
      // main
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.ClientSize = new System.Drawing.Size(200, 114);
      this.Controls.Add(this.picTitle);
      this.Controls.Add(this.pictureBox1);
      this.Controls.Add(this.picClose);
      this.Controls.Add(this.chkLock);
      this.Controls.Add(this.lblSettings);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "main";
      this.ShowInTaskbar = false;
      this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
      this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
      this.Text = "closeLCD";
      this.Shown += new System.EventHandler(this.main_Shown);
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.main_FormClosing);
      this.LocationChanged += new System.EventHandler(this.main_LocationChanged);
      this.Controls.SetChildIndex(this.lblSettings, 0);
      this.Controls.SetChildIndex(this.chkLock, 0);
      this.Controls.SetChildIndex(this.picClose, 0);
      this.Controls.SetChildIndex(this.pictureBox1, 0);
      this.Controls.SetChildIndex(this.picTitle, 0);
      this.contextMenuStrip1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.picClose)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.picTitle)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion
    private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
    private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_about;
    private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_exit;
    public System.Windows.Forms.NotifyIcon notifyIcon1;
    private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_open;
    private System.Windows.Forms.Timer timer1;
    private System.Windows.Forms.LinkLabel lblSettings;
    public System.Windows.Forms.ToolStripMenuItem tsmTopMost;
    private System.Windows.Forms.ToolTip tipHotkey;
    private System.Windows.Forms.CheckBox chkLock;
    private System.Windows.Forms.PictureBox picClose;
    private System.Windows.Forms.PictureBox pictureBox1;
    private System.Windows.Forms.PictureBox picTitle;
  }
}
