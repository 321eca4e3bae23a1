// Stand-in for the host's documents module (not rebuilt): a plain MDI child that shows the
// contractor and the parameters the turnover table handed it.
using System.Windows.Forms;

namespace SelroTro.ModulBazowy
{
    public class FmDokumenty : FmModulBazowy
    {
        private readonly Label lbKontekst = new Label { Dock = DockStyle.Fill, Name = "lbKontekst" };

        public FmDokumenty(object o)
        {
            Name = "FmDokumenty";
            Text = "Dokumenty";
            Nazwa = "Dokumenty";
            Controls.Add(lbKontekst);
        }

        public override string ParametrModulu
        {
            get => base.ParametrModulu;
            set
            {
                base.ParametrModulu = value;
                Pokaz();
            }
        }

        public override void UstawKontekstKontrahenta(int kontrId, string kontrNazwa)
        {
            base.UstawKontekstKontrahenta(kontrId, kontrNazwa);
            Pokaz();
        }

        private void Pokaz()
        {
            lbKontekst.Text = $"Kontrahent: {KontrId} {KontrNazwa}\nParametry: {ParametrModulu}";
        }
    }
}
