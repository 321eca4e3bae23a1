/*
 * Lets the user choose which columns are visible in three groups, Kontrahent, Prefiks and Atrybut,
 * and saves that choice to KolObr.dat as DataSet XML. The constructor's call to WczytajKolumny
 * reads the file, adding rows that older files lack, or builds default tables if there is no file.
 * WypelnijListy then copies each table into a dictionary keyed by Lp. The radio buttons pick which
 * dictionary cblKolumny shows. Checkbox states go back into a dictionary when its button is
 * unchecked, and on save OdswiezDataSet writes every flag back to its table row by Lp before the
 * XML is written.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using SelroTro.Komponenty.TreeList;

namespace SelroTro.TabelaObrotow
{
    public partial class FmKonfigKolumn : Form
    {
        /// <summary>
        /// Each dictionary maps Lp to its column entry and is public so the caller can read the
        /// visibility choices; WczytajKolumny rebuilds them, and rb_CheckedChanged and
        /// OdswiezDataSet edit the entries in place.
        /// </summary>
        public Dictionary<int, Kolumny> KolumnyKontrahent;
        public Dictionary<int, Kolumny> KolumnyPrefiks;
        public Dictionary<int, Kolumny> KolumnyAtrybut;

        /// <summary>
        /// Holds the Kontrahent, Prefiks and Atrybut tables, each with Lp, Nazwa and Widocznosc
        /// columns; the dictionaries are built from it and it is what gets written to KolObr.dat.
        /// </summary>
        System.Data.DataSet dsKonfigKolumn = new System.Data.DataSet();

        public FmKonfigKolumn()
        {
            InitializeComponent();

            WczytajKolumny();
        }

        private void WczytajKolumny()
        {
            //Jeżeli plik istnieje, wczytaj//
            if (File.Exists("KolObr.dat"))
            {
                // The path is relative, so it resolves against the current working directory;
                // ReadXml without a schema infers string columns, and the file must contain all
                // three tables, otherwise the Tables lookups below return null.
                dsKonfigKolumn.ReadXml("KolObr.dat");

                // These checks upgrade files saved with fewer rows and run in sequence: a
                // Kontrahent table with 8 rows gains Lp 8, then has 9 and gains Lp 9, and so on
                // until Lp 11, ending with 12 rows. Any count outside 8 to 11 triggers no step,
                // and the added Marża % row starts hidden.
                if (dsKonfigKolumn.Tables["Kontrahent"].Rows.Count == 8)
                {
                    dsKonfigKolumn.Tables["Kontrahent"].Rows.Add(new object[] { 8, "Opiekun", true });
                }

                if (dsKonfigKolumn.Tables["Kontrahent"].Rows.Count == 9)
                {
                    dsKonfigKolumn.Tables["Kontrahent"].Rows.Add(new object[] { 9, "Ilość", true });
                }

                if (dsKonfigKolumn.Tables["Kontrahent"].Rows.Count == 10)
                {
                    dsKonfigKolumn.Tables["Kontrahent"].Rows.Add(new object[] { 10, "NIP", true });
                }

                if (dsKonfigKolumn.Tables["Kontrahent"].Rows.Count == 11)
                {
                    dsKonfigKolumn.Tables["Kontrahent"].Rows.Add(new object[] { 11, "Marża %", false });
                }

                ////////////////////////////////
                ////////// PREFIKS /////////////
                if (dsKonfigKolumn.Tables["Prefiks"].Rows.Count == 4)
                {
                    // Same cascading upgrade: a 4-row Prefiks table gains Lp 4 and 5, and below, a
                    // 6-row Atrybut table gains Lp 6 and 7.
                    dsKonfigKolumn.Tables["Prefiks"].Rows.Add(new object[] { 4, "Ilość", true });
                }

                if (dsKonfigKolumn.Tables["Prefiks"].Rows.Count == 5)
                {
                    dsKonfigKolumn.Tables["Prefiks"].Rows.Add(new object[] { 5, "Marża %", false });
                }
                /////////////////////////////////
                ////////// ATRYBUT Nadrz/////////
                if (dsKonfigKolumn.Tables["Atrybut"].Rows.Count == 6)
                {
                    dsKonfigKolumn.Tables["Atrybut"].Rows.Add(new object[] { 6, "Ilość", true });
                }

                if (dsKonfigKolumn.Tables["Atrybut"].Rows.Count == 7)
                {
                    dsKonfigKolumn.Tables["Atrybut"].Rows.Add(new object[] { 7, "Marża %", false });
                }
                /////////////////////////////////

            }
            else //Jeżeli nie - załaduj do programu//
            {
                //Kolumny dla Kontrahenta//
                List<DataColumn> lNowaKol = new List<DataColumn>();
                // A DataColumn created without a type holds strings, the same as what ReadXml
                // infers, which is why every read goes through ToString and Parse.
                lNowaKol.Add(new DataColumn("Lp"));
                lNowaKol.Add(new DataColumn("Nazwa"));
                lNowaKol.Add(new DataColumn("Widocznosc"));
                DataTable tKontrahent = new DataTable("Kontrahent");
                tKontrahent.Columns.AddRange(lNowaKol.ToArray());

                //Kolumny dla Prefiks//
                lNowaKol = new List<DataColumn>();
                lNowaKol.Add(new DataColumn("Lp"));
                lNowaKol.Add(new DataColumn("Nazwa"));
                lNowaKol.Add(new DataColumn("Widocznosc"));
                DataTable tPrefiks = new DataTable("Prefiks");
                tPrefiks.Columns.AddRange(lNowaKol.ToArray());

                //Kolumny dla Atrybut//
                lNowaKol = new List<DataColumn>();
                lNowaKol.Add(new DataColumn("Lp"));
                lNowaKol.Add(new DataColumn("Nazwa"));
                lNowaKol.Add(new DataColumn("Widocznosc"));
                DataTable tAtrybut = new DataTable("Atrybut");
                tAtrybut.Columns.AddRange(lNowaKol.ToArray());


                ///Załadowanie Kolumnn Kontrahent///
                tKontrahent.Rows.Add(new object[] { 0, "Skrót", true });
                tKontrahent.Rows.Add(new object[] { 1, "Nazwa", true });
                tKontrahent.Rows.Add(new object[] { 2, "Miejscowość", true });
                tKontrahent.Rows.Add(new object[] { 3, "Nr trasy", true });
                tKontrahent.Rows.Add(new object[] { 4, "Rodzaj", true });
                // Rows are listed in display order, not Lp order (Lp 10 sits before 5 here); Lp,
                // not position, links a row to its dictionary entry and its list item.
                tKontrahent.Rows.Add(new object[] { 10, "NIP", true });
                tKontrahent.Rows.Add(new object[] { 5, "Wartość zbytu netto", true });
                tKontrahent.Rows.Add(new object[] { 6, "Wartość zbytu brutto", true });
                tKontrahent.Rows.Add(new object[] { 7, "Marża PLN", true });
                tKontrahent.Rows.Add(new object[] { 11, "Marża %", true });
                tKontrahent.Rows.Add(new object[] { 9, "Ilość", true });
                tKontrahent.Rows.Add(new object[] { 8, "Opiekun", true });

                ///Załadowanie Kolumnn Prefiks///
                tPrefiks.Rows.Add(new object[] { 0, "Prefiks", true });
                tPrefiks.Rows.Add(new object[] { 1, "Wartość zbytu netto", true });
                tPrefiks.Rows.Add(new object[] { 2, "Wartość zbytu brutto", true });
                tPrefiks.Rows.Add(new object[] { 3, "Marża PLN", true });
                tPrefiks.Rows.Add(new object[] { 5, "Marża %", true });
                tPrefiks.Rows.Add(new object[] { 4, "Ilość", true });

                ///Załadowanie Kolumnn Atrybut///
                tAtrybut.Rows.Add(new object[] { 0, "Atrybut Nad", true });
                tAtrybut.Rows.Add(new object[] { 1, "Atrybut Pod", true });
                tAtrybut.Rows.Add(new object[] { 2, "Prefiks", true });
                tAtrybut.Rows.Add(new object[] { 3, "Wartość zbytu netto", true });
                tAtrybut.Rows.Add(new object[] { 4, "Wartość zbytu brutto", true });
                tAtrybut.Rows.Add(new object[] { 5, "Marża PLN", true });
                tAtrybut.Rows.Add(new object[] { 7, "Marża %", true });
                tAtrybut.Rows.Add(new object[] { 6, "Ilość", true });

                //Dodanie tabel do dataSet//
                dsKonfigKolumn.Tables.Add(tKontrahent);
                dsKonfigKolumn.Tables.Add(tPrefiks);
                dsKonfigKolumn.Tables.Add(tAtrybut);
            }

            ///////////////////////////////////////////////////
            /////////Załóening list na danych////////////////
            //////////////////////////////////////////////////

            ///Kontrahent///
            KolumnyKontrahent = new Dictionary<int, Kolumny>();
            WypelnijListy(KolumnyKontrahent, dsKonfigKolumn.Tables["Kontrahent"]);

            //Prefiks//
            KolumnyPrefiks = new Dictionary<int, Kolumny>();
            WypelnijListy(KolumnyPrefiks, dsKonfigKolumn.Tables["Prefiks"]);

            //Atrybut//
            KolumnyAtrybut = new Dictionary<int, Kolumny>();
            WypelnijListy(KolumnyAtrybut, dsKonfigKolumn.Tables["Atrybut"]);

        }

        //Wypełnienie list kolumnaimi z DataTable' - u//
        private void WypelnijListy(Dictionary<int, Kolumny> lista, System.Data.DataTable dane)
        {
            foreach (System.Data.DataRow row in dane.Rows)
            {
                // If two rows share an Lp, only the first is kept. A non-numeric Lp, or a flag
                // other than True or False in any letter case, makes Parse throw. The lowercase
                // "widocznosc" still reaches the Widocznosc column because DataRow name lookup
                // falls back to a case-insensitive match.
                if (!lista.ContainsKey(int.Parse(row["Lp"].ToString())))
                {
                    //Wypełnienia list kolumnami z pliku wczytanego//
                    lista.Add(int.Parse(row["Lp"].ToString()),
                         new Kolumny(int.Parse(row["Lp"].ToString()), row["Nazwa"].ToString(), bool.Parse(row["widocznosc"].ToString())));
                }

            }
        }

        //Wyszukanie wiersza o podanym Lp//
        private System.Data.DataRow ZnajdzWiersz(System.Data.DataTable dane, int lp)
        {
            // Linear scan that returns the first row whose Lp equals lp, or null if there is none;
            // OdswiezDataSet only asks for Lp values that were read from the same table, so a
            // match exists.
            foreach (System.Data.DataRow row in dane.Rows)
            {
                if (int.Parse(row["Lp"].ToString()) == lp)
                {
                    return row;
                }
            }
            return null;
        }

        //Odświeżenie listy po kliknięciu na rb//
        private void rb_CheckedChanged(object sender, EventArgs e)
        {
            // This empty dictionary is always replaced below, since the Designer wires this
            // handler only to rbKontr, rbPrefiks and rbAtr.
            Dictionary<int, Kolumny> listaOdswiez = new Dictionary<int, Kolumny>();

            // Switching groups raises this event on the button losing the check and on the one
            // gaining it. The losing side saves the displayed ticks into its own dictionary, and
            // the gaining side clears cblKolumny and refills it, so the save relies on running
            // while the old group's items are still shown. The Designer checks no button, so the
            // list stays empty until one is picked.
            RadioButton rb = sender as RadioButton;

            //Wybranie odpowiedniej listy//
            if (rb == rbAtr)
            {
                listaOdswiez = KolumnyAtrybut;
            }
            if (rb == rbPrefiks)
            {
                listaOdswiez = KolumnyPrefiks;
            }
            if (rb == rbKontr)
            {
                listaOdswiez = KolumnyKontrahent;
            }

            //Po co dana lista//
            if (rb.Checked)
            {
                //Czyszczenie przed wypełnieniem//
                cblKolumny.Items.Clear();

                //Wypełnienie//
                foreach (var item in listaOdswiez.Values)
                {

                    ContainerListViewItem cblItem = cblKolumny.Items.Add(item.Nazwa);

                    // Id carries the Lp, which the unchecked branch and OdswiezDataSet use as the
                    // key into the dictionary.
                    cblItem.Id = item.Lp;

                    if (item.Widocznosc == true)
                    {
                        cblItem.CheckBoxState = CheckState.Checked;
                    }
                    else
                    {
                        cblItem.CheckBoxState = CheckState.Unchecked;
                    }

                }
            }
            else
            {

                //Zmiana danych - bool - Widocznosc //
                //checkbox = false, bool = false//
                foreach (ContainerListViewItem cblItem in cblKolumny.Items)
                {
                    //Zmienia bool dla checkbox'a przypisanego//
                    listaOdswiez[cblItem.Id].Widocznosc = (cblItem.CheckBoxState == CheckState.Checked) ? true : false;
                }

            }
        }


        /// <summary>
        /// Folds all flags into the DataSet, overwrites KolObr.dat with it, then closes. Without
        /// OdswiezDataSet the ticks of the group still on screen would be lost, since otherwise
        /// only unchecking a radio button saves them.
        /// </summary>
        private void btZapisz_Click(object sender, EventArgs e)
        {
            OdswiezDataSet();

            //Zapis strategi do pliku//
            dsKonfigKolumn.WriteXml("KolObr.dat");
            Close();

        }

        /// <summary>
        /// At most one of the three blocks below runs, copying the ticks of the group on screen
        /// into its dictionary; none runs if no group was ever shown.
        /// </summary>
        private void OdswiezDataSet()
        {
            ////////////////////////////////////////////////
            ////Obsługa listy przy zmianie w checkbox'ie////
            ////////////////////////////////////////////////

            if (rbAtr.Checked)
            {
                //Zmiana danych - bool - Widocznosc //
                //checkbox = false, bool = false//
                foreach (ContainerListViewItem cblItem in cblKolumny.Items)
                {
                    //Zmienia bool dla checkbox'a przypisanego//
                    KolumnyAtrybut[cblItem.Id].Widocznosc = (cblItem.CheckBoxState == CheckState.Checked) ? true : false;
                }
            }

            if (rbKontr.Checked)
            {
                //Zmiana danych - bool - Widocznosc //
                //checkbox = false, bool = false//
                foreach (ContainerListViewItem cblItem in cblKolumny.Items)
                {
                    //Zmienia bool dla checkbox'a przypisanego//
                    KolumnyKontrahent[cblItem.Id].Widocznosc = (cblItem.CheckBoxState == CheckState.Checked) ? true : false;
                }
            }

            if (rbPrefiks.Checked)
            {
                //Zmiana danych - bool - Widocznosc //
                //checkbox = false, bool = false//
                foreach (ContainerListViewItem cblItem in cblKolumny.Items)
                {
                    //Zmienia bool dla checkbox'a przypisanego//
                    KolumnyPrefiks[cblItem.Id].Widocznosc = (cblItem.CheckBoxState == CheckState.Checked) ? true : false;
                }
            }

            ///////////////Zapis zmian  do datset'a/////////////

            //KOntrahent//
            foreach (var item in KolumnyKontrahent.Values)
            {
                // Every entry is written back, not only changed ones, and each row is found by Lp
                // through ZnajdzWiersz; on the next load, WypelnijListy reads the flag back with
                // bool.Parse.
                ZnajdzWiersz(dsKonfigKolumn.Tables["Kontrahent"], item.Lp)["Widocznosc"] = item.Widocznosc;
            }

            ///Atrybut///
            foreach (var item in KolumnyAtrybut.Values)
            {
                ZnajdzWiersz(dsKonfigKolumn.Tables["Atrybut"], item.Lp)["Widocznosc"] = item.Widocznosc;
            }

            ////Prefiks///
            foreach (var item in KolumnyPrefiks.Values)
            {
                ZnajdzWiersz(dsKonfigKolumn.Tables["Prefiks"], item.Lp)["Widocznosc"] = item.Widocznosc;
            }
        }

        /// <summary>
        /// Closes without writing KolObr.dat; flags already copied into the public dictionaries by
        /// switching groups stay changed in memory.
        /// </summary>
        private void btAnuluj_Click(object sender, EventArgs e)
        {
            Close();
        }

    }
}
