// Stand-in for the host program's module base form (SelroTro.ModulBazowy): a plain Form that
// holds the module's metadata, its contractor context and its parameter, as the host hands them.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SelroTro.ModulBazowy
{
    public class FmModulBazowy : Form
    {
        /// <summary>
        /// The host's module icons; the art is the host's, so each entry is a blank placeholder.
        /// </summary>
        protected static readonly Dictionary<string, Image> ListaIkon = new Dictionary<string, Image>
        {
            ["TabelaObrotow"] = new Bitmap(16, 16)
        };

        public string Nazwa { get; set; }
        public string Opis { get; set; }
        public string Wersja { get; set; }
        public bool Instalacja { get; set; }
        public string TypModulu { get; set; }
        public string Kod { get; set; }
        public Image Ikona { get; set; }

        public int KontrId { get; private set; }
        public string KontrNazwa { get; private set; }

        public virtual string ParametrModulu { get; set; }

        public virtual void UstawKontekstKontrahenta(int kontrId, string kontrNazwa)
        {
            KontrId = kontrId;
            KontrNazwa = kontrNazwa;
        }
    }
}
