using System.Drawing;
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
            Assert.Equal(new Point(area.Width - m.Width, area.Height - m.Height), m.Location);
            Assert.Equal("closeLCD(一键关闭屏幕)\r\n关闭屏幕热键: Alt + C\r\n窗体调出\\隐藏热键: Ctrl + Q", m.notifyIcon1.Text);
        }
    }
}
