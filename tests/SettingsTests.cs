/*
 * Tests the settings form opened from main: where it opens and snaps, how it loads stored values,
 * how it takes a key press, and how it writes the settings file and the Run registry value or
 * refuses a hotkey clash; also how main snaps to the working area. Each test writes a settings
 * file first or lets main write defaults, then drives handlers and buttons and reads the file back
 * through Config.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace closeLCD.Tests
{
    public class SettingsTests : AppTest
    {
        [Fact]
        public void LinkOpensSettingsAboveOrBelowMainAndSecondClickClosesIt()
        {
            main m = ShownMain();

            settings s = OpenSettings(m);
            Assert.True(s.Visible);
            // Main starts at the bottom-right of the working area, where settings open directly
            // above it with their left edges aligned; with main at (100,100), settings open below
            // it.
            Assert.Equal(new Point(m.Left, m.Top - s.Height), s.Location);
            // The second link click returns the same form but closes and disposes it, and it
            // clears main.bOpenSettings.
            Assert.Same(s, OpenSettings(m));
            Assert.True(s.IsDisposed);
            Assert.False(m.bOpenSettings);

            m.Location = new Point(100, 100);
            s = OpenSettings(m);
            Assert.Equal(new Point(100, 100 + m.Height), s.Location);
        }

        [Theory]
        [InlineData("6", "Ctrl+Shift", "D7", "7")]
        [InlineData("5", "Shift+Alt", "D", "D")]
        [InlineData("3", "Ctrl+Alt", "Oem1", ";")]
        public void SettingsShowTheStoredValues(string modifier, string modifierName, string key, string keyName)
        {
            // The window hotkey keeps modifier 2, which shows as Ctrl, and topmost keeps its
            // default 1, so chkTopMost is ticked.
            WriteConfig(ConfigPath, "hotkey_1=" + modifier, "hotkey_2=" + key, "hotkeyform_2=" + key, "runhide=1", "autorun=1");

            settings s = OpenSettings(NewMain());

            Assert.Equal(modifierName, Find<ComboBox>(s, "cboHotkey1").Text);
            Assert.Equal(keyName, Find<TextBox>(s, "txtHotkey2").Text);
            Assert.Equal("Ctrl", Find<ComboBox>(s, "cboHotkeyForm1").Text);
            Assert.Equal(keyName, Find<TextBox>(s, "txtHotkeyForm2").Text);
            Assert.True(Find<CheckBox>(s, "cboRunHide").Checked && Find<CheckBox>(s, "cbo_autorun").Checked && Find<CheckBox>(s, "chkTopMost").Checked);
            Assert.False(Find<CheckBox>(s, "cboHideIco").Checked);
            // Apply stays disabled until something changes after loading.
            Assert.False(Find<Button>(s, "btnAapply").Enabled);
        }

        [Theory]
        [InlineData(Keys.D5, "5")]
        [InlineData(Keys.K, "K")]
        [InlineData(Keys.OemOpenBrackets, "[")]
        [InlineData(Keys.Oem7, "'")]
        [InlineData(Keys.F1, "C")]
        public void KeyBoxTakesDigitsLettersAndPunctuationOnly(Keys key, string shown)
        {
            settings s = OpenSettings(NewMain());

            // F1 is refused and the box keeps the default C, so Apply stays disabled; accepted
            // keys show as typed, for example OemOpenBrackets as "[".
            Call(s, "txtHotkey2_KeyDown", null, new KeyEventArgs(key));

            Assert.Equal(shown, Find<TextBox>(s, "txtHotkey2").Text);
            Assert.Equal(shown != "C", Find<Button>(s, "btnAapply").Enabled);
        }

        [Fact]
        public void ApplyWritesTheChoicesAndRegistersTheNewHotkey()
        {
            main m = ShownMain();
            settings s = OpenSettings(m);
            Find<CheckBox>(s, "cboRunHide").Checked = true;
            Find<CheckBox>(s, "cboHideIco").Checked = true;
            Find<CheckBox>(s, "chkTopMost").Checked = false;
            // Ctrl+Alt is stored as modifier 3, and D5 is stored by its Keys name.
            Find<ComboBox>(s, "cboHotkey1").SelectedItem = "Ctrl+Alt";
            Call(s, "txtHotkey2_KeyDown", null, new KeyEventArgs(Keys.D5));

            Find<Button>(s, "btnAapply").PerformClick();

            var config = Config();
            Assert.Equal(new[] { "1", "1", "0", "3", "D5", "2", "Q" }, new[] { "runhide", "hideico", "topmost", "hotkey_1", "hotkey_2", "hotkeyform_1", "hotkeyform_2" }.Select(id => config[id]));
            // Ticking hide-icon hides the tray icon, and clearing top-most clears it on main, on
            // its menu item and on settings together.
            Assert.False(m.notifyIcon1.Visible || m.TopMost || m.tsmTopMost.Checked || s.TopMost);
            Assert.Contains("关闭屏幕热键: Ctrl+Alt + 5\r\n", m.notifyIcon1.Text);
            Assert.False(Find<Button>(s, "btnAapply").Enabled);
            Timer timer = Field<Timer>(m, "timer1");
            // After Apply, the old alt+c no longer starts the delay timer and ctrl+alt+5 does, so
            // the old hotkey was unregistered and the new one registered.
            Press("alt+c");
            // Pump returns false after its five-second wait when the timer never starts.
            Assert.False(Pump(() => timer.Enabled));
            Press("ctrl+alt+5");
            Assert.True(Pump(() => timer.Enabled));
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void OkSavesOnlyWhenSomethingChangedAndCloses(bool change)
        {
            main m = ShownMain();
            settings s = OpenSettings(m);
            Find<CheckBox>(s, "cboRunHide").Checked = change;
            // Overwrites the file after settings have loaded, so hideico=1 survives only if OK
            // writes nothing.
            WriteConfig(ConfigPath, "hideico=1");

            Find<Button>(s, "btnSave").PerformClick();

            Assert.Equal(change ? "1" : "0", Config()["runhide"]);
            Assert.Equal(change ? "0" : "1", Config()["hideico"]);
            Assert.True(s.IsDisposed);
            Assert.False(m.bOpenSettings);
        }

        [Theory]
        [InlineData("btnAapply")]
        [InlineData("btnSave")]
        public void SameHotkeyTwiceIsRefusedAndNothingIsWritten(string button)
        {
            settings s = OpenSettings(ShownMain());
            // Alt + C equals the default screen-off hotkey, so both Apply and OK must refuse this
            // window hotkey.
            Find<ComboBox>(s, "cboHotkeyForm1").SelectedItem = "Alt";
            Call(s, "txtHotkeyForm2_KeyDown", null, new KeyEventArgs(Keys.C));
            string message = null;
            // The clash message is modal, so it is read and closed from inside its own loop;
            // msgbox_text is a private field of that form.
            WhenShown(f => f.GetType().Name == "MessageBoxForm", box =>
            {
                message = Field<string>(box, "msgbox_text");
                box.Close();
            });

            Find<Button>(s, button).PerformClick();

            Assert.Contains("热键冲突", message);
            Assert.Equal("2", Config()["hotkeyform_1"]);
            Assert.Equal("Q", Config()["hotkeyform_2"]);
            // After a refusal the settings form stays open and the file keeps the default window
            // hotkey 2 + Q.
            Assert.False(s.IsDisposed);
        }

        [Fact]
        public void AutorunWritesTheRunKeyAndFlag()
        {
            settings s = OpenSettings(ShownMain());
            CheckBox autorun = Find<CheckBox>(s, "cbo_autorun");
            // The Run value name is the part of the executable path after its last backslash.
            string name = Application.ExecutablePath.Substring(Application.ExecutablePath.LastIndexOf("\\") + 1);

            autorun.Checked = true;
            Find<Button>(s, "btnAapply").PerformClick();
            Assert.Equal(Application.ExecutablePath, RunKey(name));
            Assert.Equal("1", Config()["autorun"]);

            autorun.Checked = false;
            Find<Button>(s, "btnAapply").PerformClick();
            Assert.Null(RunKey(name));
            Assert.Equal("0", Config()["autorun"]);
            Assert.False(Find<Label>(s, "lbl_autorunerr").Visible);

            // A path that does not exist makes the error label appear.
            s.SetAutoRun("/no/such/closeLCD.exe", true);
            Assert.True(Find<Label>(s, "lbl_autorunerr").Visible);
        }

        private static object RunKey(string name)
        {
            // Reads the value under the local machine's Run key; a missing value reads as null.
            using (RegistryKey run = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run"))
            {
                return run.GetValue(name);
            }
        }

        [Fact]
        public void MainSnapsToTheWorkingAreaEdgesWithinFivePixels()
        {
            main m = NewMain();
            Rectangle area = Screen.PrimaryScreen.WorkingArea;

            // (3,-4) is within five pixels of the top-left corner and snaps to (0,0); (6,200) is
            // six pixels from the left and does not move.
            m.Location = new Point(3, -4);
            Assert.Equal(new Point(0, 0), m.Location);
            // Five pixels from the right and four past the bottom both still snap, so a distance
            // of five counts as within range.
            m.Location = new Point(area.Width - m.Width - 5, area.Height - m.Height + 4);
            Assert.Equal(new Point(area.Width - m.Width, area.Height - m.Height), m.Location);
            m.Location = new Point(6, 200);
            Assert.Equal(new Point(6, 200), m.Location);
        }

        [Fact]
        public void SettingsSnapToMainWhileTheyOverlapAcross()
        {
            main m = ShownMain();
            m.Location = new Point(300, 200);
            settings s = OpenSettings(m);

            // Four pixels below main with overlapping horizontal spans snaps to main's bottom;
            // starting past main's right edge it does not snap.
            s.Location = new Point(320, m.Bottom + 4);
            Assert.Equal(m.Bottom, s.Top);
            // The span from 280 overlaps main's span from 300, so being four pixels above snaps
            // the settings' bottom to main's top.
            s.Location = new Point(280, m.Top - s.Height - 4);
            Assert.Equal(m.Top, s.Bottom);
            s.Location = new Point(m.Right + 1, m.Bottom + 4);
            Assert.Equal(m.Bottom + 4, s.Top);
        }
    }
}
