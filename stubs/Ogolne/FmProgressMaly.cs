// Stand-in for the maker's small progress window (SelroTro.Ogolne): a plain window shown while
// the module works.
using System.Drawing;
using System.Windows.Forms;

namespace SelroTro.Ogolne
{
    public class FmProgressMaly : Form
    {
        public FmProgressMaly()
        {
            Text = "Proszę czekać...";
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(220, 30);
            ShowInTaskbar = false;
        }

        public void Pokaz()
        {
            Show();
            Refresh();
        }

        public void Zamknij()
        {
            Close();
        }
    }
}
