/*
 * Shared base for the xunit tests of the app: each test deletes the settings folder and the old
 * file beside the executable, then builds main forms through NewMain so that Dispose can
 * unregister their hotkeys and dispose every open form. Helpers reach private fields, controls and
 * handlers by reflection, pump the message loop until a condition holds, act on a modal form from
 * a timer, press real keys through xdotool, and send standard error to a temp file so a test can
 * count messages. Parallel runs are turned off because tests share the settings files, global
 * hotkeys and the open-forms list.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace closeLCD.Tests
{
    /// <summary>
    /// Every test starts from an empty settings folder and disposes the forms it made.
    /// </summary>
    public abstract class AppTest : IDisposable
    {
        /// <summary>
        /// Settings folder under the roaming application data folder; the constructor deletes it
        /// recursively so a test starts with no settings file.
        /// </summary>
        protected static readonly string ConfigDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "LorleLix", "closeLCD");
        protected static readonly string ConfigPath = Path.Combine(ConfigDir, "config.xml");
        /// <summary>
        /// Settings file beside the executable, which StartTests expects main to move into
        /// ConfigPath.
        /// </summary>
        protected static readonly string OldConfigPath = Path.Combine(Application.StartupPath, "config.xml");
        /// <summary>
        /// Every main made through NewMain, so Dispose can unregister its hotkeys even when it is
        /// hidden.
        /// </summary>
        private readonly List<main> mains = new List<main>();

        protected AppTest()
        {
            if (Directory.Exists(ConfigDir))
            {
                Directory.Delete(ConfigDir, true);
            }
            // File.Delete does nothing when the file is absent, so no existence check is needed.
            File.Delete(OldConfigPath);
        }

        protected main NewMain()
        {
            main m = new main();
            mains.Add(m);
            return m;
        }

        protected main ShownMain()
        {
            main m = NewMain();
            m.Show();
            // Waits until Opacity reaches 1, so the test acts on main only after it has finished
            // showing.
            Pump(() => m.Opacity == 1);
            return m;
        }

        protected static settings OpenSettings(main m)
        {
            // Invokes the link handler directly; calling it again on the same main closes the open
            // settings form.
            Call(m, "lblSettings_LinkClicked", null, null);
            return Field<settings>(m, "settings");
        }

        /// <summary>
        /// Writes a settings file of defaults, changed by "id=value" pairs (X and Y are the
        /// location); a bare id leaves that setting out.
        /// </summary>
        protected static void WriteConfig(string path, params string[] changes)
        {
            // Defaults as space-separated id=value pairs; X and Y are empty, so a default file
            // stores no location. For example, changes "hotkey_2=K" and "lock" set hotkey_2 to K
            // and drop lock.
            Dictionary<string, string> values = "version=2.0 X= Y= autorun=0 hideico=0 runhide=0 topmost=1 lock=0 hotkey_1=1 hotkey_2=C hotkeyform_1=2 hotkeyform_2=Q"
                .Split(' ').Select(p => p.Split('=')).ToDictionary(p => p[0], p => p[1]);
            foreach (string[] change in changes.Select(c => c.Split('=')))
            {
                // A change without '=' splits into one part and removes the setting, while "X="
                // splits into two parts with an empty value and keeps the key.
                if (change.Length == 2) values[change[0]] = change[1]; else values.Remove(change[0]);
            }
            // The location element comes first and carries X and Y attributes instead of value,
            // which is the shape Config reads back.
            XElement root = new XElement("configure", new XElement("location", new XAttribute("id", "location"), new XAttribute("X", values["X"]), new XAttribute("Y", values["Y"])));
            foreach (var pair in values.Where(v => v.Key != "X" && v.Key != "Y"))
            {
                root.Add(new XElement(pair.Key, new XAttribute("id", pair.Key), new XAttribute("value", pair.Value)));
            }
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            root.Save(path);
        }

        /// <summary>The value attribute of each setting in the file, by id.</summary>
        protected static Dictionary<string, string> Config()
        {
            // An element without a value attribute (the location) reads as "X,Y", for example
            // "100,120"; duplicate ids make ToDictionary throw.
            return XDocument.Load(ConfigPath).Root.Elements().ToDictionary(e => (string)e.Attribute("id"), e => (string)e.Attribute("value") ?? e.Attribute("X").Value + "," + e.Attribute("Y").Value);
        }

        protected static T Field<T>(object form, string name)
        {
            // Reads a private instance field by name; a wrong name gives a null FieldInfo, and the
            // call then throws.
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        protected static T Find<T>(Form form, string name) where T : Control
        {
            // Searches nested controls too; Single throws unless exactly one control has the name.
            return (T)form.Controls.Find(name, true).Single();
        }

        protected static void Call(object form, string name, params object[] args)
        {
            // Invokes a private handler by name; the tests pass null senders and whatever event
            // arguments the handler reads.
            form.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, args);
        }

        /// <summary>Runs the message loop until the condition holds, for five seconds at most.</summary>
        protected static bool Pump(Func<bool> done)
        {
            Stopwatch watch = Stopwatch.StartNew();
            // Checks the condition before each round of DoEvents and sleeps 20 ms between rounds;
            // the result is a last check, so a timeout returns false.
            while (!done() && watch.ElapsedMilliseconds < 5000)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            return done();
        }

        /// <summary>
        /// Acts on the first shown form that matches, from inside the modal loop that shows it.
        /// </summary>
        protected static void WhenShown(Func<Form, bool> match, Action<Form> act)
        {
            // A Windows Forms timer ticks on the UI thread, so it still fires inside the loop of a
            // modal dialog or message box.
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && match(f));
                if (form != null)
                {
                    // Disposing first stops further ticks, so act runs once even if it pumps
                    // messages itself.
                    timer.Dispose();
                    act(form);
                }
            };
            timer.Start();
        }

        /// <summary>Presses keys on the X display, as a user would.</summary>
        protected static void Press(string keys)
        {
            // Blocks until xdotool exits; the handlers see the key events only after the message
            // loop is pumped.
            Process.Start("xdotool", "key " + keys).WaitForExit();
        }

        public void Dispose()
        {
            // Unregisters hotkeys first so the next test's main can register the same
            // combinations.
            foreach (main m in mains.Where(m => !m.IsDisposed))
            {
                m.Pro_UnRegHotKey();
            }
            // Copies to a list because disposing forms changes Application.OpenForms while it is
            // enumerated.
            foreach (Form form in Application.OpenForms.Cast<Form>().Concat(mains).ToList())
            {
                form.Dispose();
            }
        }

        /// <summary>
        /// libc calls that Stderr uses to swap file descriptor 2.
        /// </summary>
        [DllImport("libc")]
        private static extern int dup(int fd);
        [DllImport("libc")]
        private static extern int dup2(int fd, int fd2);
        [DllImport("libc")]
        private static extern int open(string path, int flags);
        [DllImport("libc")]
        private static extern int close(int fd);

        /// <summary>
        /// What the process writes to its standard error while this lives, where the user32
        /// stand-in reports a monitor power-off or a workstation lock.
        /// </summary>
        protected sealed class Stderr : IDisposable
        {
            private readonly string path = Path.GetTempFileName();
            /// <summary>
            /// Copy of the real standard error descriptor, kept so Dispose can restore it.
            /// </summary>
            private readonly int saved = dup(2);

            public Stderr()
            {
                // Points descriptor 2 at the temp file, then closes the extra descriptor, which
                // dup2 has already duplicated.
                int fd = open(path, 1);
                dup2(fd, 2);
                close(fd);
            }

            public int Count(string text)
            {
                string all = File.ReadAllText(path);
                // Counts non-overlapping occurrences by the length removed: two copies of
                // "workstation locked" (18 chars) remove 36, which gives 2.
                return (all.Length - all.Replace(text, "").Length) / text.Length;
            }

            public void Dispose()
            {
                // Restores the saved descriptor before the temp file is deleted.
                dup2(saved, 2);
                close(saved);
                File.Delete(path);
            }
        }
    }
}
