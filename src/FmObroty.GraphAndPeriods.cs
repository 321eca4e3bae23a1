/*
 * Draws bar charts of net worth and margin for the calendar selection with ZedGraph, splits a date
 * range into fixed-length periods and fills the period table with repository totals per period,
 * and opens contractor-related forms from the current selection. The remaining handlers keep the
 * details table in step with user input: expanding a node, clicking a "..." paging marker,
 * scrolling or filtering prefix columns, and typing a contractor search. `_turnoversGrouping`
 * decides whether each handler takes the contractor path or the prefix path. `_contractorsInfos`
 * feeds both the abbreviation-to-id lookup and the contractor list rebuilds, which hold at most
 * 101 entries followed by a "..." marker. `_pageChangeKey` carries the last navigation key from
 * PreviewKeyDown to the selection-changed handler.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SelroTro.Komponenty.TreeList;
using SelroTro.Ogolne;
using SelroTro.ObiektyDanych;
using SelroTro.TabelaObrotow.Models;
using SelroTro.TabelaObrotow.Models.TurnoverInfo;
using SelroTro.ModulBazowy;
using SelroTro.Ogolne.Extensions;
using System.Linq;
using System.Drawing;
using SelroTro.TabelaObrotow.Models.Enums;
using SelroTro.TabelaObrotow.Repositories.Abstraction;
using SelroTro.TabelaObrotow.Models.Contractor;
using SelroTro.TabelaObrotow.Utils;
using ZedGraph;
using System.Drawing.Drawing2D;
using SelroTro.Zwrotnica;
using SelroTro.Kontrahenci.ORMClasses;
using System.Collections;
using SelroTro.TabelaObrotow.Repositories.Parameters;

namespace SelroTro.TabelaObrotow
{
    public partial class FmObroty : FmModulBazowy
    {
        /// <summary>
        /// Builds a fresh GraphPane with one bar per child of the selected calendar item and swaps
        /// it into the control. The pane's Rect is copied from the old pane so the chart keeps its
        /// size. The title suffix depends on the selected item's level, while the date for each
        /// child is built from the turnoverCalendarHierarchy argument. Net worth and margin bars
        /// are added only for the ticked checkboxes, so zero, one or two series can appear.
        /// </summary>
        private void RefreshGraph(TurnoversGraphInfo[] turnoversGraphInfos, CalendarHierarchy turnoverCalendarHierarchy, string selectedRowTitle)
        {
            // Refresh graph settings
            GraphPane graphPane = new GraphPane
            {
                Rect = turnoversGraph.GraphPane.Rect,
            };
            // SelectedItems[0] is read with no count check, so a calendar item must be selected
            // before this runs.
            graphPane.Title.Text = "Obroty " + turnoversCalendarTable.SelectedItems[0].Text;

            // At Months level the parent item is taken as the year; a Days-level selection matches
            // no case and keeps the plain title.
            switch ((CalendarHierarchy)turnoversCalendarTable.SelectedItems[0].Level)
            {
                case CalendarHierarchy.Months:
                    ContainerListViewItem year = turnoversCalendarTable.SelectedItems[0].ParentItem;
                    graphPane.Title.Text += " " + year.Text;
                    break;
                case CalendarHierarchy.Years:
                    graphPane.Title.Text += " r.";
                    break;
                case CalendarHierarchy.Overall:
                    graphPane.Title.Text += " " + turnoversDetailsTable.Columns[0].Text.ToLower() + " " + selectedRowTitle;
                    break;
            }

            List<string> labels = new List<string>();
            List<double> netto = new List<double>();
            List<double> marza = new List<double>();

            // Each label added below gets exactly one netto and one marza value, so the bar arrays
            // stay index-aligned with the text axis labels.
            DateTime turnoverDate = new DateTime();
            foreach (ContainerListViewItem item in turnoversCalendarTable.SelectedItems[0].Items)
            {
                switch (turnoverCalendarHierarchy)
                {
                    case CalendarHierarchy.Overall:
                        // At Overall, each child's text must parse as a year; the date is 1
                        // January of that year.
                        turnoverDate = new DateTime(int.Parse(item.Text), 1, 1);
                        break;
                    case CalendarHierarchy.Years:
                        ContainerListViewItem year = item.ParentItem;
                        // The month number is the child's position plus one: the third child
                        // becomes March. This only works while the children are ordered January to
                        // December with none missing.
                        turnoverDate = new DateTime(int.Parse(year.Text), turnoversCalendarTable.SelectedItems[0].Items.IndexOf(item) + 1, 1);
                        break;
                    case CalendarHierarchy.Months:
                        ContainerListViewItem month = item.ParentItem;
                        year = month.ParentItem;
                        // The month comes from the month node's position among the selected item's
                        // parent's children plus one, and the day comes from the child's text. For
                        // example, a month node at index 4 and an item text "17" give the 17th of
                        // May.
                        turnoverDate = new DateTime(int.Parse(year.Text), turnoversCalendarTable.SelectedItems[0].ParentItem.Items.IndexOf(month) + 1, int.Parse(item.Text));
                        break;
                }

                labels.Add(item.Text);

                // Dates are matched exactly; a date with no data gets a default-constructed info,
                // so its label still gets a bar slot.
                TurnoversGraphInfo calendarInfo = turnoversGraphInfos.FirstOrDefault(x => x.TurnoverDate == turnoverDate) ?? new TurnoversGraphInfo();
                netto.Add((double)calendarInfo.BasicInfo.WorthInfo.NetWorth);
                marza.Add((double)calendarInfo.BasicInfo.Margin);
            }

            graphPane.XAxis.MajorTic.IsBetweenLabels = true;
            graphPane.XAxis.MajorTic.IsOpposite = true;
            graphPane.XAxis.Scale.TextLabels = labels.ToArray();
            // A Text axis places the bars at the label positions in list order instead of on a
            // numeric scale.
            graphPane.XAxis.Type = AxisType.Text;
            graphPane.Chart.Fill = new Fill(Color.White, Color.FromArgb(255, 255, 166), 90.0F);
            graphPane.Fill = new Fill(Color.FromArgb(250, 250, 255));

            if (showNetWorthGraphCheckBox.Checked)
            {
                BarItem curve = graphPane.AddBar(string.Empty, null, netto.ToArray(), Color.Red);
                curve.Bar.Fill = new Fill(Color.Blue, Color.LightYellow, Color.Blue);
            }
            if (showMarginGraphCheckBox.Checked)
            {
                BarItem curve = graphPane.AddBar(string.Empty, null, marza.ToArray(), Color.Red);
                curve.Bar.Fill = new Fill(Color.Green, Color.LightYellow, Color.Green);
            }

            // Overwrites the plain pane fill set a few lines above with a diagonal white-to-beige
            // gradient over the pane rectangle.
            LinearGradientBrush brush = new LinearGradientBrush(graphPane.Rect, Color.White, Color.Beige, 45.0F);
            graphPane.Fill = new Fill(brush);

            // Now tell the graph to refresh it's self.
            turnoversGraph.GraphPane = graphPane;
            // AxisChange recalculates the axis ranges from the new bar data; without it Refresh
            // would draw with the new pane's default scale.
            turnoversGraph.AxisChange();
            turnoversGraph.Refresh();
        }

        /// <summary>
        /// Charts the given sibling items from the values shown in their table cells, and
        /// highlights the currently selected item. The selected item's values go into separate gold
        /// hi-low series, and its slot in the normal series gets 0. Every other item gets 0 in the
        /// highlight series. Each series therefore stays one value per label, and only one bar per
        /// series is non-zero at each position.
        /// </summary>
        private void RefreshGraph(IEnumerable items)
        {
            // Refresh graph settings
            var graphPane = new GraphPane
            {
                Rect = turnoversGraph.GraphPane.Rect,
            };
            graphPane.Title.Text = "Obroty " + turnoversCalendarTable.SelectedItems[0].Text;

            switch ((CalendarHierarchy)turnoversCalendarTable.SelectedItems[0].Level)
            {
                // The Days title is completed with the text of the selected item's parent.
                case CalendarHierarchy.Days:
                    graphPane.Title.Text += " " + turnoversCalendarTable.SelectedItems[0].ParentItem.Text;
                    break;
                case CalendarHierarchy.Years:
                    graphPane.Title.Text += " r.";
                    break;
            }

            List<string> labels = new List<string>();
            List<double> netto = new List<double>();
            List<double> marza = new List<double>();
            List<double> high = new List<double>();
            List<double> highMarza = new List<double>();
            List<double> low = new List<double>();

            foreach (ContainerListViewItem item in items)
            {
                labels.Add(item.Text);
                // Reference comparison: only the calendar table's first selected item is drawn in
                // the highlight series.
                if (item == turnoversCalendarTable.SelectedItems[0])
                {
                    // Cells hold UI-formatted numbers; spaces are stripped before parsing, so "12
                    // 345,67" becomes "12345,67". Parsing then follows the current culture's
                    // decimal separator. Column 1 supplies net worth and column 3 supplies margin.
                    high.Add(double.Parse(item.SubItems[1].Text.Replace(" ", string.Empty)));
                    highMarza.Add(double.Parse(item.SubItems[3].Text.Replace(" ", string.Empty)));
                    low.Add(0);
                    netto.Add(0);
                    marza.Add(0);
                }
                else
                {
                    high.Add(0);
                    highMarza.Add(0);
                    low.Add(0);
                    netto.Add(double.Parse(item.SubItems[1].Text.Replace(" ", string.Empty)));
                    marza.Add(double.Parse(item.SubItems[3].Text.Replace(" ", string.Empty)));
                }
            }

            graphPane.XAxis.MajorTic.IsBetweenLabels = true;
            graphPane.XAxis.MajorTic.IsOpposite = true;
            graphPane.XAxis.Scale.TextLabels = labels.ToArray();
            graphPane.XAxis.Type = AxisType.Text;
            graphPane.Chart.Fill = new Fill(Color.White, Color.FromArgb(255, 255, 166), 90.0F);
            graphPane.Fill = new Fill(Color.FromArgb(250, 250, 255));

            if (showNetWorthGraphCheckBox.Checked)
            {
                BarItem curve = graphPane.AddBar(string.Empty, null, netto.ToArray(), Color.Red);
                curve.Bar.Fill = new Fill(Color.Blue, Color.LightYellow, Color.Blue);
            }
            if (showMarginGraphCheckBox.Checked)
            {
                BarItem curve = graphPane.AddBar(string.Empty, null, marza.ToArray(), Color.Red);
                curve.Bar.Fill = new Fill(Color.Green, Color.LightYellow, Color.Green);
            }

            LinearGradientBrush brush = new LinearGradientBrush(graphPane.Rect, Color.White, Color.Beige, 45.0F);
            graphPane.Fill = new Fill(brush);

            // Hi-low bars are added after the normal bars. Each one spans from the low values (all
            // 0) up to the selected item's value, so the highlighted position shows a gold bar of
            // that height.
            if (showNetWorthGraphCheckBox.Checked)
            {
                BarItem curve = graphPane.AddHiLowBar(string.Empty, null, low.ToArray(), high.ToArray(), Color.Yellow);
                curve.Bar.Fill = new Fill(Color.Gold, Color.GhostWhite, Color.Gold);
            }

            if (showMarginGraphCheckBox.Checked)
            {
                BarItem curve = graphPane.AddHiLowBar(string.Empty, null, low.ToArray(), highMarza.ToArray(), Color.Yellow);
                curve.Bar.Fill = new Fill(Color.Gold, Color.GhostWhite, Color.Gold);
            }

            // Now tell the graph to refresh it's self.
            turnoversGraph.GraphPane = graphPane;
            turnoversGraph.AxisChange();
            turnoversGraph.Refresh();
        }

        /// <summary>
        /// Cuts the range between the two date pickers into consecutive periods of edOkres days or
        /// months. It then queries the repository once per period, fills one table row per period
        /// and selects the first row. A small progress window stays open for the whole run.
        /// </summary>
        private void FetchTurnoversByTimePeriods()
        {
            List<TimePeriod> timePeriods = new List<TimePeriod>();
            FmProgressMaly fmProgressMaly = new FmProgressMaly();
            fmProgressMaly.Pokaz();
            DateTime fromDate = fromDatePicker.Value.Date;
            DateTime toDate = toDatePicker.Value.Date;
            int index = 1;
            // A do-while always adds at least one period, even when the from date is later than
            // the to date.
            do
            {
                DateTime nextFromDate = fromDate;
                DateTime periodToDate = fromDate;
                // Only Days and Months step forward; any other combo index leaves nextFromDate equal
                // to fromDate, and the loop would never advance.
                switch ((TimePeriodType)timePeriodTypeComboBox.SelectedIndex)
                {
                    case TimePeriodType.Days:
                        // An edOkres value of 0 gives nextFromDate equal to fromDate, so fromDate
                        // never moves past toDate and the loop does not end.
                        nextFromDate = fromDate.AddDays((int)edOkres.Value);
                        periodToDate = nextFromDate.AddDays(-1);
                        break;
                    case TimePeriodType.Months:
                        nextFromDate = fromDate.AddMonths((int)edOkres.Value);
                        periodToDate = nextFromDate.AddDays(-1);
                        break;
                }
                // The last period is clipped to the range end. For example, 1–10 January in 3-day
                // steps gives periods 1–3, 4–6, 7–9 and 10–10, because the fourth period's natural
                // end of the 12th is cut to the 10th.
                if (periodToDate > toDate)
                    periodToDate = toDate;
                // Indexes start at 1 and become the row's first column text.
                timePeriods.Add(new TimePeriod(index, fromDate, periodToDate));
                fromDate = nextFromDate;
                index++;
            }
            while (fromDate <= toDate);

            turnoversByTimePeriodsTable.BeginUpdate();
            turnoversByTimePeriodsTable.Items.Clear();
            foreach (TimePeriod timePeriod in timePeriods)
            {
                ContainerListViewItem containerListViewItem = turnoversByTimePeriodsTable.Items.Add(timePeriod.Index.ToString());
                containerListViewItem.Tag = timePeriod;
                containerListViewItem.SubItems[1].Text = timePeriod.FromDate.ToShortDateString();
                containerListViewItem.SubItems[2].Text = timePeriod.ToDate.ToShortDateString();

                TurnoversBasicParams parameters = new TurnoversBasicParams(timePeriod.FromDate, timePeriod.ToDate, _branchId, _depotId);
                // One repository call per period, filtered by branch, depot, the two caretaker ids
                // and the service-margin flag held on the form.
                TurnoversCalendarInfo row = _turnoversRepository.GetTurnoverForCalendar(parameters, _opiekunProdId, _opiekunKontrId, ShouldIncludeServiceMargin);
                decimal netto = row.BasicInfo.WorthInfo.NetWorth;
                decimal brutto = row.BasicInfo.WorthInfo.GrossWorth;
                decimal marza = row.BasicInfo.Margin;
                decimal ilosc = row.Quantity;
                // The margin percentage is rounded to two places with midpoint away from zero, so
                // 12.345 shows as 12.35.
                decimal marzaProcent = Math.Round(PercentageCalculator.GetMarginPercentage(netto, marza), 2, MidpointRounding.AwayFromZero);

                containerListViewItem.SubItems[(int)TurnoversTimePeriodColumns.Net].Text = netto.ToDefaultUiFormat();
                containerListViewItem.SubItems[(int)TurnoversTimePeriodColumns.Gross].Text = brutto.ToDefaultUiFormat();
                containerListViewItem.SubItems[(int)TurnoversTimePeriodColumns.Margin].Text = marza.ToDefaultUiFormat();
                containerListViewItem.SubItems[(int)TurnoversTimePeriodColumns.MarginPercent].Text = marzaProcent.ToDefaultUiFormat();
                containerListViewItem.SubItems[(int)TurnoversTimePeriodColumns.Quantity].Text = ilosc.ToDefaultUiFormat();
            }
            turnoversByTimePeriodsTable.EndUpdate();
            // BeginUpdate/EndUpdate around the fill avoid redrawing once per row; the first
            // visible row is selected only when the table has any rows.
            if (turnoversByTimePeriodsTable.FirstVisibleItem != null)
                turnoversByTimePeriodsTable.SetItemSelected(turnoversByTimePeriodsTable.FirstVisibleItem, true, true, true);
            fmProgressMaly.Zamknij();
        }

        /// <summary>
        /// Opens the documents form for the selected details row. The contractor id is looked up
        /// only when grouping by contractors; otherwise, or when the abbreviation is not found,
        /// ShowDocumentsForm receives 0.
        /// </summary>
        private void OnShowRelatedContractorDocumentsForm()
        {
            if (turnoversDetailsTable.SelectedItems.Count == 0)
                return;

            int contractorId = 0;

            if (_turnoversGrouping == TurnoversGrouping.Contractors)
            {
                ContainerListViewItem item = turnoversDetailsTable.SelectedItems[0];

                if (item != null)
                {
                    contractorId = GetContractorIdByAbbreviationFromContractorsInfosOrDefault(item.Text);
                }
            }

            ShowDocumentsForm(contractorId);
        }

        /// <summary>
        /// Matches the abbreviation exactly against the cached contractor list. The first match
        /// wins if abbreviations repeat, and the method returns 0 when nothing matches.
        /// </summary>
        private int GetContractorIdByAbbreviationFromContractorsInfosOrDefault(string abbreviation)
        {
            return _contractorsInfos.FirstOrDefault(x => x.Abbreviation == abbreviation)?.Id ?? 0;
        }

        /// <summary>
        /// Opens the contractor analysis form for the selected contractor as an MDI child, limited
        /// to the year, month and day of the calendar selection. It returns early unless grouping
        /// is by contractors, a row is selected, the id lookup succeeds and the loaded contractor
        /// has a non-zero id.
        /// </summary>
        private void OnShowContractorTurnoversForm()
        {
            if (_turnoversGrouping != TurnoversGrouping.Contractors || turnoversDetailsTable.SelectedItems.Count == 0)
                return;

            string contractorName = turnoversDetailsTable.SelectedItems[0].Text;
            int contractorId = GetContractorIdByAbbreviationFromContractorsInfosOrDefault(contractorName);

            if (contractorId == 0)
                return;

            CLKontrahent kontrahent = CLKontrahent.ZaladujKontrahenta(contractorId);

            if (kontrahent == null || kontrahent.Kontr_id == 0)
                return;

            // Level decides how much of the date is known: a year node gives only the year, a
            // month node adds its parent year, and a day node climbs two parents. Any other level
            // leaves all three strings empty.
            ContainerListViewItem row = turnoversCalendarTable.SelectedItems[0];
            string rok = String.Empty, miesiac = String.Empty, dzien = String.Empty;

            switch ((CalendarHierarchy)row.Level)
            {
                case CalendarHierarchy.Years:
                    rok = row.Text;
                    miesiac = String.Empty;
                    dzien = String.Empty;
                    break;
                case CalendarHierarchy.Months:
                    rok = row.ParentItem.Text;
                    miesiac = row.Text;
                    dzien = String.Empty;
                    break;
                case CalendarHierarchy.Days:
                    ContainerListViewItem month = row.ParentItem;
                    rok = month.ParentItem.Text;
                    miesiac = month.Text;
                    dzien = row.Text;
                    break;
            }

            FmProgressMaly fmProgressMaly = new FmProgressMaly();
            fmProgressMaly.Pokaz();

            Kontrahenci.FmAnalizy analizy;
            // The progress window is closed in finally, so it disappears even if building the
            // analysis form throws.
            try
            {
                analizy = new Kontrahenci.FmAnalizy(kontrahent, rok, miesiac, dzien, 0);
            }
            finally
            {
                fmProgressMaly.Zamknij();
            }
            analizy.MdiParent = ParentForm;
            analizy.Show();
        }

        /// <summary>
        /// Walks the calendar tree below the first root item to find today's year, then month, then
        /// day, and selects the deepest node that matched. The month text comes from
        /// CLOgolne.MiesiacSlownie and must equal the month node's text exactly. Only the nodes
        /// above a match are expanded.
        /// </summary>
        private void OnShowCurrentDayTurnovers()
        {
            string currentDateYear = DateTime.Now.Year.ToString();
            string currentDateMonth = CLOgolne.MiesiacSlownie(DateTime.Now.Month);
            string currentDateDay = DateTime.Now.Day.ToString();

            ContainerListViewItem dayItem = null;
            if (turnoversCalendarTable.Items.Count == 0)
                return;

            foreach (ContainerListViewItem year in turnoversCalendarTable.Items[0].Items)
            {
                if (year.Text != currentDateYear)
                    continue;

                // The year is remembered before descending, so if today's month or day is missing
                // the year or month node is selected instead.
                dayItem = year;

                foreach (ContainerListViewItem month in year.Items)
                {
                    if (month.Text != currentDateMonth)
                        continue;

                    year.Expand();
                    dayItem = month;

                    foreach (ContainerListViewItem day in month.Items)
                    {
                        if (day.Text == currentDateDay)
                        {
                            month.Expand();
                            dayItem = day;
                        }
                    }
                }
            }
            turnoversCalendarTable.SetItemSelected(dayItem, true, true, true);
        }

        /// <summary>
        /// Reloads the contractors and rebuilds the children of the first details root from
        /// `_contractorsInfos`. The list is capped at 101 entries plus a trailing "..." marker, so
        /// 250 contractors give 101 items and "...". Nothing happens unless grouping is by
        /// contractors and the table has a root.
        /// </summary>
        private void UpdateContractorsInTurnoversDetailsTable()
        {
            if (_turnoversGrouping != TurnoversGrouping.Contractors || turnoversDetailsTable.Items.Count == 0)
                return;

            FetchContractors();

            turnoversDetailsTable.BeginUpdate();
            ContainerListViewItem contractorItem = turnoversDetailsTable.Items[0];
            contractorItem.Items.Clear();

            foreach (ContractorInfo contractorInfo in _contractorsInfos)
            {
                var contractor = new ContainerListViewItem(contractorInfo.Abbreviation)
                {
                    Font = _smallFont
                };
                contractorItem.Items.Add(contractor);

                // The check follows the add, so the marker goes in after the 101st entry and the
                // node ends with 102 children.
                if (contractorItem.Items.Count == 101)
                {
                    contractorItem.Items.Add("...");
                    break;
                }
            }
            turnoversDetailsTable.EndUpdate();
        }

        /// <summary>
        /// An already selected item raises no selection change, so the calendar refresh is called
        /// directly; otherwise the item is only selected.
        /// </summary>
        private void TurnoversCalendarTable_ItemExpanded(object sender, ContainerListViewEventArgs e)
        {
            if (e.Item.Selected)
                OnTurnoversCalendarTableSelectedItemChanged();
            else
                e.Item.Selected = true;
        }

        /// <summary>
        /// Only collapsing a top-level (level 1) node resets the contractor search text.
        /// </summary>
        private void TurnoversDetailsTable_ItemCollapsed(object sender, ContainerListViewEventArgs e)
        {
            if (e.Item.Level != 1)
                return;

            contractorSearchTextBox.Clear();
        }

        /// <summary>
        /// When a level-1 node is expanded, this handler clears the search, repopulates the node's
        /// children for the current grouping, selects the first child and loads turnovers for all
        /// children. Deeper levels only clear the search.
        /// </summary>
        public void TurnoversDetailsTable_ItemExpanded(object sender, ContainerListViewEventArgs e)
        {
            contractorSearchTextBox.Clear();
            ContainerListViewItem item = e.Item;

            if (item.Level != 1)
                return;

            turnoversDetailsTable.BeginUpdate();
            // The collection reference is taken before repopulating, and its count is read
            // afterwards, so an empty result stops before Items[0] is touched.
            ContainerListViewItemCollection containerItems = item.Items;

            switch (_turnoversGrouping)
            {
                case TurnoversGrouping.Contractors:
                    UpdateContractorsInTurnoversDetailsTable();
                    break;
                case TurnoversGrouping.Prefixes:
                    UpdatePrefixesInTurnoverDetailsTable(item);
                    break;
            }
            turnoversDetailsTable.EndUpdate();

            if (containerItems.Count == 0)
                return;

            item.Items[0].Selected = true;
            FetchTurnoversForTurnoverDetailsTable(containerItems);
        }

        /// <summary>
        /// In contractor grouping, clicking a "..." marker turns the page. A marker at the end of
        /// the list moves the selection to the item before it and pages with Keys.Down. A marker at
        /// the start moves the selection to the item after it and pages with Keys.Up. The selection
        /// is then scrolled to the top.
        /// </summary>
        private void TurnoversDetailsTable_Click(object sender, EventArgs e)
        {
            if (_turnoversGrouping == TurnoversGrouping.Prefixes || turnoversDetailsTable.SelectedItems.Count == 0)
                return;

            if (turnoversDetailsTable.SelectedItems[0].Text != "...")
                return;

            ContainerListViewItem item = new ContainerListViewItem();

            if (turnoversDetailsTable.SelectedItems[0].NextItem == null)
            {
                item = turnoversDetailsTable.SelectedItems[0].PreviousItem;
                ChangeTurnoversDetailsTablePage(Keys.Down);
            }
            else if (turnoversDetailsTable.SelectedItems[0].PreviousItem == null)
            {
                item = turnoversDetailsTable.SelectedItems[0].NextItem;
                ChangeTurnoversDetailsTablePage(Keys.Up);
            }

            item.Selected = true;
            turnoversDetailsTable.MoveSelectionTop();
        }

        /// <summary>
        /// Shows a sliding window of prefix columns that follows the scrollbar. Column 0 and the
        /// last `_iloscKolGl` columns are never touched. A scrollable column with index i is
        /// visible when i−1 lies in [Value, Value + PrefixesQuantity). For example, Value 5 and
        /// quantity 10 show columns 6 to 15. The totals are then recalculated for the current
        /// grouping.
        /// </summary>
        private void TurnoversDetailsPrefixesHorizontalScroll_ValueChanged(object sender, EventArgs e)
        {
            turnoversDetailsTable.BeginUpdate();

            foreach (ContainerListViewColumnHeader column in turnoversDetailsTable.Columns)
            {
                if (column.Index != 0 && column.Index < turnoversDetailsTable.Columns.Count - _iloscKolGl)
                {
                    column.Visible = column.Index - 1 >= turnoversDetailsPrefixesHorizontalScroll.Value &&
                                     column.Index - 1 < turnoversDetailsPrefixesHorizontalScroll.Value + TurnoversConsts.PrefixesQuantity;
                }
            }

            turnoversDetailsTable.EndUpdate();
            switch (_turnoversGrouping)
            {
                case TurnoversGrouping.Contractors:
                    FetchTurnoversForTurnoverDetailsTable(turnoversDetailsTable.Items[0].Items);
                    break;
                case TurnoversGrouping.Prefixes:
                    SetTurnoverDetailsSum();
                    break;
            }
        }

        /// <summary>
        /// Typing in the details table is forwarded to the contractor search box. Backspace (char
        /// 8) drops the last character when there is one. Printable characters (code ≥ space) are
        /// appended, and each change raises the search box's TextChanged.
        /// </summary>
        private void TurnoversDetailsTable_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (contractorSearchTextBox.Text.Length != 0 && e.KeyChar == 8)
                contractorSearchTextBox.Text = contractorSearchTextBox.Text.Substring(0, contractorSearchTextBox.Text.Length - 1);
            if (e.KeyChar >= ' ')
                contractorSearchTextBox.Text += e.KeyChar.ToString();
        }

        /// <summary>
        /// Filters the scrollable prefix columns, between column 0 and the last `_iloscKolGl`
        /// columns, by a case-insensitive match at the start of the header text. An empty filter
        /// matches every column. The counter starts at 1, so at most `_iloscKolGl` − 1 matching
        /// columns are shown; with `_iloscKolGl` = 4, the first three matches stay visible and the
        /// rest are hidden.
        /// </summary>
        private void PrefixesSearchTextBox_TextChanged(object sender, EventArgs e)
        {
            int i = 1;
            turnoversDetailsTable.BeginUpdate();
            foreach (ContainerListViewColumnHeader column in turnoversDetailsTable.Columns)
            {
                int length = prefixesSearchTextBox.Text.Length;
                if (column.Index != 0 && column.Index < turnoversDetailsTable.Columns.Count - _iloscKolGl)
                {
                    string text = column.Text;
                    if (text.Length < length)
                    {
                        column.Visible = false;
                    }
                    else if (!string.Equals(prefixesSearchTextBox.Text, text.Substring(0, length), StringComparison.InvariantCultureIgnoreCase) || i >= _iloscKolGl)
                    {
                        column.Visible = false;
                    }
                    else if(i < _iloscKolGl)
                    {
                        column.Visible = true;
                        i++;
                    }
                }
            }

            // A counter still below 2 means no column matched: the filter text turns red and no
            // totals are recalculated.
            if(i < 2)
            {
                prefixesSearchTextBox.ForeColor = Color.Red;
            }
            else
            {
                switch (_turnoversGrouping)
                {
                    case TurnoversGrouping.Contractors:
                        ContainerListViewItem contractorItem = turnoversDetailsTable.Items[0];
                        FetchTurnoversForTurnoverDetailsTable(contractorItem.Items);
                        break;
                    case TurnoversGrouping.Prefixes:
                        SetTurnoverDetailsSum();
                        break;
                }

                prefixesSearchTextBox.ForeColor = Color.Black;
            }
            turnoversDetailsTable.EndUpdate();
        }

        /// <summary>
        /// Moves the details table to the typed contractor text. The first root must be expanded in
        /// contractor grouping; otherwise the text is cleared, which raises this handler again with
        /// an empty string. Multi-select is turned off during the search and back on at the end.
        /// </summary>
        private void ContractorSearchTextBox_TextChanged(object sender, EventArgs e)
        {
            if (turnoversDetailsTable.SelectedItems.Count == 0)
                return;
            ContainerListViewItem containerListViewItem = turnoversDetailsTable.Items[0];
            if (!containerListViewItem.Expanded && _turnoversGrouping != TurnoversGrouping.Prefixes)
            {
                contractorSearchTextBox.Clear();
                return;
            }
            turnoversDetailsTable.AllowMultiSelect = false;
            string text = contractorSearchTextBox.Text;
            // A first attempt looks for the text among the children currently loaded. For
            // contractors, a miss or an empty text falls back to a search over the full cached
            // contractor list.
            bool located = containerListViewItem.Locate(text, true, true, false, false);
            turnoversDetailsTable.BeginUpdate();
            int number = -1;
            if (_turnoversGrouping == TurnoversGrouping.Contractors && (!located || string.IsNullOrEmpty(contractorSearchTextBox.Text)))
            {
                // A result of -1 means not found and leaves the list as it is. Any other value is
                // used as the start position in `_contractorsInfos`.
                number = WyszukajwKontrahentach(text);
                if (number != -1)
                {
                    containerListViewItem.Items.Clear();
                    var arrItems = _turnoversGrouping == TurnoversGrouping.Prefixes ? _prefixes.ToArray() : _contractorsInfos.Select(x => x.Abbreviation).ToArray();
                    // Skips the first `number` names and loads from that position. With number
                    // 300, entries 300 to 400 (101 names) are added before the "..." marker.
                    int i1 = 0;
                    foreach (string str in arrItems)
                    {
                        if (i1 < number)
                        {
                            i1++;
                        }
                        else
                        {
                            var contractorOrPrefix = new ContainerListViewItem(str)
                            {
                                Font = _smallFont
                            };
                            containerListViewItem.Items.Add(contractorOrPrefix);
                            if (_turnoversGrouping != TurnoversGrouping.Prefixes && containerListViewItem.Items.Count >= 101)
                            {
                                containerListViewItem.Items.Add("...");
                                break;
                            }
                        }
                    }
                    containerListViewItem.Items[0].Selected = true;
                }
            }
            turnoversDetailsTable.EndUpdate();
            turnoversDetailsTable.MoveSelectionTop();
            // The text turns red only when both the visible-list match and the full-list search
            // failed.
            contractorSearchTextBox.ForeColor = !located && number == -1 ? Color.Red : Color.Black;
            switch (_turnoversGrouping)
            {
                case TurnoversGrouping.Contractors:
                    FetchTurnoversForTurnoverDetailsTable(turnoversDetailsTable.Items[0].Items);
                    break;
                case TurnoversGrouping.Prefixes:
                    SetTurnoverDetailsSum();
                    break;
            }
            turnoversDetailsTable.AllowMultiSelect = true;
        }

        /// <summary>
        /// When the selection changes, this handler redraws the details graph if that view is
        /// chosen, and updates the regeneration and service labels. In contractor grouping it also
        /// passes on the navigation key recorded by PreviewKeyDown. The key is reset to None
        /// afterwards, so a later mouse selection does not repeat the page change.
        /// </summary>
        private void TurnoversDetailsTable_SelectedItemsChanged(object sender, EventArgs e)
        {
            if (showTurnoverDetailsGraphRadioButton.Checked)
                ShowTurnoverDetailsGraph();

            if (_turnoversGrouping == TurnoversGrouping.Contractors)
            {
                ChangeTurnoversDetailsTablePage(_pageChangeKey);
                _pageChangeKey = Keys.None;
            }

            UpdateRegenerationsWorthLabelForTurnoverDetails();
            UpdateServicesWorthLabelForTurnoverDetails();
        }

        /// <summary>
        /// Records only plain navigation keys for the selection handler. KeyData includes
        /// modifiers, so combinations such as Shift+Down do not match and are not recorded.
        /// </summary>
        private void TurnoversDetailsTable_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            switch (e.KeyData)
            {
                case Keys.PageDown:
                case Keys.PageUp:
                case Keys.End:
                case Keys.Home:
                case Keys.Up:
                case Keys.Down:
                    _pageChangeKey = e.KeyData;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// The date is compared with the current time, not today's date: today at 00:00 checked at
        /// 10:30 gives false, while any later moment today gives true.
        /// </summary>
        private static bool IsDateOutOfBounds(DateTime dateToCheck)
        {
            return dateToCheck >= DateTime.Now;
        }
    }
}
