// Stand-in for the contractors module's contractor record (SelroTro.Kontrahenci.ORMClasses): a row
// of kontrahenci.csv.
using System.Linq;
using SelroTro.Ogolne;

namespace SelroTro.Kontrahenci.ORMClasses
{
    public class CLKontrahent
    {
        public int Kontr_id { get; set; }

        public string Skrot { get; set; }

        public string Nazwa { get; set; }

        public string NazwaPelna { get; set; }

        public string Nip { get; set; }

        public string Miejscowosc { get; set; }

        public string Trasa { get; set; }

        public string Rodzaj { get; set; }

        /// <summary>
        /// The supervising user's id, 0 when none.
        /// </summary>
        public int Opiekun { get; set; }

        public decimal PotencjalMp { get; set; }

        public decimal PotencjalCalkowity { get; set; }

        /// <summary>
        /// The contractor of this id, null when there is none.
        /// </summary>
        public static CLKontrahent ZaladujKontrahenta(int id)
        {
            return DaneCsv.Biezace.Kontrahenci.FirstOrDefault(x => x.Kontr_id == id);
        }
    }
}
