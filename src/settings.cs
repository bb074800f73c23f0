/*
 * Loads the application's settings from an XML file into this form's controls, lets the user
 * change the tray, startup, top-most and two hotkey options, and writes them back while applying
 * them to the main form. Both constructors call Pro_Init after InitializeComponent, and loginok
 * stays false until Pro_Init finishes, so change events raised while loading do not enable Apply.
 * After that, each user change enables the Apply button. Apply or OK first checks the two hotkeys
 * for a clash, then Pro_Save pushes the values into main, rewrites the XML nodes and asks main to
 * register its hotkeys again. The LocationChanged handler snaps this window against main's top or
 * bottom edge.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Microsoft.Win32;

namespace closeLCD
{
    public partial class settings : skin
    {
        /// <summary>
        /// Config file read by Pro_Init and written by SetAutoRun and Pro_Save; it lives in a
        /// closeLCD folder under the current user's roaming application data folder.
        /// </summary>
        private string _configPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\LorleLix\\" + "closeLCD\\" + "config.xml";

        /// <summary>
        /// Its CreateConfig is the fallback called whenever loading or saving the config throws.
        /// </summary>
        private OperateXML OperateXML = new OperateXML();
        /// <summary>
        /// Static, so every settings instance shares one XmlDocument; each read or write starts
        /// with Load, which replaces whatever an earlier call left in it.
        /// </summary>
        private static readonly XmlDocument document = new XmlDocument();

        /// <summary>
        /// Autorun state as last loaded or saved; Pro_Save touches the registry only when the
        /// checkbox differs from this value.
        /// </summary>
        private bool autorun_checked = false;

        //判断是否是第一次窗体加载
        private bool loginok = false;

        /// <summary>
        /// Key captured by txtHotkey2_KeyDown for the screen-off hotkey. Pro_Init fills only the
        /// text box, so this stays Keys.None until a key is pressed, which is why Pro_Save writes
        /// it only when bChangeK1 is set.
        /// </summary>
        private Keys key1;
        /// <summary>
        /// Same as key1 but for the show/hide hotkey typed into txtHotkeyForm2.
        /// </summary>
        private Keys key2;

        /// <summary>
        /// Set by txtHotkey2_TextChanged once loading is done and cleared by Pro_Save; it decides
        /// whether key1 is written to the hotkey_2 node.
        /// </summary>
        private bool bChangeK1 = false;
        /// <summary>
        /// Same role as bChangeK1 for key2 and the hotkeyform_2 node.
        /// </summary>
        private bool bChangeK2 = false;

        //声明父窗体对象
        private main main;

        /// <summary>
        /// 默认构造函数
        /// </summary>

        public settings()
        {
            // Controls must exist before Pro_Init writes loaded values into them; with this
            // constructor main stays null.
            this.InitializeComponent();
            Pro_Init();
        }

        /// <summary>
        ///  构造函数
        /// </summary>
        /// <param name="main"></param>
        ///  
        public settings(main main)
        {
            this.InitializeComponent();

            // main is stored before Pro_Init runs, and closing, moving and saving all dereference
            // it.
            this.main = main;
            Pro_Init();
        }
        /// <summary>
        /// 窗体关闭事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void settings_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Tells main the settings window is no longer open, whether it is closed from the
            // title bar or by btnSave.
            this.main.bOpenSettings = false;
        }

        /// <summary>
        /// 初始化窗体
        /// </summary>
        private void Pro_Init()
        {
            // Any exception while loading, such as a missing file, a node without an id or value
            // attribute or a non-numeric value, drops to the catch; controls already set keep
            // their values.
            try
            {
                document.Load(this._configPath);
                // Each child of the configure root is matched by its id attribute. Ids not listed
                // here are ignored, and a node that repeats an id overrides the earlier one's
                // result.
                foreach (XmlNode xml in document["configure"])
                {
                    if (xml.Attributes["id"].Value == "topmost")
                    {
                        // A value of 1 also makes this window top-most at once; any other number
                        // unchecks the box but leaves TopMost as it is.
                        if (Convert.ToInt16(xml.Attributes["value"].Value) == 1)
                        {
                            this.chkTopMost.Checked = true;
                            this.TopMost = true;
                        }
                        else
                        {
                            this.chkTopMost.Checked = false;
                        }
                    }

                    if (xml.Attributes["id"].Value == "autorun")
                    {
                        if (Convert.ToInt16(xml.Attributes["value"].Value) == 1)
                        {
                            this.cbo_autorun.Checked = true;
                            // Records the loaded state so Pro_Save can tell whether the user
                            // changed the checkbox.
                            this.autorun_checked = true;
                        }
                        else
                        {
                            this.cbo_autorun.Checked = false;
                            this.autorun_checked = false;
                        }
                    }

                    if (xml.Attributes["id"].Value == "runhide")
                    {
                        if (Convert.ToInt16(xml.Attributes["value"].Value) == 1)
                        {
                            this.cboRunHide.Checked = true;
                        }
                        else
                        {
                            this.cboRunHide.Checked = false;
                        }
                    }
                    if (xml.Attributes["id"].Value == "hideico")
                    {
                        if (Convert.ToInt16(xml.Attributes["value"].Value) == 1)
                        {
                            this.cboHideIco.Checked = true;
                        }
                        else
                        {
                            this.cboHideIco.Checked = false;
                        }
                    }
                    //热键1
                    if (xml.Attributes["id"].Value == "hotkey_1")
                    {
                        // The stored numbers are the modifier codes produced by Pro_Hotkey, turned
                        // back into labels. Setting Text on a DropDownList selects the matching
                        // item; an unlisted value leaves the combo box unchanged.
                        switch (xml.Attributes["value"].Value)
                        {
                            case "3":
                                this.cboHotkey1.Text = "Ctrl+Alt";
                                break;
                            case "6":
                                this.cboHotkey1.Text = "Ctrl+Shift";
                                break;
                            case "5":
                                this.cboHotkey1.Text = "Shift+Alt";
                                break;
                            case "2":
                                this.cboHotkey1.Text = "Ctrl";
                                break;
                            case "1":
                                this.cboHotkey1.Text = "Alt";
                                break;
                            case "4":
                                this.cboHotkey1.Text = "Shift";
                                break;
                        }
                    }

                    if (xml.Attributes["id"].Value == "hotkey_2")
                    {
                        switch (xml.Attributes["value"].Value)
                        {
                            // The stored value is a Keys name written from key1.ToString();
                            // punctuation keys are shown by their character, matching
                            // txtHotkey2_KeyDown.
                            case "Oem1":
                                this.txtHotkey2.Text = ";";
                                break;
                            case "Oemplus":
                                this.txtHotkey2.Text = "=";
                                break;
                            case "Oemcomma":
                                this.txtHotkey2.Text = ",";
                                break;
                            case "OemMinus":
                                this.txtHotkey2.Text = "-";
                                break;
                            case "OemPeriod":
                                this.txtHotkey2.Text = ".";
                                break;
                            case "OemQuestion":
                                this.txtHotkey2.Text = "/";
                                break;
                            case "Oemtilde":
                                this.txtHotkey2.Text = "`";
                                break;
                            case "OemOpenBrackets":
                                this.txtHotkey2.Text = "[";
                                break;
                            case "Oem5":
                                this.txtHotkey2.Text = "\\";
                                break;
                            case "Oem6":
                                this.txtHotkey2.Text = "]";
                                break;
                            case "Oem7":
                                this.txtHotkey2.Text = "'";
                                break;
                            default:
                                // Digit keys are stored as D0 to D9, so a two-character name
                                // starting with D loses the D: D7 shows as 7, while the letter key
                                // D is one character and stays D, and A stays A.
                                string value1 = xml.Attributes["value"].Value;
                                this.txtHotkey2.Text = (value1.Length == 2 && value1.StartsWith("D")) ? value1.Substring(1) : value1;
                                break;
                        }
                    }


                    //热键2
                    if (xml.Attributes["id"].Value == "hotkeyform_1")
                    {
                        // Same code-to-label mapping as hotkey_1, applied to the show/hide hotkey.
                        switch (xml.Attributes["value"].Value)
                        {
                            case "3":
                                this.cboHotkeyForm1.Text = "Ctrl+Alt";
                                break;
                            case "6":
                                this.cboHotkeyForm1.Text = "Ctrl+Shift";
                                break;
                            case "5":
                                this.cboHotkeyForm1.Text = "Shift+Alt";
                                break;
                            case "2":
                                this.cboHotkeyForm1.Text = "Ctrl";
                                break;
                            case "1":
                                this.cboHotkeyForm1.Text = "Alt";
                                break;
                            case "4":
                                this.cboHotkeyForm1.Text = "Shift";
                                break;
                        }
                    }

                    if (xml.Attributes["id"].Value == "hotkeyform_2")
                    {
                        // Same name-to-character mapping as hotkey_2, applied to the show/hide key
                        // box.
                        switch (xml.Attributes["value"].Value)
                        {
                            case "Oem1":
                                this.txtHotkeyForm2.Text = ";";
                                break;
                            case "Oemplus":
                                this.txtHotkeyForm2.Text = "=";
                                break;
                            case "Oemcomma":
                                this.txtHotkeyForm2.Text = ",";
                                break;
                            case "OemMinus":
                                this.txtHotkeyForm2.Text = "-";
                                break;
                            case "OemPeriod":
                                this.txtHotkeyForm2.Text = ".";
                                break;
                            case "OemQuestion":
                                this.txtHotkeyForm2.Text = "/";
                                break;
                            case "Oemtilde":
                                this.txtHotkeyForm2.Text = "`";
                                break;
                            case "OemOpenBrackets":
                                this.txtHotkeyForm2.Text = "[";
                                break;
                            case "Oem5":
                                this.txtHotkeyForm2.Text = "\\";
                                break;
                            case "Oem6":
                                this.txtHotkeyForm2.Text = "]";
                                break;
                            case "Oem7":
                                this.txtHotkeyForm2.Text = "'";
                                break;
                            default:
                                // Same digit rule as value1: D3 becomes 3, while letters pass
                                // through unchanged.
                                string value2 = xml.Attributes["value"].Value;
                                this.txtHotkeyForm2.Text = (value2.Length == 2 && value2.StartsWith("D")) ? value2.Substring(1) : value2;
                                break;
                        }
                    }
                }
            }
            catch
            {
                // Recreates the config file when loading fails; the controls are not read again
                // from the new file.
                this.OperateXML.CreateConfig();
            }
            // Set only after every control is filled, so CheckedChanged, SelectedIndexChanged and
            // TextChanged raised during loading neither enable Apply nor mark a hotkey as changed.
            loginok = true;
        }

        /// <summary>
        /// 设置窗体位置
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        public void Pro_Location(int x, int y)
        {
            // Assigning Location raises LocationChanged, so the edge snap in
            // settings_LocationChanged also runs for this call.
            this.Location = new Point(x, y);
        }

        /// <summary>
        /// 窗体位置改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void settings_LocationChanged(object sender, EventArgs e)
        {
            //使窗体边缘吸附
            #region 窗体边缘吸附
            if (this.Location.X < this.main.Location.X + this.main.Size.Width)
            {
                // Snapping applies only when the windows overlap horizontally, meaning this
                // window's left edge lies between main's left edge minus this window's width and
                // main's right edge.
                if (this.Location.X > this.main.Location.X - this.Size.Width)
                {
                    // The top edge must be strictly within 5 pixels of main's bottom. With main at
                    // Y 100 and height 300, a Y from 396 to 404 snaps to 400.
                    if (this.Location.Y > this.main.Location.Y + this.main.Size.Height - 5)
                    {
                        if (this.Location.Y < this.main.Location.Y + this.main.Size.Height + 5)
                        {
                            this.Location = new System.Drawing.Point(this.Location.X, this.main.Location.Y + this.main.Size.Height);
                        }
                    }
                    // The bottom edge must be strictly within 5 pixels of main's top. With main at
                    // Y 100 and this window 294 high, a Y from -198 to -190 snaps to -194.
                    if (this.Location.Y + this.Size.Height > this.main.Location.Y - 5)
                    {
                        if (this.Location.Y + this.Size.Height < this.main.Location.Y + 5)
                        {
                            this.Location = new System.Drawing.Point(this.Location.X, this.main.Location.Y - this.Size.Height);
                        }
                    }
                }
            }
            #endregion
        }
        /// <summary>
        /// 开机启动/取消
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="isAutoRun"></param>

        public void SetAutoRun(string fileName, bool isAutoRun)
        {
            // Declared outside the try so finally can close the key even when a later step throws.
            RegistryKey reg = null;
            try
            {
                // A missing file goes straight to the outer catch, so the error label shows and
                // neither the registry nor the config is touched.
                if (!File.Exists(fileName))
                {
                    throw new Exception("该文件不存在!");
                }
                // The value name is the part after the last backslash, so C:\Tools\app.exe gives
                // app.exe.
                String name = fileName.Substring(fileName.LastIndexOf("\\") + 1);
                // Opens the machine-wide Run key for writing and creates it if it is absent. Any
                // exception here, including a refused write, ends in the outer catch.
                reg = Registry.LocalMachine.OpenSubKey(
                    "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run", true);
                if (reg == null)
                {
                    reg = Registry.LocalMachine.CreateSubKey(
                    "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run");
                }
                if (isAutoRun)
                {
                    // The value data is the full path passed in.
                    reg.SetValue(name, fileName);
                }
                else
                {
                    // Passing false means no exception is thrown when the value is already absent.
                    reg.DeleteValue(name, false);
                }

                // Hides a failure label left over from an earlier attempt.
                this.lbl_autorunerr.Visible = false;

                        
                        // Reached only after the registry step succeeded, so the file records the
                        // autorun state only when the registry change went through. A failure in
                        // this block recreates the config instead of showing the label.
                        try
                        {
                            document.Load(this._configPath);
                            foreach (XmlNode xml in document["configure"])
                            {
                                if (xml.Attributes["id"].Value == "autorun")
                                {
                                    if (this.cbo_autorun.Checked)
                                    {
                                        xml.Attributes["value"].Value = "1";
                                    }
                                    else
                                    {
                                        xml.Attributes["value"].Value = "0";
                                    }
                                }
                            }
                            document.Save(this._configPath);

                        }
                        catch
                        {
                            this.OperateXML.CreateConfig();
                        }
                
            }
            catch
            {
                // Any registry or file failure shows the red label next to the autorun checkbox.
                this.lbl_autorunerr.Visible = true;
            }
            finally
            {
                if (reg != null)
                {
                    reg.Close();
                }
            }
        }

        /// <summary>
        /// Like the other change handlers below, this only enables Apply; the loginok check keeps
        /// values set during Pro_Init from counting as user changes.
        /// </summary>
        private void cbo_autorun_CheckedChanged(object sender, EventArgs e)
        {
            if (this.loginok)
            {
                this.btnAapply.Enabled = true;
            }
        }
        private void cboRunHide_CheckedChanged(object sender, EventArgs e)
        {
            if (this.loginok)
            {
                this.btnAapply.Enabled = true;
            }
        }
        private void cboHideIco_CheckedChanged(object sender, EventArgs e)
        {
            if (this.loginok)
            {
                this.btnAapply.Enabled = true;
            }
        }
        private void chkTopMost_CheckedChanged(object sender, EventArgs e)
        {
            if (this.loginok)
            {
                this.btnAapply.Enabled = true;
            }
        }
        private void cboHotkey1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.loginok)
            {
                this.btnAapply.Enabled = true;
            }
        }
        private void txtHotkey2_TextChanged(object sender, EventArgs e)
        {
            if (this.loginok)
            {
                this.btnAapply.Enabled = true;
                // TextChanged fires only when the text differs, so pressing the key already shown
                // leaves bChangeK1 false, and the stored hotkey_2 value stays as it was.
                this.bChangeK1 = true;
            }
        }

        private void txtHotkey2_KeyDown(object sender, KeyEventArgs e)
        {
            // Keys.D0 to Keys.D9 are the top-row digit keys, whose KeyCode names are "D0" to "D9";
            // removing "D" leaves the digit, so "D5" becomes "5".
            string str = e.KeyCode.ToString();
            // Only top-row digits match here. Numpad digits have other Keys codes, fall outside
            // the A to Z range as well and reach the switch default, which ignores them.
            if ((Convert.ToInt16(e.KeyValue) >= (int)Keys.D0) & (Convert.ToInt16(e.KeyValue) <= (int)Keys.D9))
            {
                this.txtHotkey2.Text = str.Replace("D", "");
                key1 = e.KeyCode;
            }
            else if ((Convert.ToInt16(e.KeyValue) >= (int)Keys.A) & (Convert.ToInt16(e.KeyValue) <= (int)Keys.Z))
            {
                // A letter key's Keys name is the letter itself, such as A, and CharacterCasing
                // keeps it upper case.
                this.txtHotkey2.Text = str;
                key1 = e.KeyCode;
            }
            else
            {
                // The Oem keys are the punctuation keys, shown by their
                // character. Any other key leaves both the text and key1 unchanged.
                switch ((Keys)Convert.ToInt16(e.KeyValue))
                {
                    case Keys.Oem1:
                        this.txtHotkey2.Text = ";";
                        key1 = e.KeyCode;
                        break;
                    case Keys.Oemplus:
                        this.txtHotkey2.Text = "=";
                        key1 = e.KeyCode;
                        break;
                    case Keys.Oemcomma:
                        this.txtHotkey2.Text = ",";
                        key1 = e.KeyCode;
                        break;
                    case Keys.OemMinus:
                        this.txtHotkey2.Text = "-";
                        key1 = e.KeyCode;
                        break;
                    case Keys.OemPeriod:
                        this.txtHotkey2.Text = ".";
                        key1 = e.KeyCode;
                        break;
                    case Keys.OemQuestion:
                        this.txtHotkey2.Text = "/";
                        key1 = e.KeyCode;
                        break;
                    case Keys.Oemtilde:
                        this.txtHotkey2.Text = "`";
                        key1 = e.KeyCode;
                        break;
                    case Keys.OemOpenBrackets:
                        this.txtHotkey2.Text = "[";
                        key1 = e.KeyCode;
                        break;
                    case Keys.Oem5:
                        this.txtHotkey2.Text = "\\";
                        key1 = e.KeyCode;
                        break;
                    case Keys.Oem6:
                        this.txtHotkey2.Text = "]";
                        key1 = e.KeyCode;
                        break;
                    case Keys.Oem7:
                        this.txtHotkey2.Text = "'";
                        key1 = e.KeyCode;
                        break;
                    default:
                        break;
                }
            }
            // The box is read-only with MaxLength 1, so its text comes only from the assignments
            // above; this puts the caret after the single character.
            this.txtHotkey2.SelectionStart = 1;
        }

        private void cboHotkeyForm1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.loginok)
            {
                this.btnAapply.Enabled = true;
            }
        }

        private void txtHotkeyForm2_TextChanged(object sender, EventArgs e)
        {
            if (this.loginok)
            {
                this.btnAapply.Enabled = true;
                // As with bChangeK1, this decides whether key2 is written to the hotkeyform_2
                // node.
                this.bChangeK2 = true;
            }
        }

        private void txtHotkeyForm2_KeyDown(object sender, KeyEventArgs e)
        {
            string str = e.KeyCode.ToString();
            // Same mapping as txtHotkey2_KeyDown but storing into key2: the D3 key shows as 3,
            // letters show as themselves, punctuation shows by its character, and other keys are
            // ignored.
            if ((Convert.ToInt16(e.KeyValue) >= (int)Keys.D0) & (Convert.ToInt16(e.KeyValue) <= (int)Keys.D9))
            {
                this.txtHotkeyForm2.Text = str.Replace("D", "");
                key2 = e.KeyCode;
            }
            else if ((Convert.ToInt16(e.KeyValue) >= (int)Keys.A) & (Convert.ToInt16(e.KeyValue) <= (int)Keys.Z))
            {
                this.txtHotkeyForm2.Text = str;
                key2 = e.KeyCode;
            }
            else
            {
                switch ((Keys)Convert.ToInt16(e.KeyValue))
                {
                    case Keys.Oem1:
                        this.txtHotkeyForm2.Text = ";";
                        key2 = e.KeyCode;
                        break;
                    case Keys.Oemplus:
                        this.txtHotkeyForm2.Text = "=";
                        key2 = e.KeyCode;
                        break;
                    case Keys.Oemcomma:
                        this.txtHotkeyForm2.Text = ",";
                        key2 = e.KeyCode;
                        break;
                    case Keys.OemMinus:
                        this.txtHotkeyForm2.Text = "-";
                        key2 = e.KeyCode;
                        break;
                    case Keys.OemPeriod:
                        this.txtHotkeyForm2.Text = ".";
                        key2 = e.KeyCode;
                        break;
                    case Keys.OemQuestion:
                        this.txtHotkeyForm2.Text = "/";
                        key2 = e.KeyCode;
                        break;
                    case Keys.Oemtilde:
                        this.txtHotkeyForm2.Text = "`";
                        key2 = e.KeyCode;
                        break;
                    case Keys.OemOpenBrackets:
                        this.txtHotkeyForm2.Text = "[";
                        key2 = e.KeyCode;
                        break;
                    case Keys.Oem5:
                        this.txtHotkeyForm2.Text = "\\";
                        key2 = e.KeyCode;
                        break;
                    case Keys.Oem6:
                        this.txtHotkeyForm2.Text = "]";
                        key2 = e.KeyCode;
                        break;
                    case Keys.Oem7:
                        this.txtHotkeyForm2.Text = "'";
                        key2 = e.KeyCode;
                        break;
                    default:
                        break;
                }
            }
            // Puts the caret after the single character, as in txtHotkey2_KeyDown.
            this.txtHotkeyForm2.SelectionStart = 1;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // The clash check runs before anything is saved, so a conflicting pair keeps the
            // window open and nothing is written.
            if (this.Pro_SameHotkey())
            {
                MessageBox.Show("热键冲突，请重新设置另外的热键。");
                return;
            }
            // Apply is still enabled only when there are changes since loading or the last Apply;
            // otherwise OK just closes.
            if (this.btnAapply.Enabled == true)
            {
                this.Pro_Save();
            }
            // settings_FormClosing clears this flag again when Close runs.
            this.main.bOpenSettings = false;
            this.Close();
        }
        private void btnAapply_Click(object sender, EventArgs e)
        {
            // Same clash check as OK; on success Apply saves but leaves the window open.
            if (this.Pro_SameHotkey())
            {
                MessageBox.Show("热键冲突，请重新设置另外的热键。");
                return;
            }
            this.Pro_Save();
        }
        private void Pro_Save()
        {
            // These starting values are all overwritten below; iHotKey and iHotKeyForm are set by
            // the out call to Pro_Hotkey.
            int iRunHide = 0;
            int iHideIco = 0;
            int iTopMost = 1;
            int iHotKey=1;
            int iHotKeyForm=2;

        
            // The registry is touched only on a real change against autorun_checked, so pressing
            // Apply twice does not write it again.
            if (this.cbo_autorun.Checked != this.autorun_checked)
            {
                if (this.cbo_autorun.Checked)
                {
                    this.SetAutoRun(Application.ExecutablePath, true);
                }
                else
                {
                    this.SetAutoRun(Application.ExecutablePath, false);
                }
                // Records the new state so later saves compare against it.
                this.autorun_checked = this.cbo_autorun.Checked;
            }


            // Tray icon visibility in main follows the checkbox at once, before the file is
            // written.
            if (this.cboHideIco.Checked)
            {
                iHideIco = 1;
                this.main.notifyIcon1.Visible = false;
            }
            else
            {
                iHideIco = 0;
                this.main.notifyIcon1.Visible = true;
            }

            if (this.cboRunHide.Checked)
            {
                iRunHide = 1;
            }
            else
            {
                iRunHide = 0;
            }

            // The top-most state goes to this window, to main and to main's menu item, so all
            // three agree.
            if (this.chkTopMost.Checked)
            {
                iTopMost = 1;
                this.TopMost = true;
                this.main.TopMost = true;
                this.main.tsmTopMost.Checked = true;
            }
            else
            {
                iTopMost = 0;
                this.TopMost = false;
                this.main.TopMost = false;
                this.main.tsmTopMost.Checked = false;
            }

            // Reads the two modifier codes from the combo boxes.
            this.Pro_Hotkey(out iHotKey, out iHotKeyForm);

            try
            {
                // Loads the file afresh, sets the value of each known node, then saves; nodes
                // missing from the file are not added.
                document.Load(this._configPath);
                foreach (XmlNode xml in document["configure"])
                {
                    if (xml.Attributes["id"].Value == "runhide")
                    {
                        xml.Attributes["value"].Value = iRunHide.ToString();
                    }
                    if (xml.Attributes["id"].Value == "hideico")
                    {
                        xml.Attributes["value"].Value = iHideIco.ToString();
                    }
                    if (xml.Attributes["id"].Value == "topmost")
                    {
                        xml.Attributes["value"].Value = iTopMost.ToString();
                    }
                    if (xml.Attributes["id"].Value == "hotkey_1")
                    {
                        xml.Attributes["value"].Value = iHotKey.ToString();
                    }
                    // key1 is written only after a key was captured. Without the flag, changing
                    // only the modifier would store Keys.None in place of the loaded key.
                    if (xml.Attributes["id"].Value == "hotkey_2" && bChangeK1==true)
                    {
                        xml.Attributes["value"].Value = key1.ToString();
                    }

                    if (xml.Attributes["id"].Value == "hotkeyform_1")
                    {
                        xml.Attributes["value"].Value = iHotKeyForm.ToString();
                    }
                    // Same guard as hotkey_2, using bChangeK2 and key2.
                    if (xml.Attributes["id"].Value == "hotkeyform_2" && bChangeK2 == true)
                    {
                        xml.Attributes["value"].Value = key2.ToString();
                    }
                }
                document.Save(this._configPath);
            }
            catch
            {
                // A load or save failure recreates the config; the change flags are still cleared
                // and the hotkeys re-registered below.
                this.OperateXML.CreateConfig();
            }

            // Cleared after the write so the next Apply stores only keys pressed after this save.
            this.bChangeK1 = false;
            this.bChangeK2 = false;

            // main's hotkeys are unregistered and then registered again after the file is saved,
            // and then main's Pro_Hotkey is called.
            this.main.Pro_UnRegHotKey();
            this.main.Pro_RegHotKey();

            this.main.Pro_Hotkey();

            // Disabling Apply marks the form as saved, which lets btnSave close without saving
            // again.
            this.btnAapply.Enabled = false;
        }


        private bool Pro_SameHotkey()
        {
            int iHotKey1 = 1;
            int iHotKey2 = 2;
            Pro_Hotkey(out iHotKey1, out iHotKey2);

            // A clash needs both modifier codes and both key texts to match, for example Ctrl+Alt
            // (3) with L in both rows. The texts are compared rather than key1 and key2, so a
            // loaded but unchanged key still counts.
            if (iHotKey1 == iHotKey2)
            {
                if (this.txtHotkey2.Text == this.txtHotkeyForm2.Text)
                {
                    return true;
                }
            }
            return false;
        }

        private void Pro_Hotkey(out int iHotKey, out int iHotKeyForm)
        {
            // The defaults 1 and 2 remain if a selected label matches no case.
            iHotKey = 1;
            iHotKeyForm = 2;
            // Codes per label: Alt 1, Ctrl 2, Shift 4, and each combination is the sum of its
            // parts, so Ctrl+Alt is 2+1=3, Shift+Alt 4+1=5 and Ctrl+Shift 2+4=6. Pro_Init maps the
            // same numbers back to labels.
            switch (this.cboHotkey1.SelectedItem.ToString())
            {
                case "Ctrl+Alt":
                    iHotKey = 3;
                    break;
                case "Ctrl+Shift":
                    iHotKey = 6;
                    break;
                case "Shift+Alt":
                    iHotKey = 5;
                    break;
                case "Ctrl":
                    iHotKey = 2;
                    break;
                case "Alt":
                    iHotKey = 1;
                    break;
                case "Shift":
                    iHotKey = 4;
                    break;
            }
            // Same codes for the show/hide hotkey's modifier.
            switch (this.cboHotkeyForm1.SelectedItem.ToString())
            {
                case "Ctrl+Alt":
                    iHotKeyForm = 3;
                    break;
                case "Ctrl+Shift":
                    iHotKeyForm = 6;
                    break;
                case "Shift+Alt":
                    iHotKeyForm = 5;
                    break;
                case "Ctrl":
                    iHotKeyForm = 2;
                    break;
                case "Alt":
                    iHotKeyForm = 1;
                    break;
                case "Shift":
                    iHotKeyForm = 4;
                    break;
            }
        }


    }
}
