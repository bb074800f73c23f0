/*
 * Starts the form only when it is the first running copy of closeLCD, tracked by a named mutex; a
 * second copy just shows a notice.
 */
using System;
using System.Windows.Forms;
using System.Threading;

namespace closeLCD
{
  static class Program
  {
    /// <summary>
    /// 应用程序的主入口点。
    /// </summary>
    [STAThread]
    static void Main()
    {
      Boolean exist;
      // exist comes back true only if this call created the mutex.
      Mutex mutex = new Mutex(true, "closeLCD", out exist);
      if (exist)
      {
        Application.EnableVisualStyles();
        Application.SetCompatibleTextRenderingDefault(false);
        Application.Run(new main());
        mutex.ReleaseMutex();
      }
      else
      {
        MessageBox.Show("closeLCD已经运行！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
      }
    }
  }
}
