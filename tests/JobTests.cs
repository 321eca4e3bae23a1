/*
 * Runs each user job through the controls of the turnover window FmObroty and the windows it
 * opens. Each test uses a fresh TestData that is disposed when the test ends. Controls are found
 * by name through TestData, and where no public call exists, the protected On… methods are invoked
 * by reflection so the form's own handlers run synchronously on the test thread. Figures are
 * compared as the table shows them, with AssertRow formatting the expected decimals through Ui.
 * Modal dialogs go through WithDialog, whose timer acts on the dialog from inside its modal loop
 * and then closes it.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Text;
using System.Windows.Forms;
using SelroTro.Komponenty.TreeList;
using SelroTro.ModulBazowy;
using Xunit;
using ZedGraph;
using Label = System.Windows.Forms.Label;

namespace SelroTro.TabelaObrotow.Tests
{
    /// <summary>
    /// One test per job of jobs.md, through the controls of the windows the start opens, on the
    /// data of <see cref="TestData"/>. At the start the table shows branch 1 (KRA) and its main
    /// depot 1, where the sales are K001 100.00, K002 50.00 + 10.00 and receipts 30.00.
    /// </summary>
    public class JobTests
    {
        // Calendar columns: 1 net, 2 gross, 3 margin, 4 margin %, 5 quantity, 6 depot net,
        // 7 depot quantity, 8 depot net from PZ, 9 difference %.
        // Details columns (first column, 5 prefixes, then 11): 6 sum, 7 net, 8 gross, 9 margin,
        // 10 margin %, 11 share %, 12 quantity, 13 potential MP, 14 MP %, 15 total potential, 16 %.
        private const int Net = 1, Gross = 2, Margin = 3, MarginPercent = 4, Quantity = 5, DepotNet = 6, DepotPz = 8, DepotDifference = 9;
        /// <summary>
        /// Both sets of constants are SubItems indexes. Each net column sits next to its gross one,
        /// so AssertGross can check that only one of each pair is visible.
        /// </summary>
        private const int DetailsNet = 7, DetailsGross = 8, DetailsMargin = 9, DetailsShare = 11, DetailsQuantity = 12, PotentialMp = 13, PotentialMpPercent = 14, PotentialTotal = 15, PotentialTotalPercent = 16;

        [Fact]
        public void Start_OpensTheTableWithBranchesDepotsSalesmenAndSumRows()
        {
            using TestData data = new TestData();
            // OpenHost returns the MDI host and hands back the table window it opened inside it.
            Form host = TestData.OpenHost(out FmObroty table);

            Assert.Same(host, table.MdiParent);
            ToolStripDropDownButton branches = TestData.FindItem<ToolStripDropDownButton>(table, "branchesDropDownButton");
            ToolStripDropDownButton depots = TestData.FindItem<ToolStripDropDownButton>(table, "depotsDropDownButton");
            ToolStripComboBox salesmen = TestData.FindItem<ToolStripComboBox>(table, "salesmenComboBox");
            // The button text is the current choice, and the drop-downs list every branch or depot
            // plus an entry for all of them.
            Assert.Equal("KRA", branches.Text);
            Assert.Equal(new[] { "KRA", "TAR", "Wszystkie oddziały" }, Texts(branches));
            Assert.Equal("Magazyn główny", depots.Text);
            Assert.Equal(new[] { "Magazyn główny", "Magazyn opon", "Wszystkie magazyny" }, Texts(depots));
            Assert.True(salesmen.Visible);
            // Index 0, Suma, is the start state and applies no salesman filter.
            Assert.Equal(new[] { "Suma", "Niepodpisani", "Adam Admin", "Bogdan Bezpraw" }, salesmen.Items.Cast<string>());
            Assert.Equal(0, salesmen.SelectedIndex);

            // Branch 1, depot 1: 100 + 50 + 30 + 10 = 190 net, 123 + 61.5 + 36.9 + 12.3 = 233.7
            // gross, 20 + 10 + 6 + 1 = 37 margin (19.47 %), 1 + 2 + 3 + 5 = 11 pieces; depot 1's
            // latest stock 1200 / 110 / 1000 from PZ, (1200 - 1000) / 1200 = 16.67 %.
            ContainerListViewItem total = Calendar(table).Items[0];
            Assert.True(total.Expanded);
            AssertRow(total, (Net, 190m), (Gross, 233.7m), (Margin, 37m), (MarginPercent, 19.47m), (Quantity, 11m),
                (DepotNet, 1200m), (7, 110m), (DepotPz, 1000m), (DepotDifference, 16.67m));
            Assert.Equal("2026", total.Items[0].Text);
            // Gross is the view at start.
            AssertGross(table, true);

            // Items[0] of the details is the sum row, and the grouped rows hang under it.
            ContainerListViewItem sum = Details(table).Items[0];
            Assert.Equal("Suma", sum.Text);
            Assert.True(sum.Expanded);
            AssertRow(sum, (DetailsGross, 233.7m), (DetailsMargin, 37m), (DetailsQuantity, 11m));
            // The receipts first, then the first 100 contractors and the "..." row of the next page.
            Assert.Equal(new[] { "Przychody", "K001", "K002" }, sum.Items.Cast<ContainerListViewItem>().Take(3).Select(x => x.Text));
            // 102 is the receipts row, plus 100 contractors, plus the '...' row that leads to the
            // next page.
            Assert.Equal(102, sum.Items.Count);
            Assert.Equal("...", sum.LastItem.Text);
        }

        [Fact]
        public void Start_UserWithoutRights_SeesNoSalesmanFilterAndOnlyTheirOwnContractors()
        {
            using TestData data = new TestData(TestData.UserWithoutRights);
            TestData.OpenHost(out FmObroty table);

            // Without rights, the salesman filter is hidden and the figures cover only the user's
            // own contractors.
            Assert.False(TestData.FindItem<ToolStripComboBox>(table, "salesmenComboBox").Visible);
            // User 2 supervises the contractors whose id % 3 is 2: 40 of them, K002 the only one
            // with sales at depot 1: 50 + 10 = 60 (73.80 gross); the receipts belong to no supervisor.
            AssertRow(Calendar(table).Items[0], (Gross, 73.8m), (Margin, 11m));
            ContainerListViewItem sum = Details(table).Items[0];
            // 41 is the receipts row plus the 40 supervised contractors. That is less than a page,
            // so there is no '...' row.
            Assert.Equal(41, sum.Items.Count);
            // K005 follows K002 because ids that leave 2 when divided by 3 run 2, 5, 8 and so on.
            Assert.Equal(new[] { "Przychody", "K002", "K005" }, sum.Items.Cast<ContainerListViewItem>().Take(3).Select(x => x.Text));
            AssertRow(sum.Items[1], (DetailsGross, 73.8m));
        }

        [Fact]
        public void Calendar_ExpandAndSelectYearMonthAndDay_ShowsFiguresTitleAndBoxes()
        {
            using TestData data = new TestData();
            TestData.OpenHost(out FmObroty table);
            TextBox services = TestData.Find<TextBox>(table, "servicesValueForCalendarTextBox");
            TextBox regenerations = TestData.Find<TextBox>(table, "regenerationsValueForCalendarTextBox");
            Label title = TestData.Find<Label>(table, "turnoverDetailsTitle");

            // Items[0].Items[0] is the first year under the total row.
            ContainerListViewItem year = Calendar(table).Items[0].Items[0];
            // Expanding a row also selects it, so the title and the figures follow the expanded
            // row.
            year.Expand();
            Assert.Same(year, Calendar(table).SelectedItems[0]);
            AssertRow(year, (Gross, 233.7m), (DepotNet, 1200m));
            Assert.Equal("Obroty Wyświetlany okres: 2026", title.Text);

            // January: 100 + 50 net, 123 + 61.5 gross, 20 + 10 margin (20 %), 1 + 2 pieces; the
            // stock of 31 January. Services 40 (49.20 gross) on 5 January, regenerations 25 (30.75
            // gross) on 20 January.
            ContainerListViewItem january = year.Items[0];
            Assert.Equal("Styczeń", january.Text);
            january.Expand();
            AssertRow(january, (Net, 150m), (Gross, 184.5m), (Margin, 30m), (MarginPercent, 20m), (Quantity, 3m),
                (DepotNet, 1200m), (DepotPz, 1000m), (DepotDifference, 16.67m));
            Assert.Equal("Obroty Wyświetlany okres: Styczeń / 2026", title.Text);
            // The boxes sum services and regenerations over the selected period, shown as gross
            // while the table shows gross.
            Assert.Equal(Ui(49.2m), services.Text);
            Assert.Equal(Ui(30.75m), regenerations.Text);

            // 5 January: the same sales, the stock of 31 December 1000 / 900 from PZ (10 %).
            ContainerListViewItem day = january.Items[4];
            // A day has no children, so it is selected instead of expanded.
            day.Selected = true;
            // A day takes its stock from the previous month's end. The difference is (1000 - 900)
            // / 1000 = 10 %.
            AssertRow(day, (Gross, 184.5m), (Margin, 30m), (DepotNet, 1000m), (DepotPz, 900m), (DepotDifference, 10m));
            Assert.Contains("5 - Styczeń", title.Text);
            Assert.Equal(Ui(49.2m), services.Text);
            // The regenerations fall later in the month, so the fifth day shows none.
            Assert.Equal(Ui(0m), regenerations.Text);
            // Day 20 has no sale at depot 1 but still shows that stock of 1000.
            AssertRow(january.Items[19], (Gross, 0m), (DepotNet, 1000m));
        }

        [Fact]
        public void DetailsByContractor_ListsFiguresSharesPotentialsHidesEmptyPagesAndFinds()
        {
            using TestData data = new TestData();
            TestData.OpenHost(out FmObroty table);
            ContainerListView details = Details(table);

            // Shares of the 190 net total: K001 100 (52.632 %), K002 60 (31.579 %).
            ContainerListViewItem k001 = Row(details, "K001"), k002 = Row(details, "K002");
            // Only January has sales, so the whole-period figures equal January's.
            AssertRow(k001, (DetailsGross, 123m), (DetailsMargin, 20m), (DetailsQuantity, 1m));
            // The share is shown with three decimals and no digit grouping, so it is compared with
            // a plain culture-formatted string rather than Ui. For K001, 100 / 190 gives 52.632 %.
            Assert.Equal(52.632m.ToString(CultureInfo.CurrentCulture), k001.SubItems[DetailsShare].Text);
            AssertRow(k002, (DetailsGross, 73.8m), (DetailsMargin, 11m), (DetailsQuantity, 7m));
            Assert.Equal(31.579m.ToString(CultureInfo.CurrentCulture), k002.SubItems[DetailsShare].Text);

            // A month shows the potentials: K001 sold 100 in January against 1000 and 12000.
            ContainerListViewItem january = Calendar(table).Items[0].Items[0].Items[0];
            // Selecting a month shows the potential columns. K001 reaches 100 / 1000 = 10 % of its
            // MP potential and 100 / 12000 = 0.83 % of its total potential.
            january.Selected = true;
            Assert.True(details.Columns[PotentialMp].Visible);
            AssertRow(Row(details, "K001"), (PotentialMp, 1000m), (PotentialMpPercent, 10m), (PotentialTotal, 12000m), (PotentialTotalPercent, 0.83m));
            // The total row is not a month, so the potential columns hide again.
            Calendar(table).Items[0].Selected = true;
            Assert.False(details.Columns[PotentialMp].Visible);

            // Hiding the empty rows keeps the contractors that sold in the branch, depot and period:
            // K003 sold only in branch 2.
            CheckBox hideEmpty = TestData.Find<CheckBox>(table, "hideEmptyTurnoversCheckBox");
            // Only rows with sales in the current branch, depot and period stay visible; the
            // receipts row is hidden as well.
            hideEmpty.Checked = true;
            Assert.Equal(new[] { "K001", "K002" }, details.Items[0].Items.Cast<ContainerListViewItem>().Where(x => x.Visible).Select(x => x.Text));
            // Unchecking shows every row of the page again, receipts and '...' included.
            hideEmpty.Checked = false;
            Assert.Equal(102, details.Items[0].Items.Count);

            // Down past row 75 pages on: the window moves to K020..K120 behind a "..." row.
            details.Items[0].Items[90].Selected = true;
            // Moving down from row 90 passes row 75 and reloads the page. It then holds 101
            // contractors, K020 to K120, behind a leading '...' row. K120 is the last contractor,
            // so no trailing '...' row follows.
            PressKey(details, Keys.Down);
            ContainerListViewItem sum = details.Items[0];
            Assert.Equal(new[] { "...", "K020" }, sum.Items.Cast<ContainerListViewItem>().Take(2).Select(x => x.Text));
            Assert.Equal("K120", sum.LastItem.Text);
            // K100 is in the window but sold nothing, so it shows zeros rather than empty cells.
            AssertRow(Row(details, "K100"), (DetailsGross, 0m));
            // The "..." row pages back.
            sum.Items[0].Selected = true;
            // A click while the leading '...' row is selected pages back to the start, with the
            // receipts first and a trailing '...' again.
            Raise(details, "OnClick", EventArgs.Empty);
            Assert.Equal("Przychody", sum.Items[0].Text);
            Assert.Equal("...", sum.LastItem.Text);

            // Typing finds a contractor beyond the page.
            Type(details, "K11");
            // Typed characters go into contractorSearchTextBox. The list jumps to the first match
            // and reloads the page so that the match is its first row.
            Assert.Equal("K11", TestData.Find<TextBox>(table, "contractorSearchTextBox").Text);
            Assert.Equal("K110", details.SelectedItems[0].Text);
            Assert.Equal("K110", sum.Items[0].Text);
        }

        [Fact]
        public void DetailsByPrefix_ShowsPrefixFiguresAndADoubleClickOpensTheArticles()
        {
            using TestData data = new TestData();
            TestData.OpenHost(out FmObroty table);
            ContainerListView details = Details(table);

            // Index 1 groups the details by prefix. All five prefixes are listed, including OPO
            // with zeros.
            TestData.Find<ComboBox>(table, "turnoverDetailsGroupingComboBox").SelectedIndex = 1;
            ContainerListViewItem sum = details.Items[0];
            Assert.Equal(new[] { "AKU", "FIL", "OLE", "OPO", "ZAR" }, sum.Items.Cast<ContainerListViewItem>().Select(x => x.Text));
            AssertRow(Row(details, "AKU"), (DetailsGross, 123m), (DetailsMargin, 20m), (DetailsQuantity, 1m));
            AssertRow(Row(details, "OLE"), (DetailsGross, 36.9m), (DetailsMargin, 6m));
            AssertRow(Row(details, "OPO"), (DetailsGross, 0m));
            AssertRow(sum, (DetailsGross, 233.7m));

            // AKU's articles of all branches: AKU01 100, AKU02 200 (margin 50, 25 %).
            Row(details, "AKU").Selected = true;
            // The double click opens FmSzczegolyObrotow modally, so the checks run inside
            // WithDialog while the dialog is shown.
            WithDialog<FmSzczegolyObrotow>(() => Raise(details, "OnDoubleClick", EventArgs.Empty), dialog =>
            {
                ContainerListView articles = TestData.Find<ContainerListView>(dialog, "clvSzczegoly");
                Assert.Equal(" Prefiks AKU", dialog.Text);
                Assert.Equal(new[] { "AKU01", "AKU02" }, articles.Items.Cast<ContainerListViewItem>().Select(x => x.SubItems[1].Text));
                // Row 1 is AKU02. Its subitems 4, 6, 7 and 8 are 200.00, 50.00, 25.00 and 2, with
                // margin 50 / 200 = 25 %. Texts are trimmed before comparing.
                Assert.Equal(new[] { 200m, 50m, 25m }.Select(x => x.ToString("0.00")).Concat(new[] { "2" }), new[] { 4, 6, 7, 8 }.Select(i => articles.Items[1].SubItems[i].Text.Trim()));

                // The header "Nazwa" sorts by name: "Akumulator duży" first.
                Raise(articles.Controls[0], "OnColumnClick", new ColumnClickEventArgs(2));
                // The header click is raised on the inner list, Controls[0], where column 2 is
                // Nazwa. After sorting by name, AKU02 comes first.
                Assert.Equal("AKU02", articles.Items[0].SubItems[1].Text);

                // The filter box leaves only the inner ListView rows whose name contains the typed
                // text.
                TestData.Find<TextBox>(dialog, "filterTextBox1").Text = "mały";
                Assert.Equal(new[] { "AKU01" }, ((ListView)articles.Controls[0]).Items.Cast<ListViewItem>().Select(x => x.SubItems[1].Text));

                TestData.Find<Button>(dialog, "btExport").PerformClick();
                string[] lines = File.ReadAllLines(Path.Combine(data.ReportsFolder, "AnalizaSzczegoly.xls"));
                // The header plus two articles, so the export writes every article, not only the
                // one the filter leaves.
                Assert.Equal(3, lines.Length);
                Assert.StartsWith("Prefiks\tIndeks\tNazwa", lines[0]);
                // The amount is formatted with the current culture, as the export writes it.
                Assert.StartsWith("AKU\tAKU01\tAkumulator mały\tA\t" + 100.00m, lines[1]);
            });
        }

        [Fact]
        public void PrefixColumns_ShowTheChosenFigurePerPrefixScrolledAndSearched()
        {
            using TestData data = new TestData();
            TestData.OpenHost(out FmObroty table);
            ContainerListView details = Details(table);

            // Four prefix columns fit at a time, so ZAR stays hidden until scrolled, and Suma is
            // always shown after the prefix columns.
            TestData.Find<CheckBox>(table, "showTurnoversDetailsByPrefixesCheckBox").Checked = true;
            Assert.Equal(new[] { "AKU", "FIL", "OLE", "OPO", "Suma" }, VisibleColumns(details).Skip(1));
            // Columns 1-5 are AKU, FIL, OLE, OPO, ZAR; 6 the sum. The first figure is the gross.
            AssertRow(Row(details, "K001"), (1, 123m), (2, 0m), (6, 123m));
            // K002's two sales are FIL 61.5 and ZAR 12.3, which give its sum of 73.8.
            AssertRow(Row(details, "K002"), (1, 0m), (2, 61.5m), (6, 73.8m));
            // The sum row adds each prefix over all contractors. The prefix columns, with ZAR's
            // 12.3, give 233.7 in column 6.
            AssertRow(details.Items[0], (1, 123m), (2, 61.5m), (3, 36.9m), (4, 0m), (6, 233.7m));

            // Index 1 switches the figure to margin: AKU 20, OLE 6, and a total of 37.
            TestData.Find<ComboBox>(table, "turnoverDetailsFilters").SelectedIndex = 1;
            AssertRow(Row(details, "K001"), (1, 20m), (2, 0m), (6, 20m));
            AssertRow(details.Items[0], (1, 20m), (3, 6m), (6, 37m));

            // Four columns on: ZAR alone, K002's margin 1 on it.
            TestData.Find<HScrollBar>(table, "turnoversDetailsPrefixesHorizontalScroll").Value = 4;
            // Scrolling to 4 shifts the prefix columns by four, leaving only the fifth, ZAR,
            // before Suma.
            Assert.Equal(new[] { "ZAR", "Suma" }, VisibleColumns(details).Skip(1));
            AssertRow(Row(details, "K002"), (5, 1m));

            // The search shows only matching prefix columns, and the sum row keeps the match's
            // margin, OLE's 6.
            TestData.Find<TextBox>(table, "prefixesSearchTextBox").Text = "OL";
            Assert.Equal(new[] { "OLE", "Suma" }, VisibleColumns(details).Skip(1));
            AssertRow(details.Items[0], (3, 6m));
        }

        [Fact]
        public void Comparison_DroppedRowsAndASearchedPrefixAreSummedAndDeleteRemovesARow()
        {
            using TestData data = new TestData();
            TestData.OpenHost(out FmObroty table);
            ContainerListView details = Details(table);
            ContainerListView comparison = TestData.Find<ContainerListView>(table, "turnoversComparisonTable");

            // The first drop carries K001 with no prefix search, so its row has all its figures.
            Row(details, "K001").Selected = true;
            Drop(details, comparison);
            // With the prefix FIL searched, K002 is fetched anew on FIL only: 50 / 61.5 / 10.
            TestData.Find<CheckBox>(table, "showTurnoversDetailsByPrefixesCheckBox").Checked = true;
            // With a prefix searched, a dropped contractor is fetched again for that prefix only,
            // and its row text ends with the prefix in brackets.
            TestData.Find<TextBox>(table, "prefixesSearchTextBox").Text = "FIL";
            Row(details, "K002").Selected = true;
            Drop(details, comparison);

            Assert.Equal(2, comparison.Items.Count);
            Assert.StartsWith("K001(", comparison.Items[0].Text);
            // Columns 1–5 are net, gross, margin, margin % and quantity, and column 6 is the
            // supervisor.
            AssertRow(comparison.Items[0], (1, 100m), (2, 123m), (3, 20m), (4, 20m), (5, 1m));
            Assert.Equal("Adam Admin", comparison.Items[0].SubItems[6].Text);
            Assert.EndsWith("(FIL)", comparison.Items[1].Text);
            AssertRow(comparison.Items[1], (1, 50m), (2, 61.5m), (3, 10m), (4, 20m), (5, 2m));
            Assert.Equal("Bogdan Bezpraw", comparison.Items[1].SubItems[6].Text);
            // 100 + 50 net, 123 + 61.5 gross, 20 + 10 margin: 20 %.
            Assert.Equal(new[] { Ui(150m), Ui(184.5m), Ui(30m), Ui(20m) }, ComparisonSums(table));

            // Delete removes the selected row, and the sums are recomputed from the rows that
            // remain.
            comparison.Items[0].Selected = true;
            Raise(comparison, "OnKeyDown", new KeyEventArgs(Keys.Delete));
            Assert.Single(comparison.Items);
            Assert.Equal(new[] { Ui(50m), Ui(61.5m), Ui(10m), Ui(20m) }, ComparisonSums(table));
        }

        [Fact]
        public void Graph_ShowsTheCalendarTheDetailsRowAndTheComparisonWithSeriesOnAndOff()
        {
            using TestData data = new TestData();
            TestData.OpenHost(out FmObroty table);
            ContainerListView details = Details(table);
            ZedGraphControl graph = TestData.Find<ZedGraphControl>(table, "turnoversGraph");

            // January among its months: normal bars of the others (February 30), January as the
            // highlighted bar (150, margin 30).
            Calendar(table).Items[0].Items[0].Items[0].Selected = true;
            // With a month selected, the graph shows that year's months. January is drawn by the
            // highlighted curves 2 and 3, which keep its values in Z, so its bars in the normal
            // curves 0 and 1 are 0.
            Assert.Equal("Styczeń", graph.GraphPane.XAxis.Scale.TextLabels[0]);
            Assert.Equal(new[] { 0d, 30d }, Bars(graph, 0).Take(2));
            Assert.Equal(new[] { 0d, 6d }, Bars(graph, 1).Take(2));
            Assert.Equal(150d, graph.GraphPane.CurveList[2].Points[0].Z);
            Assert.Equal(30d, graph.GraphPane.CurveList[3].Points[0].Z);

            // K001 in January, by day: 100 net, 20 margin on the 5th.
            TestData.Find<RadioButton>(table, "showTurnoverDetailsGraphRadioButton").Checked = true;
            // A selected contractor's graph runs by day over the selected month, so label index 4
            // is day 5.
            Row(details, "K001").Selected = true;
            Assert.Equal("5", graph.GraphPane.XAxis.Scale.TextLabels[4]);
            // Days 4, 5 and 6: K001's only sale falls on the fifth.
            Assert.Equal(new[] { 0d, 100d, 0d }, Bars(graph, 0).Skip(3).Take(3));
            Assert.Equal(20d, Bars(graph, 1)[4]);

            // Dropping K001 and switching to the comparison graph gives one bar per compared row.
            Drop(details, TestData.Find<ContainerListView>(table, "turnoversComparisonTable"));
            TestData.Find<RadioButton>(table, "showTurnoversComparisonGraphRadioButton").Checked = true;
            Assert.StartsWith("K001(", graph.GraphPane.XAxis.Scale.TextLabels.Single());
            Assert.Equal(new[] { 100d }, Bars(graph, 0));
            Assert.Equal(new[] { 20d }, Bars(graph, 1));

            // Each checkbox removes its own series. The graph had four curves, two per series, so
            // turning net off leaves two.
            TestData.Find<CheckBox>(table, "showNetWorthGraphCheckBox").Checked = false;
            // With net off, margin's bars become curve 0.
            Assert.Equal(2, graph.GraphPane.CurveList.Count);
            Assert.Equal(new[] { 20d }, Bars(graph, 0));
            TestData.Find<CheckBox>(table, "showMarginGraphCheckBox").Checked = false;
            Assert.Empty(graph.GraphPane.CurveList);
        }

        [Fact]
        public void TimePeriods_SplitTheRangeIntoMonthsAndTheSelectedOneDrivesTheDetails()
        {
            using TestData data = new TestData();
            TestData.OpenHost(out FmObroty table);

            // The inputs set below take effect only when the button is clicked.
            TestData.Find<TabControl>(table, "turnoversCalendarTabControl").SelectedTab = TestData.Find<TabPage>(table, "turnoversTimePeriodsPage");
            TestData.Find<DateTimePicker>(table, "fromDatePicker").Value = new DateTime(2026, 1, 1);
            TestData.Find<DateTimePicker>(table, "toDatePicker").Value = new DateTime(2026, 3, 31);
            // Index 1 steps by months, so a step of 1 over three months gives three periods.
            TestData.Find<ComboBox>(table, "timePeriodTypeComboBox").SelectedIndex = 1;
            TestData.Find<NumericUpDown>(table, "edOkres").Value = 1;
            TestData.Find<Button>(table, "btPrzeliczZakresDat").PerformClick();

            ContainerListView periods = TestData.Find<ContainerListView>(table, "turnoversByTimePeriodsTable");
            Assert.Equal(new[] { "1", "2", "3" }, periods.Items.Cast<ContainerListViewItem>().Select(x => x.Text));
            // The from and to cells use the short date format of the current culture.
            Assert.Equal(new[] { new DateTime(2026, 2, 1), new DateTime(2026, 2, 28) }.Select(x => x.ToShortDateString()),
                new[] { periods.Items[1].SubItems[1].Text, periods.Items[1].SubItems[2].Text });
            // Gross per month: 184.5, 36.9 (the receipts: net 30, margin 6, 3 pieces), 12.3.
            Assert.Equal(new[] { Ui(184.5m), Ui(36.9m), Ui(12.3m) }, periods.Items.Cast<ContainerListViewItem>().Select(x => x.SubItems[4].Text));
            // Period 2 shows net 30, margin 6, 20 % and 3 pieces in subitems 3, 5, 6 and 7.
            AssertRow(periods.Items[1], (3, 30m), (5, 6m), (6, 20m), (7, 3m));

            // Selecting a period makes it the details' range, and K002 sold nothing in it.
            periods.Items[1].Selected = true;
            AssertRow(Details(table).Items[0], (DetailsGross, 36.9m), (DetailsMargin, 6m));
            AssertRow(Row(Details(table), "K002"), (DetailsGross, 0m));
            // Services at depot 1 in February: 20, gross 24.60; no regenerations.
            Assert.Equal(Ui(24.6m), TestData.Find<TextBox>(table, "servicesValueForCalendarTextBox").Text);
            Assert.Equal(Ui(0m), TestData.Find<TextBox>(table, "regenerationsValueForCalendarTextBox").Text);
        }

        [Fact]
        public void Filters_BranchDepotSalesmanServiceMarginNetGrossRefreshTodayAndEscape()
        {
            using TestData data = new TestData();
            Form host = TestData.OpenHost(out FmObroty table);
            ContainerListViewItem Total() => Calendar(table).Items[0];

            ToolStripComboBox salesmen = TestData.FindItem<ToolStripComboBox>(table, "salesmenComboBox");
            // Picking a salesman limits every figure to that salesman's contractors: K002's 73.80.
            salesmen.SelectedIndex = salesmen.Items.IndexOf("Bogdan Bezpraw");
            AssertRow(Total(), (Gross, 73.8m));
            // Index 0 lifts the filter again.
            salesmen.SelectedIndex = 0;
            AssertRow(Total(), (Gross, 233.7m));

            // Switches branch 1 from its main depot to the tyre depot.
            Click(TestData.FindItem<ToolStripDropDownButton>(table, "depotsDropDownButton"), "Magazyn opon");
            AssertRow(Total(), (Gross, 246m), (Margin, 50m), (DepotNet, 500m));
            ToolStripDropDownButton branches = TestData.FindItem<ToolStripDropDownButton>(table, "branchesDropDownButton");
            // Changing the branch resets the depot to that branch's own depot.
            Click(branches, "TAR");
            Assert.Equal("Magazyn Tarnów", TestData.FindItem<ToolStripDropDownButton>(table, "depotsDropDownButton").Text);
            AssertRow(Total(), (Gross, 492m), (Margin, 80m), (DepotNet, 800m));

            // The service margin at depot 3: 80 + 15.
            TestData.Find<CheckBox>(table, "includeMarginCheckbox").Checked = true;
            AssertRow(Total(), (Margin, 95m));

            // Ctrl+B: net columns and figures, the services' net 15 for their gross 18.45; a refresh
            // keeps them.
            TextBox services = TestData.Find<TextBox>(table, "servicesValueForCalendarTextBox");
            // The services box follows the net/gross view: 18.45 gross is 15 net times 1.23.
            Assert.Equal(Ui(18.45m), services.Text);
            // Ctrl+B goes through the form's own key handler and switches every table, box and
            // label between net and gross.
            Raise(table, "OnKeyDown", new KeyEventArgs(Keys.Control | Keys.B));
            AssertGross(table, false);
            Assert.Equal(Ui(15m), services.Text);

            ContainerListView calendar = Calendar(table);
            // The year is expanded first to show that the refresh rebuilds the tree: afterwards it
            // is collapsed and the total row is selected.
            Total().Items[0].Expand();
            TestData.FindItem<ToolStripButton>(table, "turnoversRefreshBtn").PerformClick();
            AssertGross(table, false);
            Assert.Equal(Ui(15m), services.Text);
            Assert.False(Total().Items[0].Expanded);
            Assert.Same(Total(), calendar.SelectedItems[0]);
            Assert.Equal("Obroty Suma", TestData.Find<Label>(table, "turnoverDetailsTitle").Text);

            // The button selects today's row, expanding the tree down to it.
            TestData.FindItem<ToolStripButton>(table, "showCurrentDayTurnoversBtn").PerformClick();
            ContainerListViewItem today = calendar.SelectedItems[0];
            Assert.Equal(DateTime.Now.Day.ToString(), today.Text);
            Assert.Equal(((SelroTro.Ogolne.Month)DateTime.Now.Month).ToString(), today.ParentItem.Text);
            Assert.Equal(DateTime.Now.Year.ToString(), today.ParentItem.ParentItem.Text);

            // Escape closes the table, and DoEvents lets the close finish before the host's MDI
            // children are checked.
            Raise(table, "OnKeyDown", new KeyEventArgs(Keys.Escape));
            Application.DoEvents();
            Assert.DoesNotContain(host.MdiChildren, x => x is FmObroty);
        }

        [Fact]
        public void Export_WritesTheVisibleColumnsThatTheSavedConfigurationLeaves()
        {
            using TestData data = new TestData();
            TestData.OpenHost(out FmObroty table);

            // The configuration leaves abbreviation, net, gross, quantity and supervisor.
            string[] hidden = { "Nazwa", "Miejscowość", "Nr trasy", "Rodzaj", "NIP", "Marża PLN", "Marża %" };
            // The menu item opens FmKonfigKolumn modally. Inside, only the listed Kontrahent
            // columns are unchecked and the rest checked, and Zapisz saves them to KolObr.dat.
            WithDialog<FmKonfigKolumn>(() => TestData.FindItem<ToolStripMenuItem>(table, "turnoversColumnsConfigurationMenuItem").PerformClick(), dialog =>
            {
                TestData.Find<RadioButton>(dialog, "rbKontr").Checked = true;
                foreach (ContainerListViewItem column in TestData.Find<ContainerListView>(dialog, "cblKolumny").Items)
                {
                    column.CheckBoxState = hidden.Contains(column.Text) ? CheckState.Unchecked : CheckState.Checked;
                }

                TestData.Find<Button>(dialog, "btZapisz").PerformClick();
            });
            Assert.True(File.Exists(Path.Combine(data.WorkFolder, "KolObr.dat")));

            // The file name is typed into Mono's save dialog and saved.
            string file = Path.Combine(data.ReportsFolder, "obroty.csv");
            WithDialog<Form>(() => TestData.FindItem<ToolStripSplitButton>(table, "exportTurnoversBtn").PerformButtonClick(), dialog =>
            {
                // The GetType() check excludes classes derived from ComboBox, leaving the dialog's
                // plain editable combo box for the file name.
                dialog.Controls.OfType<ComboBox>().Single(x => x.DropDownStyle == ComboBoxStyle.DropDown && x.GetType() == typeof(ComboBox)).Text = file;
                dialog.Controls.OfType<Button>().Single(x => x.Text == "Save").PerformClick();
            }, x => x.GetType().Name == "DialogForm");

            // Branch 1, depot 1 over the whole period: K001 100 / 123 / 1 piece, K002 60 / 73.8 / 7.
            // The file is in the system's code page (under Mono with LANG=C it is ASCII).
            Encoding codePage = Encoding.Default;
            // Only the five visible columns appear, in column order. The headline goes through the
            // code page and back so its non-ASCII letters compare as the file stores them, and
            // amounts are formatted in the current culture.
            Assert.Equal(new[]
            {
                codePage.GetString(codePage.GetBytes("Skrót;Wartość zbytu netto;Wartość zbytu brutto;Ilość;Opiekun")),
                $"K001;{100.00m};{123.00m};{1m};Adam Admin",
                $"K002;{60.00m};{73.80m};{7m};Bogdan Bezpraw"
            }, File.ReadAllLines(file, codePage));
        }

        [Fact]
        public void RelatedWindows_OpenThePeriodsDocumentsAndTheContractorsTurnovers()
        {
            using TestData data = new TestData();
            Form host = TestData.OpenHost(out FmObroty table);
            // The period parameter both related windows receive: the month's first and last day,
            // formatted by the current culture.
            string period = $"d|f|{new DateTime(2026, 1, 1)}|{new DateTime(2026, 1, 31)}";

            Calendar(table).Items[0].Items[0].Items[0].Selected = true;
            // With no contractor chosen, the documents window opens for contractor 0.
            TestData.FindItem<ToolStripMenuItem>(table, "showRelatedDocumentsMenuItem").PerformClick();
            FmModulBazowy all = host.MdiChildren.OfType<FmModulBazowy>().Single(x => x.Name == "FmDokumenty");
            Assert.Equal("Kontrahent: 0 \nParametry: " + period, TestData.Find<Label>(all, "lbKontekst").Text);

            Row(Details(table), "K002").Selected = true;
            TestData.Find<Button>(table, "showRelatedContractorDocumentsFormBtn").PerformClick();
            // The second FmDokumenty belongs to the chosen contractor, shown with its id 2 and its
            // abbreviation.
            FmModulBazowy contractors = host.MdiChildren.OfType<FmModulBazowy>().Single(x => x.Name == "FmDokumenty" && x != all);
            Assert.Equal("Kontrahent: 2 K002\nParametry: " + period, TestData.Find<Label>(contractors, "lbKontekst").Text);
            // A second click for the same contractor brings that window back and opens no other.
            TestData.Find<Button>(table, "showRelatedContractorDocumentsFormBtn").PerformClick();
            Assert.Equal(2, host.MdiChildren.Count(x => x.Name == "FmDokumenty"));

            // The analysis receives the contractor's id, abbreviation and name, plus the year and
            // month of the selection.
            TestData.Find<Button>(table, "showContractorTurnoversFormBtn").PerformClick();
            Form analysis = host.MdiChildren.Single(x => x.Name == "FmAnalizy");
            Assert.Equal("Kontrahent: 2 K002 Firma 002\nOkres: 2026 Styczeń ", TestData.Find<Label>(analysis, "lbKontekst").Text);
        }

        [Fact]
        public void Archive_ShowsTheOverallRowYearsAndMonths()
        {
            using TestData data = new TestData();
            Form host = TestData.OpenHost(out FmObroty table);

            // The archive opens from the host's main menu, not from the table.
            host.MainMenuStrip.Items.Cast<ToolStripItem>().Single(x => x.Text == "Obroty archiwalne").PerformClick();
            FmObrotyArchiwalne archive = host.MdiChildren.OfType<FmObrotyArchiwalne>().Single();
            // Items[0] of the archive tree is the overall row, with the years under it.
            ContainerListViewItem overall = TestData.Find<ContainerListView>(archive, "clvSzczegoly").Items[0];

            // Three months of 2024: 1000 + 2000 + 1500 net, 1230 + 2460 + 1845 gross, 200 + 300 +
            // 250 margin (16.67 %), 700 + 1500 + 1000 purchases, the stock of March 5200.
            Assert.Equal("Ogółem", overall.Text);
            // Six N2 cells: net, gross, margin, margin %, purchases and stock, with 750 / 4500 =
            // 16.67 %.
            Assert.Equal(new[] { 4500m, 5535m, 750m, 16.67m, 3200m, 5200m }.Select(x => x.ToString("N2")), Cells(overall, 6));
            // Years run from the first archived year to the current year, including years without
            // data.
            Assert.Equal(Enumerable.Range(2024, DateTime.Now.Year - 2023).Select(x => x.ToString()), overall.Items.Cast<ContainerListViewItem>().Select(x => x.Text));
            ContainerListViewItem february = overall.Items[0].Items[1];
            Assert.Equal("Luty", february.Text);
            Assert.Equal(new[] { 2000m, 2460m, 300m, 15m, 1500m, 5500m }.Select(x => x.ToString("N2")), Cells(february, 6));
            // The archived year lists twelve months even though only three hold data.
            Assert.Equal(12, overall.Items[0].Items.Count);
        }

        /// <summary>
        /// Every table, box and label shows gross, or every one net.
        /// </summary>
        private static void AssertGross(FmObroty table, bool gross)
        {
            ContainerListView details = Details(table), comparison = TestData.Find<ContainerListView>(table, "turnoversComparisonTable");
            ContainerListView periods = TestData.Find<ContainerListView>(table, "turnoversByTimePeriodsTable");
            // Each entry is true in gross mode. For the calendar, the gross column is visible and
            // the net one hidden. For the comparison, periods and details tables, the gross column
            // is visible and the net one hidden. Comparing against five copies of the flag checks
            // them all in one assertion.
            Assert.Equal(new[] { gross, gross, gross, gross, gross }, new[]
            {
                Calendar(table).Columns[Gross].Visible, !Calendar(table).Columns[Net].Visible, comparison.Columns[2].Visible && !comparison.Columns[1].Visible,
                periods.Columns[4].Visible && !periods.Columns[3].Visible, details.Columns[DetailsGross].Visible && !details.Columns[DetailsNet].Visible
            });
            // Three texts change wording with the mode: the comparison sum title, the graph
            // checkbox and the first entry of the details filter.
            string[] texts = gross ? new[] { "Brutto", "Obroty brutto", "Obrót brutto" } : new[] { "Netto", "Obroty netto", "Obrót netto" };
            Assert.Equal(texts, new[] { TestData.Find<Label>(table, "turnoversComparisonNetGrossSumTitleLabel").Text,
                TestData.Find<CheckBox>(table, "showNetWorthGraphCheckBox").Text, (string)TestData.Find<ComboBox>(table, "turnoverDetailsFilters").Items[0] });
        }

        /// <summary>
        /// Header texts of the visible columns, in column order.
        /// </summary>
        private static string[] VisibleColumns(ContainerListView list)
        {
            return list.Columns.Cast<ContainerListViewColumnHeader>().Where(x => x.Visible).Select(x => x.Text).ToArray();
        }

        /// <summary>
        /// Subitem texts 1 to count, skipping the row text at index 0.
        /// </summary>
        private static string[] Cells(ContainerListViewItem row, int count)
        {
            return Enumerable.Range(1, count).Select(i => row.SubItems[i].Text).ToArray();
        }

        /// <summary>
        /// The sum labels under the comparison table, in the order net, gross, margin, margin %.
        /// </summary>
        private static string[] ComparisonSums(FmObroty table)
        {
            return new[] { "turnoversComparisonNetSumLabel", "turnoversComparisonGrossSumLabel", "turnoversComparisonMarginSumLabel", "turnoversComparisonMarginPercentSumLabel" }
                .Select(x => TestData.Find<Label>(table, x).Text).ToArray();
        }

        /// <summary>
        /// The heights of a bar series of the graph.
        /// </summary>
        private static double[] Bars(ZedGraphControl graph, int curve)
        {
            // Reads Y, the bar height; Z is left out.
            IPointList points = graph.GraphPane.CurveList[curve].Points;
            return Enumerable.Range(0, points.Count).Select(i => points[i].Y).ToArray();
        }

        /// <summary>
        /// The details' selected rows dropped on the comparison table, as the drag of the details
        /// hands them over.
        /// </summary>
        private static void Drop(ContainerListView details, ContainerListView comparison)
        {
            // The DataObject wraps the selected-items collection itself, which the comparison's
            // drop handling reads back.
            DataObject selection = new DataObject(details.SelectedItems);
            // Move is both the allowed effect and the current effect.
            Raise(comparison, "OnDragDrop", new DragEventArgs(selection, 0, 0, 0, DragDropEffects.Move, DragDropEffects.Move));
        }

        /// <summary>
        /// Clicks the drop-down entry of this text.
        /// </summary>
        private static void Click(ToolStripDropDownItem button, string text)
        {
            // Single fails if the text is missing or appears twice. DoEvents then lets the work
            // queued by the click run before the tables are read.
            button.DropDownItems.Cast<ToolStripItem>().Single(x => x.Text == text).PerformClick();
            Application.DoEvents();
        }

        private static string[] Texts(ToolStripDropDownItem button)
        {
            // Separators are skipped, so only the selectable entries are listed.
            return button.DropDownItems.Cast<ToolStripItem>().Where(x => !(x is ToolStripSeparator)).Select(x => x.Text).ToArray();
        }

        private static ContainerListView Calendar(FmObroty table)
        {
            return TestData.Find<ContainerListView>(table, "turnoversCalendarTable");
        }

        private static ContainerListView Details(FmObroty table)
        {
            return TestData.Find<ContainerListView>(table, "turnoversDetailsTable");
        }

        /// <summary>
        /// The row of this text under the details' sum row.
        /// </summary>
        private static ContainerListViewItem Row(ContainerListView details, string text)
        {
            // Single throws if the text is not on the current page or appears twice, so rows
            // beyond the page need paging or a search first.
            return details.Items[0].Items.Cast<ContainerListViewItem>().Single(x => x.Text == text);
        }

        /// <summary>
        /// A figure as the table shows it: digits grouped with spaces, two decimals.
        /// </summary>
        private static string Ui(decimal value)
        {
            // A clone is formatted so the shared culture is left untouched. Only the group
            // separator changes; for example, 1234.5 under the invariant culture becomes '1
            // 234.50'.
            NumberFormatInfo format = (NumberFormatInfo)CultureInfo.CurrentCulture.NumberFormat.Clone();
            format.NumberGroupSeparator = " ";
            return value.ToString("N2", format);
        }

        private static void AssertRow(ContainerListViewItem row, params (int Column, decimal Value)[] cells)
        {
            // All cells are compared in one assertion, so a failure shows every mismatching text
            // at once.
            Assert.Equal(cells.Select(x => Ui(x.Value)), cells.Select(x => row.SubItems[x.Column].Text));
        }

        /// <summary>
        /// Calls a protected On… method of a control, which raises the event its handlers listen to.
        /// </summary>
        private static void Raise(Control control, string method, EventArgs args)
        {
            // The method is looked up with the argument's runtime type, so the overload taking
            // that EventArgs is chosen. A missing method throws NullReferenceException, and a
            // handler's exception arrives wrapped in TargetInvocationException.
            control.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { args.GetType() }, null)!
                .Invoke(control, new object[] { args });
        }

        /// <summary>
        /// A key pressed in a tree list: its inner list sees the key first, as under the keyboard.
        /// </summary>
        private static void PressKey(ContainerListView list, Keys key)
        {
            // Controls[0] is the inner list that handles keys. PreviewKeyDown is raised before
            // KeyDown, as the keyboard does.
            Raise(list.Controls[0], "OnPreviewKeyDown", new PreviewKeyDownEventArgs(key));
            Raise(list.Controls[0], "OnKeyDown", new KeyEventArgs(key));
        }

        /// <summary>
        /// Characters typed in a tree list: each key goes down, then gives its character.
        /// </summary>
        private static void Type(ContainerListView list, string text)
        {
            foreach (char character in text)
            {
                // Keys values for letters and digits equal their upper-case character codes, so
                // the key code is the upper-cased character; KeyPress then carries the character
                // itself.
                Raise(list.Controls[0], "OnKeyDown", new KeyEventArgs((Keys)char.ToUpperInvariant(character)));
                Raise(list.Controls[0], "OnKeyPress", new KeyPressEventArgs(character));
            }
        }

        /// <summary>
        /// Runs open, which shows a modal T; a timer acts on the dialog once it shows and closes
        /// it. A failure inside is thrown here, after the dialog has returned.
        /// </summary>
        private static void WithDialog<T>(Action open, Action<T> act, Func<T, bool> match = null) where T : Form
        {
            // Filled by the tick and rethrown after open returns, so a failed assertion reaches
            // the test from outside the modal loop.
            Exception failure = null;
            bool shown = false;
            // The timer ticks every 50 ms inside the message loop of the modal call until a
            // matching dialog shows.
            using (Timer timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    // Looks for the first visible open form of type T that also passes match when
                    // one is given. Until one appears, the tick returns and waits for the next.
                    T dialog = Application.OpenForms.OfType<T>().FirstOrDefault(x => x.Visible && (match == null || match(x)));
                    if (dialog == null)
                    {
                        return;
                    }

                    // Stopped before act, so act runs only once even if it pumps messages itself.
                    timer.Stop();
                    shown = true;
                    try
                    {
                        act(dialog);
                    }
                    catch (Exception exception)
                    {
                        failure = exception;
                    }
                    finally
                    {
                        // Act may already have closed and disposed the dialog, for example through
                        // a save button. Otherwise Close ends the modal call so that open returns.
                        if (!dialog.IsDisposed)
                        {
                            dialog.Close();
                        }
                    }
                };
                timer.Start();
                // Blocks inside the modal dialog until the tick closes it.
                open();
            }

            if (failure != null)
            {
                // ExceptionDispatchInfo rethrows with the original stack trace of the failure.
                ExceptionDispatchInfo.Capture(failure).Throw();
            }

            // Fails when open returned without a matching dialog ever showing, so a missing dialog
            // is not taken as a pass.
            Assert.True(shown, typeof(T).Name + " was not shown");
        }
    }
}
