/*
 * Tests main's power-off button, its hover image, its two global hotkeys and the hotkey text in
 * the tray tooltip. Power-off and lock are observed by counting their messages in standard error
 * while a Stderr capture is live.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace closeLCD.Tests
{
    public class MonitorTests : AppTest
    {
        /// <summary>
        /// Texts searched for in captured standard error to observe power-off and lock.
        /// </summary>
        private const string PowerOff = "monitor powered off";
        private const string Locked = "workstation locked";

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void ButtonPowersMonitorOffOnceAfterDelayAndLocksOnlyWhenTicked(bool lockTicked)
        {
            main m = NewMain();
            Find<CheckBox>(m, "chkLock").Checked = lockTicked;
            Timer timer = Field<Timer>(m, "timer1");

            using (Stderr err = new Stderr())
            {
                // Two clicks before the delay ends still give one power-off, so a repeated click
                // does not queue a second one.
                Call(m, "picClose_Click", null, EventArgs.Empty);
                Call(m, "picClose_Click", null, EventArgs.Empty);
                Assert.Equal(0, err.Count(PowerOff));
                // Waits for timer1 to stop, after which the delayed power-off has run.
                Assert.True(Pump(() => !timer.Enabled));

                Assert.Equal(1, err.Count(PowerOff));
                Assert.Equal(lockTicked ? 1 : 0, err.Count(Locked));
            }
        }

        [Fact]
        public void HoverSwapsTheButtonImage()
        {
            main m = NewMain();
            PictureBox button = Find<PictureBox>(m, "picClose");
            // The top-left pixel samples the image; the test expects the normal and hover images
            // to differ there.
            Color off = ((Bitmap)button.Image).GetPixel(0, 0);

            Call(m, "picClose_MouseMove", null, null);
            Assert.NotEqual(off, ((Bitmap)button.Image).GetPixel(0, 0));
            Call(m, "picClose_MouseLeave", null, EventArgs.Empty);
            Assert.Equal(off, ((Bitmap)button.Image).GetPixel(0, 0));
        }

        [Fact]
        public void HotkeysPowerMonitorOffAndToggleTheWindow()
        {
            main m = ShownMain();
            ToolStripItem open = m.notifyIcon1.ContextMenuStrip.Items[0];

            using (Stderr err = new Stderr())
            {
                // alt+c matches the default screen-off hotkey (hotkey_1=1, hotkey_2=C), and ctrl+q
                // matches the default window hotkey (2, Q).
                Press("alt+c");
                Assert.True(Pump(() => err.Count(PowerOff) == 1));
            }
            Press("ctrl+q");
            Assert.True(Pump(() => !m.Visible));
            Assert.Equal("打开(&O)", open.Text);
            Press("ctrl+q");
            Assert.True(Pump(() => m.Visible));
            Assert.Equal("隐藏(&H)", open.Text);
        }

        [Theory]
        [InlineData("D7", "7", "2", "Ctrl + 7")]
        [InlineData("D", "D", "2", "Ctrl + D")]
        [InlineData("Oem1", ";", "2", "Ctrl + ;")]
        [InlineData("K", "K", "6", "Ctrl+Shift")]
        public void HotkeyTextNamesTheKeys(string stored, string shown, string formModifier, string formText)
        {
            // Modifier 6 shows as Ctrl+Shift and 2 shows as Ctrl; keys are stored by their Keys
            // name, such as Oem1, and shown as the typed character, such as ";".
            WriteConfig(ConfigPath, "hotkey_1=6", "hotkey_2=" + stored, "hotkeyform_1=" + formModifier, "hotkeyform_2=" + stored);

            main m = NewMain();

            Assert.Equal("closeLCD(一键关闭屏幕)\r\n关闭屏幕热键: Ctrl+Shift + " + shown + "\r\n窗体调出\\隐藏热键: " + formText, m.notifyIcon1.Text);
        }
    }
}
