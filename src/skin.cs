using System;
using System.Windows.Forms;

namespace closeLCD
{
    /// <summary>
    /// 各窗体共用的外框：无系统边框，右上角一个关闭按钮，按住窗体背景可拖动窗体。
    /// </summary>
    public partial class skin : Form
    {
        public skin()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Close raises the derived form's FormClosing: main hides itself to the tray there, and
        /// settings tells main it is gone.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Drags the borderless window the same way main.funDragForm does.
        /// </summary>
        private void skin_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                main.ReleaseCapture();
                main.SendMessage(this.Handle, main.WM_SYSCOMMAND, main.SC_MOVE + main.HTCAPTION, 0);
            }
        }
    }
}
