/*
 * Turns the display off from a button or a global hotkey, can lock the workstation, and keeps the
 * window in the tray. The constructor reads every setting through OperateXML, registers the two
 * hotkeys and builds their readable text. WM_HOTKEY arrives in WndProc and is routed by the hotkey
 * id. ToolStripMenuItem_open.Text doubles as the record of whether the window is shown. dirClose
 * tells FormClosing whether to really close or only hide.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using closeLCD.Properties;

namespace closeLCD
{
  public partial class main : skin
  {
    [DllImport("user32", EntryPoint = "SendMessage")]
    public static extern IntPtr SendMessage(IntPtr hWnd, uint wMsg, uint wParam, Int32 lParam);
    /// <summary>
    /// control is the modifier mask. Each pressed hotkey reaches this window as WM_HOTKEY with its
    /// id in wParam.
    /// </summary>
    [DllImport("user32", EntryPoint = "RegisterHotKey")]
    public static extern bool RegisterHotKey(IntPtr hWnd, Int32 id, uint control, Keys vk);
    [DllImport("user32", EntryPoint = "UnregisterHotKey")]
    public static extern bool UnregisterHotKey(IntPtr hWnd, Int32 id);
    [DllImport("user32.dll")]
    private static extern void LockWorkStation();

    public const uint WM_SYSCOMMAND = 0x0112;
    public const uint SC_MONITORPOWER = 0xF170;//关闭显示器
    /// <summary>
    /// Replaced by a new settings(this) each time the panel opens, so tsmTopMost_Click may act on
    /// an instance that was never shown.
    /// </summary>
    private settings settings = new settings();
    private OperateXML OperateXML = new OperateXML();

    /// <summary>
    /// dirClose is set only by the Exit menu item.
    /// </summary>
    private bool bRunHide, dirClose;
    public bool bOpenSettings;
    /// <summary>
    /// Sent as the sum SC_MOVE + HTCAPTION in funDragForm.
    /// </summary>
    public const int SC_MOVE = 0xF010;
    public const int HTCAPTION = 0x0002;

    public main()
    {
      InitializeComponent();


      // Runs before any GetConfig_ value below is read.
      OperateXML.judgeVersion();
      
      // Reading Handle here creates the window handle, so hotkeys work even before the form is
      // first shown.
      Pro_RegHotKey();

      // Kept invisible until main_Shown sets Opacity to 1, so a hidden start does not flash the
      // window.
      Opacity = 0;

      if (OperateXML.GetConfig_topmost)
      {
        TopMost = true;
        tsmTopMost.Checked = true;
      }
      else
      {
        TopMost = false;
        tsmTopMost.Checked = false;
      }

      if (OperateXML.GetConfig_runhide)
      {
        bRunHide = true;
      }
      else
      {
        bRunHide = false;
      }

      if (OperateXML.GetConfig_hideico)
      {
        notifyIcon1.Visible = false;
      }
      else
      {
        notifyIcon1.Visible = true;
      }

      if (OperateXML.GetConfig_lock)
      {
        chkLock.Checked = true;
      }
      else
      {
        chkLock.Checked = false;
      }

      int intX = 0, intY = 0;

      try
      {
        // Any exception puts the form in the bottom-right corner of the primary working area; with
        // a 1920x1040 area and a 200x114 form that gives (1720, 926).
        OperateXML.GetConfig_location(out intX, out intY);
        Location = new Point(intX, intY);
      }
      catch
      {
        Location = new Point(Screen.PrimaryScreen.WorkingArea.Width - Width, Screen.PrimaryScreen.WorkingArea.Height - Height);      
      }

      Pro_Hotkey();
    }
    /// <summary>
    /// Turns the stored modifier number and key name into readable text for the tooltip and the
    /// tray icon. An unmatched modifier leaves null, which concatenates as empty text.
    /// </summary>
    public void Pro_Hotkey()
    {
      string strHotKey1 = null, strHotKey2 = null, strHotKey3 = null, strHotKey4 = null;

      // Win32 modifier bits are Alt 1, Ctrl 2, Shift 4, so 3 is Ctrl+Alt and 6 is Ctrl+Shift.
      switch (OperateXML.GetConfig_hotkey_1.ToString())
      {
        case "3": strHotKey1 = "Ctrl+Alt"; break;
        case "6": strHotKey1 = "Ctrl+Shift"; break;
        case "5": strHotKey1 = "Shift+Alt"; break;
        case "2": strHotKey1 = "Ctrl"; break;
        case "1": strHotKey1 = "Alt"; break;
        case "4": strHotKey1 = "Shift"; break;
      }
      // Oem key names are shown as their punctuation characters.
      switch (OperateXML.GetConfig_hotkey_2)
      {
        case "Oem1": strHotKey2 = ";"; break;
        case "Oemplus": strHotKey2 = "="; break;
        case "Oemcomma": strHotKey2 = ","; break;
        case "OemMinus": strHotKey2 = "-"; break;
        case "OemPeriod": strHotKey2 = "."; break;
        case "OemQuestion": strHotKey2 = "/"; break;
        case "Oemtilde": strHotKey2 = "`"; break;
        case "OemOpenBrackets": strHotKey2 = "["; break;
        case "Oem5": strHotKey2 = @"\"; break;
        case "Oem6": strHotKey2 = "]"; break;
        case "Oem7": strHotKey2 = "'"; break;
        // Digit keys are stored as enum names like "D5"; a two-letter name starting with D loses the
        // D, so "D5" gives "5". Letter keys, the letter D among them, pass through unchanged.
        default: strHotKey2 = OperateXML.GetConfig_hotkey_2; if (strHotKey2.Length == 2 && strHotKey2.StartsWith("D")) strHotKey2 = strHotKey2.Substring(1); break;
      }

      switch (OperateXML.GetConfig_hotkeyform_1.ToString())
      {
        case "3": strHotKey3 = "Ctrl+Alt"; break;
        case "6": strHotKey3 = "Ctrl+Shift"; break;
        case "5": strHotKey3 = "Shift+Alt"; break;
        case "2": strHotKey3 = "Ctrl"; break;
        case "1": strHotKey3 = "Alt"; break;
        case "4": strHotKey3 = "Shift"; break;
      }
      switch (OperateXML.GetConfig_hotkeyform_2)
      {
        case "Oem1": strHotKey4 = ";"; break;
        case "Oemplus": strHotKey4 = "="; break;
        case "Oemcomma": strHotKey4 = ","; break;
        case "OemMinus": strHotKey4 = "-"; break;
        case "OemPeriod": strHotKey4 = "."; break;
        case "OemQuestion": strHotKey4 = "/"; break;
        case "Oemtilde": strHotKey4 = "`"; break;
        case "OemOpenBrackets": strHotKey4 = "["; break;
        case "Oem5": strHotKey4 = @"\"; break;
        case "Oem6": strHotKey4 = "]"; break;
        case "Oem7": strHotKey4 = "'"; break;
        default: strHotKey4 = OperateXML.GetConfig_hotkeyform_2; if (strHotKey4.Length == 2 && strHotKey4.StartsWith("D")) strHotKey4 = strHotKey4.Substring(1); break;
      }

      // The tooltip shows only the screen-off combination.
      tipHotkey.SetToolTip(picClose, strHotKey1 + " + " + strHotKey2);
      // A tray icon's text takes 63 characters at most, so a longer one is cut there.
      string strText = "closeLCD(一键关闭屏幕)\r\n关闭屏幕热键: " + strHotKey1 + " + " + strHotKey2 + "\r\n窗体调出\\隐藏热键: " + strHotKey3 + " + " + strHotKey4;
      notifyIcon1.Text = strText.Length > 63 ? strText.Substring(0, 63) : strText;
    }
    private void main_Shown(object sender, EventArgs e)
    {
      if (bRunHide)
      {
        // This text is the visibility state that ToolStripMenuItem_open_Click branches on, so
        // every visibility change must also update it.
        ToolStripMenuItem_open.Text = "打开(&O)";
        Visible = false;
      }
      else
      {
        ToolStripMenuItem_open.Text = "隐藏(&H)";
      }
      Opacity = 1;
    }
    protected override void WndProc(ref System.Windows.Forms.Message m)
    {
      const int WM_HOTKEY = 0x0312;
      switch (m.Msg)
      {
        case WM_HOTKEY:
          // wParam holds the id given to RegisterHotKey. 888 turns the screen off through the
          // timer. 777 toggles visibility and returns without calling base.
          if (m.WParam.ToString().Equals("888"))
          {
            timer1.Start();
          }
          if (m.WParam.ToString().Equals("777"))
          {
            if (Visible)
            {
              Visible = false;
              ToolStripMenuItem_open.Text = "打开(&O)";
            }
            else
            {
              Visible = true;
              ToolStripMenuItem_open.Text = "隐藏(&H)";
            }
            return;
          }

          break;
      }
      base.WndProc(ref m);
    }
    public void Pro_RegHotKey()
    {
      // Enum.Parse ignores case, and an unknown key name throws out of the constructor. The bool
      // results are not checked.
      RegisterHotKey(Handle, 888, OperateXML.GetConfig_hotkey_1, (Keys)Enum.Parse(typeof(Keys), OperateXML.GetConfig_hotkey_2, true));
      RegisterHotKey(Handle, 777, OperateXML.GetConfig_hotkeyform_1, (Keys)Enum.Parse(typeof(Keys), OperateXML.GetConfig_hotkeyform_2, true));
    }
    public void Pro_UnRegHotKey()
    {
      UnregisterHotKey(Handle, 888);
      UnregisterHotKey(Handle, 777);
    }

    private void picClose_Click(object sender, EventArgs e)
    {
      timer1.Start();
    }
    /// <summary>
    /// lParam 2 with SC_MONITORPOWER asks for the display to power off. This runs 500 ms after the
    /// timer starts, then optionally locks the workstation. Disabling the timer makes it fire only
    /// once.
    /// </summary>
    private void timer1_Tick(object sender, EventArgs e)
    {
      SendMessage(Handle, WM_SYSCOMMAND, SC_MONITORPOWER, 2);
      if (chkLock.Checked) LockWorkStation();
      timer1.Enabled = false;
    }

    private void notifyIcon1_MouseDoubleClick(object sender, MouseEventArgs e)
    {
      Visible = true;
      ToolStripMenuItem_open.Text = "隐藏(&H)";
    }
    private void ToolStripMenuItem_open_Click(object sender, EventArgs e)
    {
      if (ToolStripMenuItem_open.Text == "打开(&O)")
      {
        Visible = true;
        ToolStripMenuItem_open.Text = "隐藏(&H)";
      }
      else
      {
        Visible = false;
        ToolStripMenuItem_open.Text = "打开(&O)";
      }
    }
    private void ToolStripMenuItem_about_Click(object sender, EventArgs e)
    {
      about frm_about = new about();
      frm_about.ShowDialog();
    }
    /// <summary>
    /// dirClose must be set before Exit so main_FormClosing saves the settings and allows the
    /// close.
    /// </summary>
    private void ToolStripMenuItem_exit_Click(object sender, EventArgs e)
    {
      dirClose = true;
      Application.Exit();
    }

    /// <summary>
    /// A second click closes the panel the first click opened.
    /// </summary>
    private void lblSettings_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      if (!bOpenSettings)
      {
        settings = new settings(this);
        Pro_JudgeLocation();
        settings.Show();
        bOpenSettings = true;
      }
      else
      {
        settings.Close();
        bOpenSettings = false;
      }
    }
    /// <summary>
    /// Puts the settings panel below the form, or above it when it would pass the working area's
    /// bottom. For example, Y 900, Height 114 and panel height 150 give 1164, which is more than
    /// 1040, so the panel goes to Y 750.
    /// </summary>
    private void Pro_JudgeLocation()
    {
      if (Location.Y + Size.Height + settings.Height > Screen.PrimaryScreen.WorkingArea.Height)
      {
        settings.Pro_Location(Location.X, Location.Y - settings.Height);
      }
      else
      {
        settings.Pro_Location(Location.X, Location.Y + Height);
      }
    }
    /// <summary>
    /// Toggles topmost for both windows and stores 1 or 0.
    /// </summary>
    private void tsmTopMost_Click(object sender, EventArgs e)
    {
      if (tsmTopMost.Checked)
      {
        tsmTopMost.Checked = false;
        TopMost = false;
        settings.TopMost = false;
        OperateXML.SetConfig_topmost(0);
      }
      else
      {
        tsmTopMost.Checked = true;
        TopMost = true;
        settings.TopMost = true;
        OperateXML.SetConfig_topmost(1);
      }
    }

    /// <summary>
    /// Snaps the form to any primary working-area edge within 5 px; an X of 3 becomes 0.
    /// </summary>
    private void main_LocationChanged(object sender, EventArgs e)
    {
      if (Location.Y <= 5 && Location.Y >= -5)
      {
        Location = new Point(Location.X, 0);
      }
      if (Location.X <= 5 && Location.X >= -5)
      {
        Location = new Point(0, Location.Y);
      }
      // With a width of 1920 and a form width of 200, X 1718 gives a right edge of 1918, which
      // lies in 1915..1925, so X becomes 1720.
      if (Location.X + Size.Width >= Screen.PrimaryScreen.WorkingArea.Width - 5 && Location.X + Size.Width <= Screen.PrimaryScreen.WorkingArea.Width + 5)
      {
        Location = new Point(Screen.PrimaryScreen.WorkingArea.Width - Size.Width, Location.Y);
      }
      if (Location.Y + Size.Height >= Screen.PrimaryScreen.WorkingArea.Height - 5 && Location.Y + Size.Height <= Screen.PrimaryScreen.WorkingArea.Height + 5)
      {
        Location = new Point(Location.X, Screen.PrimaryScreen.WorkingArea.Height - Size.Height);
      }
    }
    private void main_FormClosing(object sender, FormClosingEventArgs e)
    {
      // Saves the location and lock choice and frees the hotkeys only on a real exit or when
      // Windows shuts down.
      if (dirClose || e.CloseReason == CloseReason.WindowsShutDown)
      {
        OperateXML.SetConfig_location(Location.X, Location.Y);
        if (chkLock.Checked)
        {
          OperateXML.SetConfig_lock(1);
        }
        else
        {
          OperateXML.SetConfig_lock(0);
        }
        Pro_UnRegHotKey();
        // Takes the icon out of the tray now: under Mono the icon's finalizer would do it after the
        // display connection is gone, and the exit would end in an exception.
        notifyIcon1.Visible = false;
      }
      else
      {
        // Closing from the window only toggles visibility; the application keeps running in the
        // tray until Exit is chosen or Windows ends the session.
        e.Cancel = true;
        if (Visible)
        {
          Visible = false;
          ToolStripMenuItem_open.Text = "打开(&O)";
        }
        else
        {
          Visible = true;
          ToolStripMenuItem_open.Text = "隐藏(&H)";
        }
      }
    }

    /// <summary>
    /// Swaps in the hover image; MouseLeave restores the normal one.
    /// </summary>
    private void picClose_MouseMove(object sender, MouseEventArgs e)
    {
      picClose.Image = Resources.pic_On;
    }
    private void picClose_MouseLeave(object sender, EventArgs e)
    {
      picClose.Image = Resources.pic_Off;
    }

    #region 拖动无菜单栏窗体
    [DllImport("user32.dll")]
    public static extern bool ReleaseCapture();
    /// <summary>
    /// Overload with int parameters, used by funDragForm.
    /// </summary>
    [DllImport("user32.dll")]
    public static extern bool SendMessage(IntPtr hwnd, int wMsg, int wParam, int lParam);
    /// <summary>
    /// Releasing capture and sending the move command lets Windows run its own move loop, so the
    /// form can be dragged by picTitle.
    /// </summary>
    private void funDragForm(object sender, MouseEventArgs e)
    {
      ReleaseCapture();
      SendMessage(Handle, WM_SYSCOMMAND, SC_MOVE + HTCAPTION, 0);
    }
    #endregion
  }
}
