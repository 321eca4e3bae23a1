/*
 * Tests the turnover window FmObroty and the column dialog FmKonfigKolumn through their controls.
 * Where no control exposes the value under test, reflection reads private fields and calls private
 * methods. Each test creates its own TestData in a using declaration, so it is disposed when the
 * test ends. The calendar test checks the tree against DateTime.Now. The period tests read the
 * private selected range that the queries receive. The configuration test writes an old-format
 * file and reads it back through new dialog instances, and the export test calls the private
 * headline and line writers directly.
 */
using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using SelroTro.Komponenty.TreeList;
using SelroTro.Ogolne;
using SelroTro.TabelaObrotow.Models;
using Xunit;

namespace SelroTro.TabelaObrotow.Tests
{
    /// <summary>
    /// The rules of the calendar's dates, the time-period split, the column configuration and the
    /// export's headline and lines, through the windows on the fixture's data (see TestData: the
    /// window opens on branch 1 and its main depot 1).
    /// </summary>
    public class FormRuleTests
    {
        /// <summary>
        /// Reads a private instance field by name. If the field is renamed, GetField returns null
        /// and the null-forgiving GetValue call throws NullReferenceException, so a rename in the
        /// form makes these tests fail rather than pass silently.
        /// </summary>
        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic)!.GetValue(owner);
        }

        /// <summary>
        /// Invokes a private instance method by name. GetMethod without parameter types throws
        /// AmbiguousMatchException if the name is overloaded, and an exception thrown by the method
        /// arrives wrapped in TargetInvocationException.
        /// </summary>
        private static object Call(object owner, string name, params object[] arguments)
        {
            return owner.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic)!.Invoke(owner, arguments);
        }

        /// <summary>
        /// Parses with a fixed pattern in the invariant culture, so the InlineData strings mean the
        /// same day under any system culture.
        /// </summary>
        private static DateTime Day(string text) => DateTime.ParseExact(text, "yyyy-MM-dd", CultureInfo.InvariantCulture);

        /// <summary>
        /// The from/to pair the form keeps for its queries after a calendar or period selection.
        /// Reading it shows the range the figures are computed for, not only what the labels say.
        /// </summary>
        private static (DateTime From, DateTime To) SelectedPeriod(FmObroty table)
        {
            return (Field<DateTime>(table, "_selectedFromDate"), Field<DateTime>(table, "_selectedToDate"));
        }

        [Fact]
        public void CalendarHasYearsFromTheFirstDocumentYearMonthsUpToNowAndDaysUpToToday()
        {
            using var data = new TestData();
            TestData.OpenHost(out FmObroty table);
            // Items[0] is the total row; its children are the years.
            ContainerListViewItem total = TestData.Find<ContainerListView>(table, "turnoversCalendarTable").Items[0];
            // Taken once, so every bound below uses the same instant.
            DateTime now = DateTime.Now;

            // The first sale is of 5 January 2026.
            Assert.Equal(Enumerable.Range(2026, now.Year - 2025).Select(x => x.ToString()), total.Items.Cast<ContainerListViewItem>().Select(x => x.Text));
            // Years before the current one list all twelve months. The current year stops at the
            // current month, and that month stops at today. For example, with now in March, the
            // current year has three month rows, and March has days 1 to now.Day.
            foreach (ContainerListViewItem year in total.Items)
            {
                int yearNumber = int.Parse(year.Text);
                int months = yearNumber < now.Year ? 12 : now.Month;
                // The Month enum's names serve as the row texts, cast from the 1-based month
                // number.
                Assert.Equal(Enumerable.Range(1, months).Select(x => ((Month)x).ToString()), year.Items.Cast<ContainerListViewItem>().Select(x => x.Text));
                for (int month = 1; month <= months; month++)
                {
                    int days = yearNumber == now.Year && month == now.Month ? now.Day : DateTime.DaysInMonth(yearNumber, month);
                    Assert.Equal(Enumerable.Range(1, days).Select(x => x.ToString()), year.Items[month - 1].Items.Cast<ContainerListViewItem>().Select(x => x.Text));
                }
            }
        }

        [Fact]
        public void SelectingAYearMonthOrDayShowsItsTitleAndPeriodAndItsFigures()
        {
            using var data = new TestData();
            TestData.OpenHost(out FmObroty table);
            // The first year row is the first child of the total row.
            ContainerListViewItem year = TestData.Find<ContainerListView>(table, "turnoversCalendarTable").Items[0].Items[0];
            Label title = TestData.Find<Label>(table, "turnoverDetailsTitle");

            // Each row's period as it reaches the queries (inclusive by day) and its title.
            string Selected(ContainerListViewItem row)
            {
                // Setting Selected runs the selection handling at once, so the period fields and
                // the title are already updated when they are read on the next line.
                row.Selected = true;
                (DateTime from, DateTime to) = SelectedPeriod(table);
                return $"{from:yyyy-MM-dd}..{to:yyyy-MM-dd} {title.Text}";
            }

            ContainerListViewItem january = year.Items[0];
            // Items[4] is the fifth day, because day rows start at 1.
            ContainerListViewItem fifth = january.Items[4];
            Assert.Equal(
                new[]
                {
                    "2026-01-01..2026-12-31 Obroty Wyświetlany okres: 2026",
                    "2026-01-01..2026-01-31 Obroty Wyświetlany okres: Styczeń / 2026",
                    "2026-01-05..2026-01-05 Obroty Wyświetlany okres: 5 - Styczeń"
                },
                new[] { Selected(year), Selected(january), Selected(fifth) });

            // Branch 1, depot 1: sales of 5 January (20 January's are on depot 2), 10 February
            // and 2 March; the month's stock as of its last day, the day's as of that day.
            Assert.Equal(190m, year.SubItems[1].Tag);
            // Tag holds the decimal behind the formatted cell. The first three months give 150, 30
            // and 10, which add up to the year's 190.
            Assert.Equal(new object[] { 150m, 30m, 10m }, year.Items.Cast<ContainerListViewItem>().Take(3).Select(x => x.SubItems[1].Tag));
            // SubItems[6] is the depot's net stock.
            Assert.Equal(1200m, january.SubItems[6].Tag);
            // Day 4 has no sale, so its Tag is 0 rather than null. The fifth day carries all of
            // January's 150 at this depot.
            Assert.Equal(new object[] { 0m, 150m }, new[] { january.Items[3], fifth }.Select(x => x.SubItems[1].Tag));
            // The day's stock is lower than the month's 1200 because it is read as of that day,
            // not as of the month's end.
            Assert.Equal(1000m, fifth.SubItems[6].Tag);
        }

        /// <summary>
        /// Each case gives the type (the combo box index), the step, from, to, and the expected
        /// periods joined by '|', each written as from, to and net. Trace of the first case: ten
        /// days in 4-day steps give days 1–4 and 5–8, and a third step of 9–12 is cut to 9–10.
        /// </summary>
        [Theory]
        // 4-day steps: the last period is clamped to the to-date.
        [InlineData(0, 4, "2026-01-01", "2026-01-10", "2026-01-01 2026-01-04 0|2026-01-05 2026-01-08 150|2026-01-09 2026-01-10 0")]
        // Month steps: each period ends the day before the next month's start.
        [InlineData(1, 1, "2026-01-01", "2026-03-15", "2026-01-01 2026-01-31 150|2026-02-01 2026-02-28 30|2026-03-01 2026-03-15 10")]
        // A from-date after the to-date still gives one period.
        [InlineData(0, 4, "2026-01-10", "2026-01-05", "2026-01-10 2026-01-05 0")]
        public void TimePeriodsSplitTheRangeIntoStepsWithTheirFiguresAndTheFirstDrivesTheDetails(int type, int step, string from, string to, string expected)
        {
            using var data = new TestData();
            TestData.OpenHost(out FmObroty table);
            TabControl tabs = TestData.Find<TabControl>(table, "turnoversCalendarTabControl");
            // DoEvents lets the tab switch finish its handling before the inputs are set.
            tabs.SelectedTab = tabs.TabPages["turnoversTimePeriodsPage"];
            Application.DoEvents();
            TestData.Find<DateTimePicker>(table, "fromDatePicker").Value = Day(from);
            TestData.Find<DateTimePicker>(table, "toDatePicker").Value = Day(to);
            TestData.Find<NumericUpDown>(table, "edOkres").Value = step;
            TestData.Find<ComboBox>(table, "timePeriodTypeComboBox").SelectedIndex = type;

            // The click computes the periods from the four inputs and fills the periods table.
            TestData.Find<Button>(table, "btPrzeliczZakresDat").PerformClick();

            ContainerListViewItem[] rows = TestData.Find<ContainerListView>(table, "turnoversByTimePeriodsTable").Items.Cast<ContainerListViewItem>().ToArray();
            string actual = string.Join("|", rows.Select(x =>
            {
                TimePeriod period = (TimePeriod)x.Tag;
                // The net cell groups digits with spaces, so the spaces are removed before
                // decimal.Parse, which then reads the decimal separator of the current culture.
                decimal net = decimal.Parse(x.SubItems[3].Text.Replace(" ", string.Empty));
                // The 0.## format drops trailing zeros, so 150.00 prints as 150 and zero as 0,
                // matching the expected text.
                return $"{period.FromDate:yyyy-MM-dd} {period.ToDate:yyyy-MM-dd} {net:0.##}";
            }));
            Assert.Equal(expected, actual);
            // Row texts are the 1-based period numbers.
            Assert.Equal(Enumerable.Range(1, rows.Length).Select(x => x.ToString()), rows.Select(x => x.Text));
            TimePeriod first = (TimePeriod)rows[0].Tag;
            // After the split, the first period becomes the selected range, so the details show it
            // without a click.
            Assert.Equal((first.FromDate, first.ToDate), SelectedPeriod(table));
        }

        [Fact]
        public void ColumnConfigurationDefaultsUpgradesAnOldFileAndSavesWhatReadsBackTheSame()
        {
            using var data = new TestData();

            // Created before this test writes KolObr.dat, so it carries the built-in defaults.
            FmKonfigKolumn defaults = new FmKonfigKolumn();
            Assert.Equal(Enumerable.Range(0, 12), defaults.KolumnyKontrahent.Keys.OrderBy(x => x));
            Assert.Equal(Enumerable.Range(0, 6), defaults.KolumnyPrefiks.Keys.OrderBy(x => x));
            Assert.Equal(Enumerable.Range(0, 8), defaults.KolumnyAtrybut.Keys.OrderBy(x => x));
            Assert.All(defaults.KolumnyKontrahent.Values.Concat(defaults.KolumnyPrefiks.Values).Concat(defaults.KolumnyAtrybut.Values), x => Assert.True(x.Widocznosc));
            // Kontrahent Lp 8–11 and Prefiks Lp 4–5 are the entries the old file lacks, so the
            // upgrade has to append them.
            Assert.Equal(new[] { "Opiekun", "Ilość", "NIP", "Marża %" }, Enumerable.Range(8, 4).Select(x => defaults.KolumnyKontrahent[x].Nazwa));
            Assert.Equal(new[] { "Ilość", "Marża %" }, new[] { defaults.KolumnyPrefiks[4].Nazwa, defaults.KolumnyPrefiks[5].Nazwa });

            // An old file: Kontrahent Lp 0–7 (Nazwa hidden), Prefiks 0–3, Atrybut 0–5.
            DataSet old = new DataSet();
            // Columns added without a type are strings, so Lp, Nazwa and Widocznosc are written as
            // text.
            foreach ((string name, int rows) in new[] { ("Kontrahent", 8), ("Prefiks", 4), ("Atrybut", 6) })
            {
                DataTable oldTable = old.Tables.Add(name);
                oldTable.Columns.Add("Lp");
                oldTable.Columns.Add("Nazwa");
                oldTable.Columns.Add("Widocznosc");
                for (int lp = 0; lp < rows; lp++)
                {
                    // The expression is false only for Kontrahent Lp 1. That one hidden column
                    // lets the test check that stored visibility survives the upgrade.
                    oldTable.Rows.Add(lp, name + lp, name != "Kontrahent" || lp != 1);
                }
            }
            // Written into this test's work folder, under the name the dialog reads its
            // configuration from.
            old.WriteXml(Path.Combine(data.WorkFolder, "KolObr.dat"));

            // Reading the old file keeps its stored visibility and appends the missing Lp entries.
            // The appended Marża % entries come in hidden and the other new ones visible.
            FmKonfigKolumn upgraded = new FmKonfigKolumn();
            Assert.Equal(new[] { "Opiekun True", "Ilość True", "NIP True", "Marża % False" },
                Enumerable.Range(8, 4).Select(x => upgraded.KolumnyKontrahent[x].Nazwa + " " + upgraded.KolumnyKontrahent[x].Widocznosc));
            Assert.Equal(12, upgraded.KolumnyKontrahent.Count);
            Assert.False(upgraded.KolumnyKontrahent[1].Widocznosc);
            Assert.Equal(new[] { "Ilość True", "Marża % False" },
                new[] { 4, 5 }.Select(x => upgraded.KolumnyPrefiks[x].Nazwa + " " + upgraded.KolumnyPrefiks[x].Widocznosc));
            Assert.Equal(new[] { "Ilość True", "Marża % False" },
                new[] { 6, 7 }.Select(x => upgraded.KolumnyAtrybut[x].Nazwa + " " + upgraded.KolumnyAtrybut[x].Widocznosc));

            // The dialog: hide NIP under Kontrahent, switch to Prefiks, hide its gross, save.
            upgraded.Show();
            // Shown and pumped so the dialog's load handling fills cblKolumny before its items are
            // changed.
            Application.DoEvents();
            ContainerListView list = TestData.Find<ContainerListView>(upgraded, "cblKolumny");
            // Checking a radio button refills cblKolumny with that grouping's columns, and
            // unchecking an item then hides it in that grouping. Item Id matches Lp: Id 10 under
            // Kontrahent is NIP, and Id 2 under Prefiks is the gross.
            TestData.Find<RadioButton>(upgraded, "rbKontr").Checked = true;
            list.Items.Cast<ContainerListViewItem>().Single(x => x.Id == 10).CheckBoxState = CheckState.Unchecked;
            TestData.Find<RadioButton>(upgraded, "rbPrefiks").Checked = true;
            list.Items.Cast<ContainerListViewItem>().Single(x => x.Id == 2).CheckBoxState = CheckState.Unchecked;
            // Saving writes KolObr.dat, which the next new FmKonfigKolumn reads back.
            TestData.Find<Button>(upgraded, "btZapisz").PerformClick();

            FmKonfigKolumn saved = new FmKonfigKolumn();
            string Visibility(FmKonfigKolumn form) => string.Join(",", new[] { form.KolumnyKontrahent, form.KolumnyPrefiks, form.KolumnyAtrybut }
                .Select(x => string.Concat(x.Values.OrderBy(y => y.Lp).Select(y => y.Widocznosc ? "1" : "0"))));
            // One digit per column in Lp order, with the groups separated by commas. Kontrahent
            // keeps Lp 1 hidden from the old file and adds NIP (10) and the appended Marża % (11).
            // Prefiks hides the gross (2) and Marża % (5). Atrybut hides only its appended Marża %
            // (7).
            Assert.Equal("101111111100,110110,11111110", Visibility(saved));
        }

        [Fact]
        public void ExportHeadlineAndLinesLineUpForTheVisibleColumnsOfEachGrouping()
        {
            // The export formats amounts with the current culture. Switching to the invariant
            // culture pins the decimal point to '.', and the finally block restores the culture
            // for other tests.
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            try
            {
                using var data = new TestData();
                TestData.OpenHost(out FmObroty table);
                // Selects the first year, so the export covers that year.
                TestData.Find<ContainerListView>(table, "turnoversCalendarTable").Items[0].Items[0].Selected = true;
                // Visibility is changed on this instance in memory and handed straight to the
                // export methods, so nothing is saved.
                FmKonfigKolumn columns = new FmKonfigKolumn();
                // Contractor columns: Nazwa, Nr trasy, Marża PLN and Marża % hidden.
                foreach (int lp in new[] { 1, 3, 7, 11 })
                {
                    columns.KolumnyKontrahent[lp].Widocznosc = false;
                }
                // Prefix columns: gross hidden.
                columns.KolumnyPrefiks[2].Widocznosc = false;

                string Export()
                {
                    // Fixing NewLine to '\n' keeps the expected strings the same on every
                    // platform.
                    StringWriter writer = new StringWriter { NewLine = "\n" };
                    // The headline method returns the header line, while the lines method writes
                    // one line per row into the writer itself.
                    writer.WriteLine(Call(table, "GetTurnoversExportHeadline", columns));
                    Call(table, "WriteTurnoversExportInfos", writer, columns);
                    return writer.ToString();
                }

                // Branch 1, depot 1, 2026: K001 100/123 qty 1, K002 60/73.80 qty 7.
                Assert.Equal(
                    "Skrót;Miejscowość;Rodzaj;NIP;Wartość zbytu netto;Wartość zbytu brutto;Ilość;Opiekun\n"
                    + "K001;Kraków;K;1000000001;100.00;123.00;1;Adam Admin\n"
                    + "K002;Kraków;K;1000000002;60.00;73.80;7;Bogdan Bezpraw\n",
                    Export());

                // Index 1 groups the details by prefix, and the same configuration then applies
                // its Prefiks visibility. Margin % has one decimal and amounts have two: for AKU,
                // (20 + 40) / 100 gives 60.0.
                TestData.Find<ComboBox>(table, "turnoverDetailsGroupingComboBox").SelectedIndex = 1;
                // Prefix margins with the prefix's services of branch 1, depot 1: AKU 20 + 40,
                // FIL 10 + 20.
                Assert.Equal(
                    "Prefiks;Wartość zbytu netto;Marża PLN;Marża %;Ilość\n"
                    + "AKU;100.00;60.00;60.0;1\n"
                    + "FIL;50.00;30.00;60.0;2\n"
                    + "OLE;30.00;6.00;20.0;3\n"
                    + "ZAR;10.00;1.00;10.0;5\n",
                    Export());
            }
            finally
            {
                // Restored even when an assertion fails, so later tests run in their own culture.
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }
    }
}
