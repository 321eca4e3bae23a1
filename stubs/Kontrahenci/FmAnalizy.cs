// Stand-in for the contractors module's turnover analysis window (not rebuilt): a plain MDI child
// that shows the contractor and the period the turnover table handed it.
using System.Windows.Forms;
using SelroTro.Kontrahenci.ORMClasses;

namespace SelroTro.Kontrahenci
{
    public class FmAnalizy : Form
    {
        public FmAnalizy(CLKontrahent kontrahent, string rok, string miesiac, string dzien, int tryb)
        {
            Name = "FmAnalizy";
            Text = "Analizy kontrahenta " + kontrahent.Skrot;
            Controls.Add(new Label
            {
                Name = "lbKontekst",
                Dock = DockStyle.Fill,
                Text = $"Kontrahent: {kontrahent.Kontr_id} {kontrahent.Skrot} {kontrahent.Nazwa}\nOkres: {rok} {miesiac} {dzien}"
            });
        }
    }
}
