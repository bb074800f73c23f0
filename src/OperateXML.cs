/*
 * Keeps the program's settings in one XML file under the user's application data folder, with one
 * child element of the configure root per setting, each found by its id attribute. CreateConfig
 * makes the folder and either adopts a config.xml left beside the executable or writes a file of
 * defaults. judgeVersion upgrades a file without a version element by appending the newer
 * elements. Each getter and setter reloads the whole file into one shared XmlDocument, scans the
 * root's children, and several save it back. Methods that catch errors fall back to CreateConfig.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace closeLCD
{
    class OperateXML
    {
        /// <summary>
        /// Ensures the settings folder exists, then either moves the older config file into place
        /// or writes a default file. The default file is written whenever the migration condition
        /// fails, and that includes the case where a file already exists at the path.
        /// </summary>
        public void CreateConfig()
        {
            if (!Directory.Exists(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\LorleLix\\closeLCD"))
            {
                Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\LorleLix\\closeLCD");
            }
            // Migration runs only when the new file is absent and a config.xml sits in the startup
            // folder. In every other case the else branch writes the defaults.
            if (!File.Exists(_configPath) && File.Exists(Application.StartupPath + "\\config.xml"))
            {
                OldToNewConfig(_configPath, Application.StartupPath + "\\config.xml");
            }
            else
            {
                // A null encoding makes XmlTextWriter write UTF-8. No XML declaration is written
                // because WriteStartDocument is never called.
                XmlTextWriter writer = new XmlTextWriter(_configPath, null);
                writer.Formatting = Formatting.Indented;
                writer.WriteStartElement("configure");

                writer.WriteStartElement("version");
                writer.WriteAttributeString("id", "version");
                writer.WriteAttributeString("value", "2.0");
                writer.WriteEndElement();

                writer.WriteStartElement("location");
                writer.WriteAttributeString("id", "location");
                // X and Y start empty, so GetConfig_location cannot parse them until
                // SetConfig_location has stored numbers.
                writer.WriteAttributeString("X", "");
                writer.WriteAttributeString("Y", "");
                writer.WriteEndElement();

                writer.WriteStartElement("autorun");
                writer.WriteAttributeString("id", "autorun");
                writer.WriteAttributeString("value", "0");
                writer.WriteEndElement();

                writer.WriteStartElement("hideico");
                writer.WriteAttributeString("id", "hideico");
                writer.WriteAttributeString("value", "0");
                writer.WriteEndElement();

                writer.WriteStartElement("runhide");
                writer.WriteAttributeString("id", "runhide");
                writer.WriteAttributeString("value", "0");
                writer.WriteEndElement();

                writer.WriteStartElement("topmost");
                writer.WriteAttributeString("id", "topmost");
                writer.WriteAttributeString("value", "1");
                writer.WriteEndElement();

                writer.WriteStartElement("lock");
                writer.WriteAttributeString("id", "lock");
                writer.WriteAttributeString("value", "0");
                writer.WriteEndElement();

                writer.WriteStartElement("hotkey_1");
                writer.WriteAttributeString("id", "hotkey_1");
                writer.WriteAttributeString("value", "1");
                writer.WriteEndElement();

                writer.WriteStartElement("hotkey_2");
                writer.WriteAttributeString("id", "hotkey_2");
                writer.WriteAttributeString("value", "C");
                writer.WriteEndElement();

                writer.WriteStartElement("hotkeyform_1");
                writer.WriteAttributeString("id", "hotkeyform_1");
                writer.WriteAttributeString("value", "2");
                writer.WriteEndElement();

                writer.WriteStartElement("hotkeyform_2");
                writer.WriteAttributeString("id", "hotkeyform_2");
                writer.WriteAttributeString("value", "Q");
                writer.WriteEndElement();           

                // Closes the configure root. Every element above is a child of that root, and the
                // accessors iterate those children.
                writer.WriteEndElement();

                writer.Flush();
                writer.Close();
            }
        }

        /// <summary>
        /// Reads the file's version and appends the newer elements when the version is still 1.0.
        /// Any exception leads to CreateConfig, which rewrites the defaults. That covers a missing
        /// file, malformed XML, a child without an id attribute, and an error inside SetNewConfig.
        /// </summary>
        public void judgeVersion()
        {
            // A file with no version element counts as version 1.0. That is how older files are
            // detected.
            string version = "1.0";
            try
            {
                document.Load(_configPath);
                foreach (XmlNode node in document["configure"])
                {
                    if (node.Attributes["id"].Value == "version")
                    {
                        version = node.Attributes["value"].Value;
                    }
                }
                // Only the exact string "1.0" triggers the upgrade. Any other value, for example
                // "2.0", leaves the file untouched.
                if (version == "1.0")
                {
                    SetNewConfig();
                }
            }
            catch
            {
                CreateConfig();
            }
        }

        /// <summary>
        /// Moves the older file to the new location and then runs the version check on it. If the
        /// moved file is version 1.0, the check adds the missing elements.
        /// </summary>
        public void OldToNewConfig(string newpath, string oldpath)
        {
            File.Move(oldpath, newpath);
            File.Delete(oldpath);
            // Once the file exists at the new path, a CreateConfig reached from judgeVersion's
            // catch takes the default branch, not this migration again.
            judgeVersion();
        }

        /// <summary>
        /// Appends a version element with value 2.0 and a lock element with value 0 to the existing
        /// root, leaving earlier elements unchanged. It uses its own XmlDocument rather than the
        /// shared one.
        /// </summary>
        void SetNewConfig()
        {
            XmlDocument xmltext = new XmlDocument();
            xmltext.Load(_configPath);
            XmlNode xmlnode = xmltext.SelectSingleNode("configure");

            XmlElement elem_version = xmltext.CreateElement("version");
            elem_version.SetAttribute("id", "version");
            elem_version.SetAttribute("value", "2.0");
            xmlnode.AppendChild(elem_version);

            XmlElement elem_lock = xmltext.CreateElement("lock");
            elem_lock.SetAttribute("id", "lock");
            elem_lock.SetAttribute("value", "0");
            xmlnode.AppendChild(elem_lock);

            // Saving here with version 2.0 stops judgeVersion from upgrading the same file again.
            xmltext.Save(_configPath);
        }

        /// <summary>
        /// CreateConfig writes no autohide element, so this returns false for a default file unless
        /// the element is added elsewhere.
        /// </summary>
        public bool GetConfig_autohide //自动隐藏
        {
            get
            {
                bool bAutohide = false;
                document.Load(_configPath);
                foreach (XmlNode node in document["configure"])
                {
                    if (node.Attributes["id"].Value == "autohide")
                    {
                        // The value must parse as an Int16. Only 1 gives true, so a stored 2 reads
                        // as false, and a non-numeric value throws FormatException.
                        if (Convert.ToInt16(node.Attributes["value"].Value) == 1)
                        {
                            bAutohide = true;
                        }
                        else
                        {
                            bAutohide = false;
                        }
                    }
                }
                return bAutohide;
            }
        }

        /// <summary>
        /// When several children share the id, the last match decides, because the loop does not
        /// stop at the first one.
        /// </summary>
        public bool GetConfig_lock //锁定
        {
            get
            {
                bool bLock = false;
                document.Load(_configPath);
                foreach (XmlNode node in document["configure"])
                {
                    if (node.Attributes["id"].Value == "lock")
                    {
                        if (Convert.ToInt16(node.Attributes["value"].Value) == 1)
                        {
                            bLock = true;
                        }
                        else
                        {
                            bLock = false;
                        }
                    }
                }
                return bLock;
            }
        }

        /// <summary>
        /// Returns 1 when no hotkey_1 element exists, and otherwise the stored number.
        /// </summary>
        public uint GetConfig_hotkey_1 //热键1
        {
            get
            {
                uint iHotKey1 = 1;
                document.Load(_configPath);
                foreach (XmlNode node in document["configure"])
                {
                    if (node.Attributes["id"].Value == "hotkey_1")
                    {
                        // ToUInt16 limits the stored value to 0–65535. A larger number throws
                        // OverflowException, and so does a negative one.
                        iHotKey1 = Convert.ToUInt16(node.Attributes["value"].Value);
                    }
                }
                // Saves the document it just loaded, so the file is rewritten even though no value
                // was changed.
                document.Save(_configPath);
                return iHotKey1;
            }
        }

        public string GetConfig_hotkey_2 //热键2
        {
            get
            {
                string strHotKey2 = "C";
                document.Load(_configPath);
                foreach (XmlNode node in document["configure"])
                {
                    if (node.Attributes["id"].Value == "hotkey_2")
                    {
                        strHotKey2 = node.Attributes["value"].Value;
                    }
                }
                document.Save(_configPath);
                return strHotKey2;
            }
        }

        public uint GetConfig_hotkeyform_1 //控制窗体热键1
        {
            get
            {
                uint iHotKeyForm1 = 1;
                document.Load(_configPath);
                foreach (XmlNode node in document["configure"])
                {
                    if (node.Attributes["id"].Value == "hotkeyform_1")
                    {
                        iHotKeyForm1 = Convert.ToUInt16(node.Attributes["value"].Value);
                    }
                }
                document.Save(_configPath);
                return iHotKeyForm1;
            }
        }

        public string GetConfig_hotkeyform_2 //控制窗体热键2
        {
            get
            {
                // The "C" fallback applies only when the element is missing. A file written by
                // CreateConfig holds "Q" here.
                string strHotKeyForm2 = "C";
                document.Load(_configPath);
                foreach (XmlNode node in document["configure"])
                {
                    if (node.Attributes["id"].Value == "hotkeyform_2")
                    {
                        strHotKeyForm2 = node.Attributes["value"].Value;
                    }
                }
                document.Save(_configPath);
                return strHotKeyForm2;
            }
        }

        /// <summary>
        /// A stored value of 1 means true. SetConfig_topmost writes the int it is given, so passing
        /// anything but 1 reads back as false.
        /// </summary>
        public bool GetConfig_topmost //获取是否置顶的配置参数
        {
            get
            {
                bool bIsTopMost = false;
                document.Load(_configPath);
                foreach (XmlNode node in document["configure"])
                {
                    if (node.Attributes["id"].Value == "topmost")
                    {
                        if (Convert.ToInt16(node.Attributes["value"].Value) == 1)
                        {
                            bIsTopMost = true;
                        }
                        else
                        {
                            bIsTopMost = false;
                        }
                    }
                }
                document.Save(_configPath);
                return bIsTopMost;
            }
        }

        public bool GetConfig_runhide //是否启动后隐藏
        {
            get
            {
                bool bIsRunHide = false;
                document.Load(_configPath);
                foreach (XmlNode node in document["configure"])
                {
                    if (node.Attributes["id"].Value == "runhide")
                    {
                        if (Convert.ToInt16(node.Attributes["value"].Value) == 1)
                        {
                            bIsRunHide = true;
                        }
                        else
                        {
                            bIsRunHide = false;
                        }
                    }
                }
                document.Save(_configPath);
                return bIsRunHide;
            }
        }

        public bool GetConfig_hideico //是否隐藏图标
        {
            get
            {
                bool bIsHide = false;
                document.Load(_configPath);
                foreach (XmlNode node in document["configure"])
                {
                    if (node.Attributes["id"].Value == "hideico")
                    {
                        if (Convert.ToInt16(node.Attributes["value"].Value) == 1)
                        {
                            bIsHide = true;
                        }
                        else
                        {
                            bIsHide = false;
                        }
                    }
                }
                document.Save(_configPath);
                return bIsHide;
            }
        }

        /// <summary>
        /// Overwrites the value attribute of the topmost element. If the file or the root is
        /// missing, the exception reaches the caller, because this method has no catch.
        /// </summary>
        public void SetConfig_topmost(int iTopMost) //设置是否置顶
        {
            document.Load(_configPath);
            foreach (XmlNode node in document["configure"])
            {
                if (node.Attributes["id"].Value == "topmost")
                {
                    node.Attributes["value"].Value = iTopMost.ToString();
                }
            }
            document.Save(_configPath);
        }

        /// <summary>
        /// Stores the coordinates as decimal text. On any error it calls CreateConfig, and the
        /// rewritten defaults hold empty X and Y, so these coordinates are not kept.
        /// </summary>
        public void SetConfig_location(int iX, int iY)
        {
            try
            {
                document.Load(_configPath);
                foreach (XmlNode node in document["configure"])
                {
                    if (node.Attributes["id"].Value == "location")
                    {
                        node.Attributes["X"].Value = iX.ToString();
                        node.Attributes["Y"].Value = iY.ToString();
                    }
                }
                document.Save(_configPath);
            }
            catch
            {
                CreateConfig();
            }

        }

        /// <summary>
        /// Writes the lock flag the same way as SetConfig_topmost. GetConfig_lock reads only 1 as
        /// locked.
        /// </summary>
        public void SetConfig_lock(int i)
        {
            document.Load(_configPath);
            foreach (XmlNode node in document["configure"])
            {
                if (node.Attributes["id"].Value == "lock")
                {
                    node.Attributes["value"].Value = i.ToString();
                }
            }
            document.Save(_configPath);
        }

        /// <summary>
        /// Both outputs are 0 when no location element exists.
        /// </summary>
        public void GetConfig_location(out int iX, out int iY)
        {
            iX = 0;
            iY = 0;
            document.Load(_configPath);
            foreach (XmlNode node in document["configure"])
            {
                if (node.Attributes["id"].Value == "location")
                {
                    // ToInt16 accepts -32768 to 32767. An X of 40000 stored by SetConfig_location
                    // would throw OverflowException here, and empty defaults throw
                    // FormatException.
                    iX = Convert.ToInt16(node.Attributes["X"].Value);
                    iY = Convert.ToInt16(node.Attributes["Y"].Value);
                }
            }
            document.Save(_configPath);
        }

        /// <summary>
        /// The path is fixed when the instance is constructed and is shared by every method of that
        /// instance.
        /// </summary>
        string _configPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\LorleLix\\closeLCD\\config.xml";
        /// <summary>
        /// One static document serves every instance. Each method reloads it before use, so it
        /// never keeps state between calls, but calls from several threads would share it.
        /// </summary>
        private static readonly XmlDocument document = new XmlDocument();
    }
}
