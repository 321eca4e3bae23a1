// Stand-in for the maker's file name dialog (SelroTro.Komponenty.Controls): asks for a file name
// without a folder or an extension.
using System.Windows.Forms;

namespace SelroTro.Komponenty.Controls
{
    public class FmNazwaPliku : Form
    {
        private readonly TextBox edNazwa = new TextBox { Dock = DockStyle.Top, Name = "edNazwa" };

        public FmNazwaPliku(string rozszerzenie, string nazwa)
        {
            Text = "Nazwa pliku (." + rozszerzenie + ")";
            edNazwa.Text = nazwa;
            Button btOk = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            Button btAnuluj = new Button { Text = "Anuluj", DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom };
            Controls.AddRange(new Control[] { edNazwa, btAnuluj, btOk });
            AcceptButton = btOk;
            CancelButton = btAnuluj;
            ClientSize = new System.Drawing.Size(300, 80);
        }

        public string NazwaPliku => edNazwa.Text;
    }
}
