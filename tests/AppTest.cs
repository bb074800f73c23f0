using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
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
        protected static readonly string ConfigDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "LorleLix", "closeLCD");
        protected static readonly string ConfigPath = Path.Combine(ConfigDir, "config.xml");
        private readonly List<main> mains = new List<main>();

        protected AppTest()
        {
            if (Directory.Exists(ConfigDir))
            {
                Directory.Delete(ConfigDir, true);
            }
        }

        protected main NewMain()
        {
            main m = new main();
            mains.Add(m);
            return m;
        }

        /// <summary>The value attribute of each setting in the file, by id.</summary>
        protected static Dictionary<string, string> Config()
        {
            return XDocument.Load(ConfigPath).Root.Elements().ToDictionary(e => (string)e.Attribute("id"), e => (string)e.Attribute("value"));
        }

        protected static T Field<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        protected static void Call(object form, string name, params object[] args)
        {
            form.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, args);
        }

        public void Dispose()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                form.Dispose();
            }
            foreach (main m in mains)
            {
                m.Pro_UnRegHotKey();
                m.Dispose();
            }
        }
    }
}
