using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using SelroTro.Ogolne;
using Xunit;

// Windows Forms under Mono must not run tests in parallel.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SelroTro.TabelaObrotow.Tests
{
    /// <summary>
    /// A small data folder in a fresh temp folder, named through the data stand-in's settings; the
    /// current directory is another fresh temp folder (KolObr.dat lands there). Dispose closes the
    /// open windows and restores the settings.
    ///
    /// Branches 1 KRA (depots 1 main, 2) and 2 TAR (depot 3 main). Users 1 (admin, every right),
    /// 2 (no rights). Contractors 1–120 "K001".."K120", supervisor id % 3 (0 = none); K001 has the
    /// potentials 1000 (month) and 12000 (total). Prefixes AKU, OLE (manager 1), FIL, OPO, ZAR (2).
    /// Sales (net, gross, margin, qty):
    ///   2026-01-05 branch 1 depot 1 K001 AKU01 100.00 123.00 20.00 1
    ///   2026-01-05 branch 1 depot 1 K002 FIL01  50.00  61.50 10.00 2
    ///   2026-01-20 branch 1 depot 2 K001 AKU02 200.00 246.00 50.00 2
    ///   2026-02-10 branch 1 depot 1 receipts OLE01 30.00 36.90 6.00 3
    ///   2026-02-10 branch 2 depot 3 K003 OPO01 400.00 492.00 80.00 4
    ///   2026-03-02 branch 1 depot 1 K002 ZAR01  10.00  12.30  1.00 5
    /// Services: 2026-01-05 1/1 K001 AKU 40.00; 2026-02-10 1/1 K002 FIL 20.00; 2026-02-10 2/3 K003 OPO 15.00.
    /// Regenerations: 2026-01-20 1/1 K001 AKU 25.00; 2026-03-02 1/2 K002 ZAR 5.00.
    /// Stock (net, qty, net from PZ): depot 1 on 2025-12-31 1000/100/900 and on 2026-01-31
    /// 1200/110/1000; depot 2 on 2025-12-31 500/50/500; depot 3 on 2025-12-31 800/80/700.
    /// Archive: 2024 months 1–3.
    /// </summary>
    public sealed class TestData : IDisposable
    {
        public const int AdminUser = 1;
        public const int UserWithoutRights = 2;
        public const int ContractorCount = 120;

        private static readonly string[] Settings = { "OBROTY_DANE", "OBROTY_UZYTKOWNIK", "OBROTY_FILIA", "OBROTY_RAPORTY" };
        private readonly Dictionary<string, string> _previousSettings = Settings.ToDictionary(x => x, Environment.GetEnvironmentVariable);
        private readonly string _previousDirectory = Environment.CurrentDirectory;

        public TestData(int user = AdminUser)
        {
            string root = Path.Combine(Path.GetTempPath(), "obroty-test-" + Guid.NewGuid().ToString("N"));
            Folder = Path.Combine(root, "Dane");
            ReportsFolder = Path.Combine(root, "Raporty");
            WorkFolder = Path.Combine(root, "Praca");
            Directory.CreateDirectory(Folder);
            Directory.CreateDirectory(ReportsFolder);
            Directory.CreateDirectory(WorkFolder);
            WriteFiles();

            Environment.SetEnvironmentVariable("OBROTY_DANE", Folder);
            Environment.SetEnvironmentVariable("OBROTY_UZYTKOWNIK", user.ToString());
            Environment.SetEnvironmentVariable("OBROTY_FILIA", "1");
            Environment.SetEnvironmentVariable("OBROTY_RAPORTY", ReportsFolder);
            Environment.CurrentDirectory = WorkFolder;
            CLOgolne.NettoBrutto = false;
        }

        public string Folder { get; }

        public string ReportsFolder { get; }

        /// <summary>
        /// The current directory while the fixture lives.
        /// </summary>
        public string WorkFolder { get; }

        public void Dispose()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().Reverse().ToList())
            {
                form.Close();
                form.Dispose();
            }

            Application.DoEvents();
            CLOgolne.NettoBrutto = false;
            Environment.CurrentDirectory = _previousDirectory;
            foreach (KeyValuePair<string, string> setting in _previousSettings)
                Environment.SetEnvironmentVariable(setting.Key, setting.Value);

            try
            {
                Directory.Delete(Path.GetDirectoryName(Folder)!, true);
            }
            catch (IOException)
            {
            }
        }

        /// <summary>
        /// Opens the host window as Program.Main does and returns it with its turnover table.
        /// </summary>
        public static Form OpenHost(out FmObroty table)
        {
            Form host = Program.CreateHostWindow();
            host.Show();
            Application.DoEvents();
            table = host.MdiChildren.OfType<FmObroty>().Single();
            return host;
        }

        /// <summary>
        /// The control of this name anywhere under the root.
        /// </summary>
        public static T Find<T>(Control root, string name) where T : Control
        {
            return (T)root.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// The tool strip item (or menu item at any depth) of this name anywhere under the root,
        /// context menus of the root's controls included.
        /// </summary>
        public static T FindItem<T>(Control root, string name) where T : ToolStripItem
        {
            IEnumerable<ToolStrip> strips = Controls(root).OfType<ToolStrip>()
                .Concat(Controls(root).Select(x => x.ContextMenuStrip).Where(x => x != null)!);
            return strips.SelectMany(x => Items(x.Items)).OfType<T>().First(x => x.Name == name);
        }

        private static IEnumerable<Control> Controls(Control root)
        {
            return new[] { root }.Concat(root.Controls.Cast<Control>().SelectMany(Controls));
        }

        private static IEnumerable<ToolStripItem> Items(ToolStripItemCollection items)
        {
            foreach (ToolStripItem item in items)
            {
                yield return item;
                if (item is ToolStripDropDownItem dropDown)
                {
                    foreach (ToolStripItem child in Items(dropDown.DropDownItems))
                        yield return child;
                }
            }
        }

        private void WriteFiles()
        {
            Write("filie.csv", "id,skrot,nazwa", "1,KRA,Filia Kraków", "2,TAR,Filia Tarnów");
            Write("magazyny.csv", "filia,nr,nazwa,glowny", "1,1,Magazyn główny,T", "1,2,Magazyn opon,N", "2,3,Magazyn Tarnów,T");
            Write("uzytkownicy.csv", "id,nazwa,admin,prawa", "1,Adam Admin,T,KWK RTH RTA PRC", "2,Bogdan Bezpraw,N,");
            Write("kontrahenci.csv", new[] { "id,skrot,nazwa,pelna_nazwa,nip,miasto,trasa,rodzaj,opiekun,pot_mp,pot_calk" }
                .Concat(Enumerable.Range(1, ContractorCount).Select(i => string.Join(",",
                    i, $"K{i:000}", $"Firma {i:000}", $"Firma {i:000} sp. z o.o.", 1000000000 + i, "Kraków", "T01", "K", i % 3,
                    i == 1 ? "1000.00" : "0.00", i == 1 ? "12000.00" : "0.00")))
                .ToArray());
            Write("prefiksy.csv", "prefiks,opiekun", "AKU,1", "FIL,2", "OLE,1", "OPO,2", "ZAR,2");
            Write("artykuly.csv", "prefiks,indeks,nazwa,rotacja",
                "AKU,AKU01,Akumulator mały,A", "AKU,AKU02,Akumulator duży,B", "FIL,FIL01,Filtr,A",
                "OLE,OLE01,Olej,C", "OPO,OPO01,Opona,B", "ZAR,ZAR01,Żarówka,A");
            Write("sprzedaz.csv", "data,filia,mag,kontr,indeks,netto,brutto,marza,ilosc",
                "2026-01-05,1,1,1,AKU01,100.00,123.00,20.00,1",
                "2026-01-05,1,1,2,FIL01,50.00,61.50,10.00,2",
                "2026-01-20,1,2,1,AKU02,200.00,246.00,50.00,2",
                "2026-02-10,1,1,0,OLE01,30.00,36.90,6.00,3",
                "2026-02-10,2,3,3,OPO01,400.00,492.00,80.00,4",
                "2026-03-02,1,1,2,ZAR01,10.00,12.30,1.00,5");
            Write("uslugi.csv", "data,filia,mag,kontr,prefiks,netto,brutto",
                "2026-01-05,1,1,1,AKU,40.00,49.20",
                "2026-02-10,1,1,2,FIL,20.00,24.60",
                "2026-02-10,2,3,3,OPO,15.00,18.45");
            Write("przerobki.csv", "data,filia,mag,kontr,prefiks,netto,brutto",
                "2026-01-20,1,1,1,AKU,25.00,30.75",
                "2026-03-02,1,2,2,ZAR,5.00,6.15");
            Write("stany.csv", "data,filia,mag,netto,ilosc,netto_pz",
                "2025-12-31,1,1,1000.00,100,900.00",
                "2026-01-31,1,1,1200.00,110,1000.00",
                "2025-12-31,1,2,500.00,50,500.00",
                "2025-12-31,2,3,800.00,80,700.00");
            Write("archiwum.csv", "rok,miesiac,dni,netto,brutto,marza,zakupy,mag_netto,wsz_mag_netto",
                "2024,1,22,1000.00,1230.00,200.00,700.00,5000.00,9000.00",
                "2024,2,20,2000.00,2460.00,300.00,1500.00,5500.00,9500.00",
                "2024,3,21,1500.00,1845.00,250.00,1000.00,5200.00,9200.00");
        }

        private void Write(string file, params string[] lines)
        {
            File.WriteAllLines(Path.Combine(Folder, file), lines, new UTF8Encoding(false));
        }
    }
}
