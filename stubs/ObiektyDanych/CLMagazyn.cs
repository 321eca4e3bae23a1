// Stand-in for the host's depot list (SelroTro.ObiektyDanych): the depots of magazyny.csv.
using System.Data;
using SelroTro.Ogolne;

namespace SelroTro.ObiektyDanych
{
    public static class CLMagazyn
    {
        /// <summary>
        /// The depots of a branch (0: of all branches) with the columns nazwa, nr_magazynu and
        /// GLOWNY_DLA_FILII ("T" for the branch's main depot).
        /// </summary>
        public static DataTable GetActiveDepots(int filia)
        {
            DataTable magazyny = new DataTable();
            magazyny.Columns.Add("nazwa");
            magazyny.Columns.Add("nr_magazynu", typeof(int));
            magazyny.Columns.Add("GLOWNY_DLA_FILII");

            // magazyny.csv: filia,nr,nazwa,glowny
            foreach (string[] magazyn in DaneCsv.Biezace.Magazyny)
            {
                if (filia == 0 || int.Parse(magazyn[0]) == filia)
                    magazyny.Rows.Add(magazyn[2], int.Parse(magazyn[1]), magazyn[3]);
            }

            return magazyny;
        }
    }
}
