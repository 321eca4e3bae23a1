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
      Application.Run(CreateHostWindow());
    }

    /// <summary>
    /// The module runs as an MDI child of its host; this window does the host's part: it opens
    /// the module with FmObroty(object), as the host does, and the archive from its menu.
    /// </summary>
    internal static Form CreateHostWindow()
    {
      Form host = new Form { Text = "Tabela obrotów", IsMdiContainer = true, Size = new System.Drawing.Size(1360, 880), WindowState = FormWindowState.Maximized };
      host.MainMenuStrip = new MenuStrip();
      host.MainMenuStrip.Items.Add("Obroty archiwalne", null, (s, e) => new FmObrotyArchiwalne { MdiParent = host }.Show());
      host.Controls.Add(host.MainMenuStrip);
      host.Load += (s, e) => new FmObroty(new object()) { MdiParent = host, WindowState = FormWindowState.Maximized }.Show();
      return host;
    }
  }
}
