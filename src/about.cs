/*
 * Shows the about box with the assembly version added to its version label; OK closes it.
 */
using System;

namespace closeLCD
{
    public partial class about : skin
    {
        public about()
        {
            this.InitializeComponent();
            this.lblVersion.Text = "版本 " + typeof(about).Assembly.GetName().Version.ToString();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
