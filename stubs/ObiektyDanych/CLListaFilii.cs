// Stand-in for the host's branch list (SelroTro.ObiektyDanych): the branches of filie.csv.
using System.Collections.Generic;
using System.Linq;
using SelroTro.Ogolne;

namespace SelroTro.ObiektyDanych
{
    public static class CLListaFilii
    {
        /// <summary>
        /// Branch id to abbreviation, in the file's order.
        /// </summary>
        public static Dictionary<int, string> ZwrocSlownikIdSkrot()
        {
            // filie.csv: id,skrot,nazwa
            return DaneCsv.Biezace.Filie.ToDictionary(x => int.Parse(x[0]), x => x[1]);
        }
    }
}
