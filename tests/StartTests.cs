/*
 * Tests main's start-up: a first start writes the default settings file and places main at the
 * bottom-right of the working area, and a later start restores the saved options. An unreadable
 * file is rewritten with defaults, and a file beside the executable is moved into the settings
 * folder and filled in.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace closeLCD.Tests
{
    public class StartTests : AppTest
    {
        [Fact]
        public void FirstStartWritesDefaultsAndSitsAtBottomRight()
        {
            main m = NewMain();

            var config = Config();
            Assert.Equal("2.0", config["version"]);
            Assert.Equal("1", config["topmost"]);
            Assert.Equal("1", config["hotkey_1"]);
            Assert.Equal("C", config["hotkey_2"]);
            Assert.Equal("2", config["hotkeyform_1"]);
            Assert.Equal("Q", config["hotkeyform_2"]);
            Rectangle area = Screen.PrimaryScreen.WorkingArea;
            // The defaults store an empty location, so main sits flush with the working area's
            // bottom-right corner.
            Assert.Equal(new Point(area.Width - m.Width, area.Height - m.Height), m.Location);
            Assert.Equal("closeLCD(一键关闭屏幕)\r\n关闭屏幕热键: Alt + C\r\n窗体调出\\隐藏热键: Ctrl + Q", m.notifyIcon1.Text);
        }

        [Fact]
        public void NextStartRestoresTheSavedOptions()
        {
            WriteConfig(ConfigPath, "runhide=1", "hideico=1", "topmost=0", "lock=1", "X=100", "Y=120");

            main m = ShownMain();

            // With runhide=1, main ends up hidden after being shown, and the first tray item then
            // offers to open it.
            Assert.False(m.Visible);
            Assert.Equal("打开(&O)", m.notifyIcon1.ContextMenuStrip.Items[0].Text);
            Assert.False(m.notifyIcon1.Visible);
            Assert.False(m.TopMost);
            Assert.True(Find<CheckBox>(m, "chkLock").Checked);
            Assert.Equal(new Point(100, 120), m.Location);
        }

        [Theory]
        [InlineData("1", true)]
        [InlineData("2", false)]
        public void OnlyTheValueOneReadsAsOn(string value, bool on)
        {
            // Value 2 is not 1, so it reads as off, just as 0 would.
            WriteConfig(ConfigPath, "topmost=" + value);

            main m = NewMain();

            Assert.Equal(on, m.TopMost);
            Assert.Equal(on, m.tsmTopMost.Checked);
        }

        [Fact]
        public void UnreadableFileIsRewrittenWithDefaults()
        {
            Directory.CreateDirectory(ConfigDir);
            File.WriteAllText(ConfigPath, "not a settings file");

            NewMain();

            Assert.Equal("2.0", Config()["version"]);
            Assert.Equal("C", Config()["hotkey_2"]);
        }

        [Fact]
        public void OldFileBesideTheExecutableIsMovedInAndUpgraded()
        {
            // The old file lacks version and lock; after the move, version reads 2.0, lock reads
            // 0, and kept values such as hotkey_2=K and runhide=1 carry over.
            WriteConfig(OldConfigPath, "version", "lock", "hotkey_2=K", "runhide=1");

            NewMain();

            Assert.False(File.Exists(OldConfigPath));
            var config = Config();
            Assert.Equal("2.0", config["version"]);
            Assert.Equal("0", config["lock"]);
            Assert.Equal("K", config["hotkey_2"]);
            Assert.Equal("1", config["runhide"]);
        }
    }
}
