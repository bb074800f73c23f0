/*
 * Tests main's tray icon and its context menu: the first item toggles the window along with its
 * own text, the top-most item updates main, settings and the file, the third item opens the about
 * box and the fourth exits. Closing through session end and through the close button is checked
 * too.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace closeLCD.Tests
{
    public class TrayTests : AppTest
    {
        [Fact]
        public void OpenItemTogglesTheWindowAndDoubleClickShowsIt()
        {
            main m = ShownMain();
            ToolStripItem open = m.notifyIcon1.ContextMenuStrip.Items[0];

            open.PerformClick();
            Assert.False(m.Visible);
            Assert.Equal("打开(&O)", open.Text);
            open.PerformClick();
            Assert.True(m.Visible);
            Assert.Equal("隐藏(&H)", open.Text);

            // Hides main first so that the double click has something to show; the double click
            // then shows main and switches the item back to hide.
            open.PerformClick();
            Call(m, "notifyIcon1_MouseDoubleClick", null, null);
            Assert.True(m.Visible);
            Assert.Equal("隐藏(&H)", open.Text);
        }

        [Fact]
        public void TopMostItemTogglesMainAndSettingsAndIsSaved()
        {
            main m = ShownMain();
            settings s = OpenSettings(m);

            // Each click flips top-most on main, on the open settings form and on the menu tick,
            // and writes topmost to the file.
            m.tsmTopMost.PerformClick();
            Assert.False(m.TopMost || s.TopMost || m.tsmTopMost.Checked);
            Assert.Equal("0", Config()["topmost"]);
            m.tsmTopMost.PerformClick();
            Assert.True(m.TopMost && s.TopMost && m.tsmTopMost.Checked);
            Assert.Equal("1", Config()["topmost"]);
        }

        [Fact]
        public void AboutItemShowsNameAndVersionAndOkClosesIt()
        {
            main m = NewMain();
            string texts = null;
            bool closedByOk = false;
            // About opens modally from the menu click, so the check runs from the timer inside its
            // loop; closedByOk records whether OK hid it before the extra Close.
            WhenShown(f => f is about, a =>
            {
                texts = string.Join("|", a.Controls.Cast<Control>().Select(c => c.Text));
                Find<Button>(a, "btnOK").PerformClick();
                closedByOk = !a.Visible;
                a.Close();
            });

            m.notifyIcon1.ContextMenuStrip.Items[2].PerformClick();

            Assert.Contains("closeLCD(一键关闭屏幕)", texts);
            Assert.Contains("2.0.0.0", texts);
            Assert.True(closedByOk);
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void ExitOrSessionEndSavesPositionAndLockBox(bool sessionEnd)
        {
            main m = ShownMain();
            m.Location = new Point(100, 120);
            Find<CheckBox>(m, "chkLock").Checked = true;
            // The WindowsShutDown reason marks a session end; the handler must not cancel it,
            // whereas the close button only hides main to the tray.
            FormClosingEventArgs closing = new FormClosingEventArgs(CloseReason.WindowsShutDown, false);

            if (sessionEnd)
            {
                Call(m, "main_FormClosing", null, closing);
                Assert.False(closing.Cancel);
            }
            else
            {
                // The fourth item quits, and it must save the same location and lock values before
                // doing so.
                m.notifyIcon1.ContextMenuStrip.Items[3].PerformClick();
                // Takes the quit message that Application.Exit posts, so later dialogs in this process run.
                Application.DoEvents();
            }

            // The location reads back as "X,Y" from the attributes of the location element.
            Assert.Equal("100,120", Config()["location"]);
            Assert.Equal("1", Config()["lock"]);
            Assert.False(m.notifyIcon1.Visible);
        }

        [Fact]
        public void CloseButtonHidesToTrayAndShowsAgain()
        {
            main m = ShownMain();

            Find<Button>(m, "btnClose").PerformClick();
            Assert.False(m.Visible);
            Assert.False(m.IsDisposed);
            Assert.Equal("打开(&O)", m.notifyIcon1.ContextMenuStrip.Items[0].Text);
            // Closing the hidden main shows it again instead of disposing it.
            m.Close();
            Assert.True(m.Visible);
            Assert.Equal("隐藏(&H)", m.notifyIcon1.ContextMenuStrip.Items[0].Text);
        }
    }
}
