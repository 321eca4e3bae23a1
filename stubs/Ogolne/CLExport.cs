// Stand-in for the host's spreadsheet export (SelroTro.Ogolne): writes the tables of the data sets
// as text a spreadsheet opens, ';'-separated for csv and tab-separated otherwise, to a file
// name.ext in the reports folder (CLOgolne.SciezkaRaportow).
using System.Data;
using System.IO;
using System.Linq;
using System.Text;

namespace SelroTro.Ogolne
{
    public class CLExport
    {
        public void ExportExcel(DataSet[] zbiory, string nazwa, bool naglowki, string rozszerzenie)
        {
            string separator = rozszerzenie == "csv" ? ";" : "\t";
            using (StreamWriter plik = new StreamWriter(Path.Combine(CLOgolne.SciezkaRaportow, nazwa + "." + rozszerzenie), false, Encoding.UTF8))
            {
                foreach (DataTable tabela in zbiory.SelectMany(x => x.Tables.Cast<DataTable>()))
                {
                    if (naglowki)
                        plik.WriteLine(string.Join(separator, tabela.Columns.Cast<DataColumn>().Select(x => x.ColumnName)));

                    foreach (DataRow wiersz in tabela.Rows)
                        plik.WriteLine(string.Join(separator, wiersz.ItemArray));
                }
            }
        }
    }
}
