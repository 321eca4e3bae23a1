using System;
using System.Windows.Forms;

namespace SelroTro.TabelaObrotow
{
  static class Program
  {
    /// <summary>
    /// The main entry point for the application.
    /// </summary>
    [STAThread]
    static void Main()
    {
      Application.EnableVisualStyles();
      // This must run before the first window is created.
      Application.SetCompatibleTextRenderingDefault(false);
      // The application opens with FmObroty as its main window.
      Application.Run(new FmObroty());      
    }
  }
}
