/*
 * Fills the turnover details table, the graph and four worth text boxes on the turnovers form from
 * the row picked in the calendar tree. A calendar selection repopulates calendar rows and sets the
 * title and potential columns. It then stores the picked date window in _selectedFromDate and
 * _selectedToDate, which every later query reads through TurnoversBasicParams. The details table
 * has a label column, one column per prefix, then eleven fixed columns, which are always addressed
 * as Columns.Count minus a TurnoversColumns offset. Which repository queries run depends on
 * _turnoversGrouping and on the by-prefixes check box. The sum row's totals are copied as text
 * from the selected calendar or time-period row.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SelroTro.Komponenty.TreeList;
using SelroTro.Ogolne;
using SelroTro.Ogolne.Extensions;
using SelroTro.TabelaObrotow.Models;
using SelroTro.TabelaObrotow.Models.Enums;
using SelroTro.TabelaObrotow.Repositories.Parameters;
using SelroTro.TabelaObrotow.Extensions;
using SelroTro.TabelaObrotow.Properties;
using SelroTro.TabelaObrotow.Models.TurnoverInfo;

namespace SelroTro.TabelaObrotow
{
    public partial class FmObroty : ModulBazowy.FmModulBazowy
    {
        /// <summary>
        /// Each child of item must carry a year number as its text, since int.Parse throws
        /// otherwise.
        /// </summary>
        private void OnPopulateYearsInTurnoversCalendarTable(ContainerListViewItem item)
        {
            var now = DateTime.Now;
            foreach (ContainerListViewItem yearItem in item.Items)
            {
                var year = int.Parse(yearItem.Text);
                var from = new DateTime(year, 1, 1);
                var to = from.GetLastDayOfYear();

                // Only the current year can end after now, so only its end is pulled back to the
                // present moment; a past year keeps the last day that GetLastDayOfYear gives.
                if (to > now)
                {
                    to = now;
                }

                // The calendar query gets the uncapped year end, while the capped value is used
                // only by the depot call on the next line.
                SetTurnoversForCalendar(yearItem, from, from.GetLastDayOfYear());
                SetDepotTurnoversForCalendar(yearItem, to);
            }
        }

        private void OnTurnoversCalendarTableSelectedItemChanged()
        {
            // Expects at least one selected row; every step below reads this same row.
            var selectedItem = turnoversCalendarTable.SelectedItems[0];
            var parentItem = selectedItem.ParentItem;

            // The total row or an expanded row refreshes its own children. A collapsed month or day
            // refreshes its parent's children, so the siblings shown in the graph stay current.
            if ((CalendarHierarchy)selectedItem.Level == CalendarHierarchy.Overall || selectedItem.Expanded)
            {
                PopulateTurnoversCalendarTable(selectedItem);
            }
            else
            {
                PopulateTurnoversCalendarTable(parentItem);
            }

            turnoverDetailsTitle.Text = GetTurnoverDetailsTitle(selectedItem);
            // Potential columns apply only to a month and only in the non-prefix layout.
            // TogglePotentialColumnsInTurnoversDetailsTable hides them in every other case.
            var shouldShowPotentials = (CalendarHierarchy)selectedItem.Level == CalendarHierarchy.Months && !showTurnoversDetailsByPrefixesCheckBox.Checked;
            TogglePotentialColumnsInTurnoversDetailsTable(shouldShowPotentials);
            // This must run before the update calls below, because they all build their query
            // windows from _selectedFromDate and _selectedToDate, which are set here.
            UpdateSelectedDates(selectedItem);

            // The graph, the details table and the four worth boxes are refreshed in this order;
            // UpdateTurnoverDetailsTable rewrites the details rows that the worth boxes for
            // details later read their selection from.
            UpdateGraph();
            UpdateTurnoverDetailsTable();
            UpdateServicesWorthLabelForCalendar();
            UpdateServicesWorthLabelForTurnoverDetails();
            UpdateRegenerationsWorthLabelForCalendar();
            UpdateRegenerationsWorthLabelForTurnoverDetails();
        }

        /// <summary>
        /// Shows the regeneration worth for the whole selected window, for the branch, depot and
        /// both opiekun filters, and ignores any row picked in the details table.
        /// </summary>
        private void UpdateRegenerationsWorthLabelForCalendar()
        {
            var turnoversBasicParams = new TurnoversBasicParams(_selectedFromDate, _selectedToDate, _branchId, _depotId);
            var regenerationWorthInfo = _worthInfoRepository.GetWorthInfoSumForRegenerations(turnoversBasicParams,
                _opiekunProdId, _opiekunKontrId);

            // When CLOgolne.NettoBrutto is true the net worth is shown, otherwise the gross worth;
            // the variable holds whichever one was picked.
            var netWorth = CLOgolne.NettoBrutto ? regenerationWorthInfo.NetWorth : regenerationWorthInfo.GrossWorth;

            regenerationsValueForCalendarTextBox.Text = netWorth.ToDefaultUiFormat();
        }

        /// <summary>
        /// Unlike the calendar variant, this one narrows the sum to the contractor or prefix picked
        /// in the details table through GetRegenerationTurnover.
        /// </summary>
        private void UpdateRegenerationsWorthLabelForTurnoverDetails()
        {
            var turnoverInfo = GetRegenerationTurnover();
            var netWorth = CLOgolne.NettoBrutto ? turnoverInfo.NetWorth : turnoverInfo.GrossWorth;

            regenerationsValueForTurnoverDetailsTextBox.Text = netWorth.ToDefaultUiFormat();
        }

        /// <summary>
        /// Same pattern as the regeneration label for the calendar, but queries service worth
        /// instead.
        /// </summary>
        private void UpdateServicesWorthLabelForCalendar()
        {
            var turnoversBasicParams = new TurnoversBasicParams(_selectedFromDate, _selectedToDate, _branchId, _depotId);
            var serviceWorthInfo = _worthInfoRepository.GetWorthInfoSumForService(turnoversBasicParams,
                _opiekunProdId, _opiekunKontrId);

            var netWorth = CLOgolne.NettoBrutto ? serviceWorthInfo.NetWorth : serviceWorthInfo.GrossWorth;

            servicesValueForCalendarTextBox.Text = netWorth.ToDefaultUiFormat();
        }

        private void UpdateServicesWorthLabelForTurnoverDetails()
        {
            // Narrowed by the details-table selection in the same way as GetServiceTurnover.
            var turnoverInfo = GetServiceTurnover();
            var netWorth = CLOgolne.NettoBrutto ? turnoverInfo.NetWorth : turnoverInfo.GrossWorth;

            serviceValueForTurnoverDetailsTextBox.Text = netWorth.ToDefaultUiFormat();
        }

        /// <summary>
        /// Both outputs are reset first, so a call with no selected details row yields contractor 0
        /// and an empty prefix, which the worth queries receive as "no narrowing" values.
        /// </summary>
        private void GetWorthInfoAdditionalParams(ref string prefix, ref int contractorId)
        {
            contractorId = 0;
            prefix = string.Empty;

            if (turnoversDetailsTable.SelectedItems.Count == 0)
            {
                return;
            }

            // Under contractor grouping the row text is a contractor abbreviation; it is turned
            // into an id, and the prefix stays empty.
            if (_turnoversGrouping == TurnoversGrouping.Contractors)
            {
                var abbreviation = turnoversDetailsTable.SelectedItems[0].Text;
                contractorId = GetContractorIdByAbbreviationFromContractorsInfosOrDefault(abbreviation);
                return;
            }

            // Under any other grouping the selected row text itself is used as the prefix, and
            // contractorId stays 0.
            prefix = turnoversDetailsTable.SelectedItems[0].Text;
        }

        private WorthInfo GetRegenerationTurnover()
        {
            var turnoversBasicParams = new TurnoversBasicParams(_selectedFromDate, _selectedToDate, _branchId, _depotId);
            // The null start value is always overwritten, because GetWorthInfoAdditionalParams
            // assigns both arguments before any return.
            string prefix = null;
            var contractorId = 0;
            GetWorthInfoAdditionalParams(ref prefix, ref contractorId);

            return _worthInfoRepository.GetWorthInfoForRegenerations(turnoversBasicParams, contractorId, prefix,
                _opiekunProdId, _opiekunKontrId);
        }

        /// <summary>
        /// Mirrors GetRegenerationTurnover with the same parameters, but reads service worth.
        /// </summary>
        private WorthInfo GetServiceTurnover()
        {
            var turnoversBasicParams = new TurnoversBasicParams(_selectedFromDate, _selectedToDate, _branchId, _depotId);
            string prefix = null;
            var contractorId = 0;
            GetWorthInfoAdditionalParams(ref prefix, ref contractorId);

            return _worthInfoRepository.GetWorthInfoForService(turnoversBasicParams, contractorId, prefix,
                _opiekunProdId, _opiekunKontrId);
        }

        /// <summary>
        /// Reads the date parts from the tree itself: a month row takes its year from its parent,
        /// and a day row takes its month and year from its parent and grandparent texts.
        /// </summary>
        private static string GetTurnoverDetailsTitle(ContainerListViewItem selectedItem)
        {
            var turnoverDetailsTotal = false;
            var year = string.Empty;
            var month = string.Empty;
            var day = string.Empty;

            // A level outside the four cases leaves all parts empty, which GetDateString then
            // treats as a year title with an empty year.
            switch ((CalendarHierarchy)selectedItem.Level)
            {
                case CalendarHierarchy.Overall:
                    turnoverDetailsTotal = true;
                    break;
                case CalendarHierarchy.Years:
                    year = selectedItem.Text;
                    break;
                case CalendarHierarchy.Months:
                    month = selectedItem.Text;
                    year = selectedItem.ParentItem.Text;
                    break;
                case CalendarHierarchy.Days:
                    var parentItem = selectedItem.ParentItem;
                    var grandParentItem = parentItem.ParentItem;
                    day = selectedItem.Text;
                    month = parentItem.Text;
                    year = grandParentItem.Text;
                    break;
            }

            // The total row gets the Total label in place of a date.
            if (turnoverDetailsTotal)
            {
                return string.Format(Resources.TurnoverDetails_Title, Resources.Total_Column);
            }

            var date = GetDateString(year, month, day);
            return string.Format(Resources.TurnoverDetails_Title, date);
        }

        /// <summary>
        /// Picks the format by which parts are present: with no month only the year is shown, with
        /// a day the full date is shown, and otherwise month and year.
        /// </summary>
        private static string GetDateString(string year, string month, string day)
        {
            if (string.IsNullOrEmpty(month))
            {
                return string.Format(Resources.TurnoverDetails_Title_Year, year);
            }

            if (!string.IsNullOrEmpty(day))
            {
                return string.Format(Resources.TurnoverDetails_Title_FullDate, day, month, year);
            }

            return string.Format(Resources.TurnoverDetails_Title_Month, month, year);
        }

        private void UpdateTurnoverDetailsTable()
        {
            // With no rows there is no sum row yet, so there is nothing to fill, and Items[0]
            // below would not exist.
            if (turnoversDetailsTable.Items.Count == 0)
            {
                return;
            }

            // Runs before the fetch, so the fetch below works on the child rows that are present
            // after it.
            UpdateContractorsInTurnoversDetailsTable();

            // The first top-level row is the sum row made by SetTurnoversDetailsMainRow; its
            // children are the per-contractor or per-prefix rows that get values.
            var turnoverDetailsRow = turnoversDetailsTable.Items[0];
            FetchTurnoversForTurnoverDetailsTable(turnoverDetailsRow.Items);
        }

        private void UpdateGraph()
        {
            // The two radio buttons are checked separately; if neither is on, the graph is left
            // unchanged.
            if (showTurnoversCalendarGraphRadioButton.Checked)
            {
                RefreshGraph(GetDataFromTurnoversCalendarTableForGraph());
            }

            if (showTurnoverDetailsGraphRadioButton.Checked)
            {
                ShowTurnoverDetailsGraph();
            }
        }

        /// <summary>
        /// The total row graphs its years. Any deeper row graphs its siblings under its parent.
        /// </summary>
        private ContainerListViewItemCollection GetDataFromTurnoversCalendarTableForGraph()
        {
            if ((CalendarHierarchy)turnoversCalendarTable.SelectedItems[0].Level == CalendarHierarchy.Overall)
            {
                return turnoversCalendarTable.SelectedItems[0].Items;
            }
            else
            {
                return turnoversCalendarTable.SelectedItems[0].ParentItem.Items;
            }
        }

        /// <summary>
        /// The window runs from _selectedFromDate to _selectedToDate, both days included. For a
        /// year it ends on 31 December, and for a month on its last day, as the calendar rows do.
        /// For a single day both ends are the same date.
        /// </summary>
        private void UpdateSelectedDates(ContainerListViewItem selectedItem)
        {
            // Both ends stay DateTime.MinValue if the level matches none of the cases.
            var fromDate = DateTime.MinValue;
            var toDate = DateTime.MinValue;

            var selected = (CalendarHierarchy)selectedItem.Level;

            switch (selected)
            {
                case CalendarHierarchy.Overall:
                    // The total row spans from _dateMin up to the present moment.
                    fromDate = _dateMin;
                    toDate = DateTime.Now;
                    break;
                case CalendarHierarchy.Years:
                    fromDate = new DateTime(int.Parse(selectedItem.Text), 1, 1);
                    toDate = fromDate.GetLastDayOfYear();
                    break;
                case CalendarHierarchy.Months:
                    // The month number is the row's position among its year's children plus one,
                    // so month rows must be listed January first with no gaps; for example, the
                    // third child gives month 3.
                    fromDate = new DateTime(int.Parse(selectedItem.ParentItem.Text),
                        selectedItem.ParentItem.Items.IndexOf(selectedItem) + 1, 1);
                    toDate = fromDate.GetLastDayOfMonth();
                    break;
                case CalendarHierarchy.Days:
                    var monthItem = selectedItem.ParentItem;
                    var yearItem = monthItem.ParentItem;

                    // The day comes from the row text, and the month comes from the month row's
                    // position under its year, as in the month case.
                    fromDate = new DateTime(int.Parse(yearItem.Text),
                        yearItem.Items.IndexOf(monthItem) + 1, int.Parse(selectedItem.Text));
                    toDate = fromDate;
                    break;
            }

            _selectedFromDate = fromDate;
            _selectedToDate = toDate;
        }

        private void TogglePotentialColumnsInTurnoversDetailsTable(bool shouldShowPotentials)
        {
            // With no columns yet, the offsets from the end below would index out of range.
            if (turnoversDetailsTable.Columns.Count <= 0)
            {
                return;
            }

            // Each TurnoversColumns value is an offset from the end, so a value of n picks the
            // n-th column from the right; this stays valid for any number of prefix columns
            // because the fixed columns are always appended last.
            turnoversDetailsTable.Columns[turnoversDetailsTable.Columns.Count - (int)TurnoversColumns.PotentialMp].Visible = shouldShowPotentials;
            turnoversDetailsTable.Columns[turnoversDetailsTable.Columns.Count - (int)TurnoversColumns.PotentialMpPercent].Visible = shouldShowPotentials;
            turnoversDetailsTable.Columns[turnoversDetailsTable.Columns.Count - (int)TurnoversColumns.PotentialTotal].Visible = shouldShowPotentials;
            turnoversDetailsTable.Columns[turnoversDetailsTable.Columns.Count - (int)TurnoversColumns.PotentialTotalPercent].Visible = shouldShowPotentials;
        }

        private void SetTurnoversDetailsTableColumns()
        {
            // BeginUpdate and EndUpdate bracket the rebuild so that the table redraws once.
            turnoversDetailsTable.BeginUpdate();
            turnoversDetailsTable.Columns.Clear();
            turnoversDetailsTable.Columns.Add(string.Empty, 175);

            // While the column for the i-th prefix is built (counting from zero), the table has 1
            // + i columns, so only the first TurnoversConsts.PrefixesQuantity prefixes start
            // visible, and only in the by-prefixes layout.
            foreach (var prefix in _prefixes)
            {
                var prefixHeader = new ContainerListViewColumnHeader(prefix, 95, ContentAlignment.MiddleRight)
                {
                    Visible = showTurnoversDetailsByPrefixesCheckBox.Checked &&
                              !(turnoversDetailsTable.Columns.Count > TurnoversConsts.PrefixesQuantity)
                };

                turnoversDetailsTable.Columns.Add(prefixHeader);
            }

            // The fixed columns go after every prefix column, which keeps them at the end, where
            // the offsets from TurnoversColumns and _iloscKolGl expect them.
            turnoversDetailsTable.Columns.AddRange(GetColumnHeadersForTurnoverDetailsList());

            // The scroll range is the prefix count plus one page, minus the four prefix columns
            // shown at a time. For example, 10 prefixes and a LargeChange of 4 give a Maximum of
            // 10. A negative result is clamped to 0 so the scrollbar never gets an invalid range.
            var value = _prefixes.Count + turnoversDetailsPrefixesHorizontalScroll.LargeChange - TurnoversConsts.PrefixesQuantity;
            turnoversDetailsPrefixesHorizontalScroll.Minimum = 0;
            turnoversDetailsPrefixesHorizontalScroll.Maximum = value > 0 ? value : 0;
            turnoversDetailsTable.EndUpdate();
        }

        private void SetTurnoversDetailsMainRow()
        {
            // Leaves the sum row as the only top-level row; later code reaches it as Items[0].
            turnoversDetailsTable.Items.Clear();
            var mainRowItem = new ContainerListViewItem(Resources.Sum_Column) {
                Font = _smallFont
            };

            turnoversDetailsTable.Items.Add(mainRowItem);
            // Expanded so that its child rows show under it.
            mainRowItem.Expand();
        }

        /// <summary>
        /// The array order fixes each column's offset from the end, so reordering or adding entries
        /// shifts every TurnoversColumns lookup; the last entry, potentialTotalPercentColumn, is
        /// offset 1.
        /// </summary>
        private ContainerListViewColumnHeader[] GetColumnHeadersForTurnoverDetailsList()
        {
            // The sum column shows only in the by-prefixes layout, and the next six columns show
            // only outside it.
            var sumColumn = new ContainerListViewColumnHeader(Resources.Sum_Column, 105, ContentAlignment.MiddleRight)
            {
                Font = _smallFont,
                Visible = showTurnoversDetailsByPrefixesCheckBox.Checked
            };

            // Net and gross are mutually exclusive, and CLOgolne.NettoBrutto picks which one
            // shows.
            var sumNetColumn = new ContainerListViewColumnHeader(Resources.TurnoverNet_Column, 105,
                ContentAlignment.MiddleRight)
            {
                Font = _smallFont,
                Visible = !showTurnoversDetailsByPrefixesCheckBox.Checked && CLOgolne.NettoBrutto
            };

            var sumGrossColumn = new ContainerListViewColumnHeader(Resources.TurnoverGross_Column, 105,
                ContentAlignment.MiddleRight)
            {
                Font = _smallFont,
                Visible = !showTurnoversDetailsByPrefixesCheckBox.Checked && !CLOgolne.NettoBrutto
            };

            var marginNetColumn = new ContainerListViewColumnHeader(Resources.MarginNet_Column, 105,
                ContentAlignment.MiddleRight)
            {
                Font = _smallFont,
                Visible = !showTurnoversDetailsByPrefixesCheckBox.Checked
            };

            var marginPercentColumn = new ContainerListViewColumnHeader(Resources.MarginPercent_Column, 70,
                ContentAlignment.MiddleRight)
            {
                Font = _smallFont,
                Visible = !showTurnoversDetailsByPrefixesCheckBox.Checked
            };

            var sharePercentColumn = new ContainerListViewColumnHeader(Resources.SharePercent_Column, 70,
                ContentAlignment.MiddleRight)
            {
                Font = _smallFont,
                Visible = !showTurnoversDetailsByPrefixesCheckBox.Checked
            };

            var quantityColumn = new ContainerListViewColumnHeader(Resources.Quantity_Column, 75,
                ContentAlignment.MiddleRight)
            {
                Font = _smallFont,
                Visible = !showTurnoversDetailsByPrefixesCheckBox.Checked
            };

            // The four potential columns start hidden;
            // TogglePotentialColumnsInTurnoversDetailsTable shows them later for a month.
            var potentialMpColumn = new ContainerListViewColumnHeader(Resources.PotentialMp_Column, 75,
                ContentAlignment.MiddleRight)
            {
                Font = _smallFont,
                Visible = false
            };

            var potentialMpPercentColumn = new ContainerListViewColumnHeader(Resources.PotentialMpPercent_Column, 75,
                ContentAlignment.MiddleRight)
            {
                Font = _smallFont,
                Visible = false
            };

            var potentialTotalColumn = new ContainerListViewColumnHeader(Resources.PotentialTotal_Column, 75,
                ContentAlignment.MiddleRight)
            {
                Font = _smallFont,
                Visible = false
            };

            var potentialTotalPercentColumn = new ContainerListViewColumnHeader(Resources.PotentialTotalPercent_Column, 75,
                ContentAlignment.MiddleRight)
            {
                Font = _smallFont,
                Visible = false
            };

            return new[]
            {
                sumColumn,
                sumNetColumn,
                sumGrossColumn,
                marginNetColumn,
                marginPercentColumn,
                sharePercentColumn,
                quantityColumn,
                potentialMpColumn,
                potentialMpPercentColumn,
                potentialTotalColumn,
                potentialTotalPercentColumn
            };
        }

        /// <summary>
        /// Copies displayed text, not numbers, from the selected calendar row into the sum row;
        /// calendar cells are found by fixed index and details cells by offset from the end.
        /// </summary>
        private void SetTurnoverDetailsSum()
        {
            turnoversDetailsTable.BeginUpdate();
            var sumRow = turnoversDetailsTable.Items[0];
            var calendarSelectedItem = turnoversCalendarTable.SelectedItems[0];
            sumRow.SubItems[turnoversDetailsTable.Columns.Count - (int)TurnoversColumns.Net].Text =
                calendarSelectedItem.SubItems[(int)TurnoversCalendarColumns.Net].Text;
            sumRow.SubItems[turnoversDetailsTable.Columns.Count - (int)TurnoversColumns.Gross].Text =
                calendarSelectedItem.SubItems[(int)TurnoversCalendarColumns.Gross].Text;
            sumRow.SubItems[turnoversDetailsTable.Columns.Count - (int)TurnoversColumns.Margin].Text =
                calendarSelectedItem.SubItems[(int)TurnoversCalendarColumns.Margin].Text;
            sumRow.SubItems[turnoversDetailsTable.Columns.Count - (int)TurnoversColumns.MarginPercent].Text =
                calendarSelectedItem.SubItems[(int)TurnoversCalendarColumns.MarginPercent].Text;
            sumRow.SubItems[turnoversDetailsTable.Columns.Count - (int)TurnoversColumns.Quantity].Text =
                calendarSelectedItem.SubItems[(int)TurnoversCalendarColumns.Quantity].Text;
            turnoversDetailsTable.EndUpdate();
        }

        /// <summary>
        /// Contractor grouping queries only when rows yield contractor ids. Otherwise the extended
        /// list stays an empty array. Prefix grouping always queries sums for all known prefixes.
        /// </summary>
        private void FetchTurnoversForTurnoverDetailsTable(ICollection turnoverDetailsRows)
        {
            // Stays null under contractor grouping; it is read only in the prefix branch, where it
            // is assigned.
            TurnoversDetailsByPrefixInfo[] stockTurnoversInfos = null;
            var contractorTurnoversInfoList = new TurnoversDetailsByContractorExtendedInfo[0];
            var contractors = new int[0];

            var turnoversBasicParams = new TurnoversBasicParams(_selectedFromDate, _selectedToDate, _branchId, _depotId);

            switch (_turnoversGrouping)
            {
                case TurnoversGrouping.Contractors:

                    contractors = ExtractContractorsIdsFromTurnoverDetailsTable(turnoverDetailsRows);
                    if (contractors.Length != 0)
                    {
                        contractorTurnoversInfoList = _turnoversRepository.GetContractorExtendedTurnovers(
                            turnoversBasicParams, contractors, _opiekunProdId, _opiekunKontrId, ShouldIncludeServiceMargin);
                    }

                    break;
                case TurnoversGrouping.Prefixes:
                    stockTurnoversInfos = _turnoversRepository.GetStockTurnoversSums(turnoversBasicParams,
                        _opiekunProdId, _opiekunKontrId, _prefixes.ToArray(), ShouldIncludeServiceMargin);

                    break;
            }

            // The by-prefixes layout does not use stockTurnoversInfos; it runs its own per-prefix
            // queries for the visible prefix columns.
            if (showTurnoversDetailsByPrefixesCheckBox.Checked)
            {
                PopulateTurnoverDetailsTableWithContractorTurnoversByPrefixes(turnoverDetailsRows,
                    contractors, contractorTurnoversInfoList);
            }
            else
            {
                switch (_turnoversGrouping)
                {
                    case TurnoversGrouping.Contractors:
                        // With no contractor ids, nothing is written to the rows here.
                        if (contractors.Length != 0)
                        {
                            PopulateTurnoverDetailsTableWithContractorTurnovers(turnoverDetailsRows, contractorTurnoversInfoList);
                        }
                        break;
                    case TurnoversGrouping.Prefixes:
                        PopulateTurnoverDetailsTableWithStockTurnovers(turnoverDetailsRows, stockTurnoversInfos);
                        break;
                }
            }

            // The sum row's totals come from whichever tab is showing; on the time-period tab they
            // are copied only when a period row is selected.
            if (turnoversCalendarTabControl.SelectedTab == calendarPage)
            {
                CopySelectedCalendarTurnover();
            }
            else
            {
                if (turnoversByTimePeriodsTable.SelectedItems.Count != 0)
                {
                    CopySelectedTurnoverFromTimePeriods();
                }
            }

            turnoversDetailsTable.EndUpdate();
        }

        /// <summary>
        /// Same copy as CopySelectedCalendarTurnover, but the source indexes come from
        /// TurnoversTimePeriodColumns; the caller makes sure a period row is selected.
        /// </summary>
        private void CopySelectedTurnoverFromTimePeriods()
        {
            var sumRow = turnoversDetailsTable.Items[0];
            sumRow.SubItems[turnoversDetailsTable.Columns.Count - (int)TurnoversColumns.Net].Text =
                turnoversByTimePeriodsTable.SelectedItems[0].SubItems[(int)TurnoversTimePeriodColumns.Net].Text;
            sumRow.SubItems[turnoversDetailsTable.Columns.Count - (int)TurnoversColumns.Gross].Text =
                turnoversByTimePeriodsTable.SelectedItems[0].SubItems[(int)TurnoversTimePeriodColumns.Gross].Text;
            sumRow.SubItems[turnoversDetailsTable.Columns.Count - (int)TurnoversColumns.Margin].Text =
                turnoversByTimePeriodsTable.SelectedItems[0].SubItems[(int)TurnoversTimePeriodColumns.Margin].Text;
            sumRow.SubItems[turnoversDetailsTable.Columns.Count - (int)TurnoversColumns.MarginPercent].Text =
                turnoversByTimePeriodsTable.SelectedItems[0].SubItems[(int)TurnoversTimePeriodColumns.MarginPercent].Text;
            sumRow.SubItems[turnoversDetailsTable.Columns.Count - (int)TurnoversColumns.Quantity].Text =
                turnoversByTimePeriodsTable.SelectedItems[0].SubItems[(int)TurnoversTimePeriodColumns.Quantity].Text;
        }

        /// <summary>
        /// Does the same as SetTurnoverDetailsSum but without its own BeginUpdate and EndUpdate,
        /// since it runs inside FetchTurnoversForTurnoverDetailsTable.
        /// </summary>
        private void CopySelectedCalendarTurnover()
        {
            var turnoverDetailsSum = turnoversDetailsTable.Items[0];

            turnoverDetailsSum.SubItems[turnoversDetailsTable.Columns.Count - (int)TurnoversColumns.Net].Text = 
                turnoversCalendarTable.SelectedItems[0].SubItems[(int)TurnoversCalendarColumns.Net].Text;
            turnoverDetailsSum.SubItems[turnoversDetailsTable.Columns.Count - (int)TurnoversColumns.Gross].Text =
                turnoversCalendarTable.SelectedItems[0].SubItems[(int)TurnoversCalendarColumns.Gross].Text;
            turnoverDetailsSum.SubItems[turnoversDetailsTable.Columns.Count - (int)TurnoversColumns.Margin].Text = 
                turnoversCalendarTable.SelectedItems[0].SubItems[(int)TurnoversCalendarColumns.Margin].Text;
            turnoverDetailsSum.SubItems[turnoversDetailsTable.Columns.Count - (int)TurnoversColumns.MarginPercent].Text =
                turnoversCalendarTable.SelectedItems[0].SubItems[(int)TurnoversCalendarColumns.MarginPercent].Text;
            turnoverDetailsSum.SubItems[turnoversDetailsTable.Columns.Count - (int)TurnoversColumns.Quantity].Text =
                turnoversCalendarTable.SelectedItems[0].SubItems[(int)TurnoversCalendarColumns.Quantity].Text;
        }

        private void PopulateTurnoverDetailsTableWithContractorTurnoversByPrefixes(ICollection turnoverDetailsRows,
            int[] contractors, TurnoversDetailsByContractorExtendedInfo[] turnoversDetailsByContractorExtendedInfos)
        {
            var turnoversBasicParams = new TurnoversBasicParams(_selectedFromDate, _selectedToDate, _branchId, _depotId);
            // Only prefix columns currently visible are queried, so scrolling the prefix range
            // changes which prefixes reach the repository.
            var visiblePrefixColumns = ExtractVisiblePrefixesFromTurnoverDetailsTable();
            var prefixes = visiblePrefixColumns.Select(x => x.Text).ToArray();
            // Two queries run: per-contractor values for each visible prefix, and per-prefix
            // totals that fill the sum row.
            var contractorTurnoversByPrefix = _turnoversRepository.GetContractorTurnovers(turnoversBasicParams, contractors,
                prefixes, _opiekunProdId, _opiekunKontrId, ShouldIncludeServiceMargin);
            var stockTurnoversByPrefix = _turnoversRepository.GetStockTurnoversSums(turnoversBasicParams, 
                _opiekunProdId, _opiekunKontrId, prefixes, ShouldIncludeServiceMargin);
            var sumRow = turnoversDetailsTable.Items[0];

            turnoversDetailsTable.BeginUpdate();

            // For each visible prefix, the sum row gets the prefix total, then every contractor
            // row gets its own value in that column.
            foreach (var column in visiblePrefixColumns)
            {
                var turnoversSum = GetTurnoverInfoSumValueForTurnoverDetailsTablePrefix(column, stockTurnoversByPrefix);
                sumRow.SubItems[column.Index].Text = turnoversSum.ToDefaultUiFormat();

                SetStockTurnoverInfoValuesForTurnoverDetailsTableContractors(turnoverDetailsRows,
                    turnoversDetailsByContractorExtendedInfos, contractorTurnoversByPrefix, column);
            }

            // The sum column, left out of the prefix columns above, takes each contractor's total.
            SetStockTurnoverInfoValuesForTurnoverDetailsTableContractors(turnoverDetailsRows,
                turnoversDetailsByContractorExtendedInfos, contractorTurnoversByPrefix,
                turnoversDetailsTable.Columns[turnoversDetailsTable.Columns.Count - _iloscKolGl]);

            // The sum row's own cell in the sum column is filled from
            // GetSumByTurnoverDetailsFilter rather than from the per-contractor values.
            var sum = GetSumByTurnoverDetailsFilter();
            sumRow.SubItems[turnoversDetailsTable.Columns.Count - _iloscKolGl].Text = sum;

            turnoversDetailsTable.EndUpdate();
        }

        public bool IsEndOfPageRow(ContainerListViewItem rowItem)
        {
            // A row whose text is exactly "..." counts as an end-of-page marker and gets no
            // values.
            return rowItem.Text == "...";
        }

        /// <summary>
        /// Each row's text is taken as a contractor abbreviation and resolved to an id; the target
        /// column decides the source, with the sum column using extended totals and a prefix column
        /// using the contractor and prefix match.
        /// </summary>
        private void SetStockTurnoverInfoValuesForTurnoverDetailsTableContractors(ICollection turnoverDetailsRows,
          TurnoversDetailsByContractorExtendedInfo[] turnoversDetailsByContractorExtendedInfos,
          TurnoversDetailsByContractorInfo[] turnoversDetailsByContractorInfos,
          ContainerListViewColumnHeader prefixColumn)
        {
            foreach (ContainerListViewItem rowItem in turnoverDetailsRows)
            {
                if (IsEndOfPageRow(rowItem))
                {
                    continue;
                }
                var abbreviation = rowItem.Text;
                var contractor = GetContractorIdByAbbreviationFromContractorsInfosOrDefault(abbreviation);
                // A row with no matching record falls back to a new default info object, so the
                // cell is still written instead of keeping stale text.
                var value = 0m;

                // The sum column is recognized by its header text, so it must read exactly
                // Resources.Sum_Column for the extended totals to be used.
                if (prefixColumn.Text == Resources.Sum_Column)
                {
                    var contractorTurnover = turnoversDetailsByContractorExtendedInfos
                        .FirstOrDefault(x => x.ContractorId == contractor) ?? new TurnoversDetailsByContractorExtendedInfo();
                    value = GetValueByTurnoverDetailsFilter(contractorTurnover.BasicInfo, contractorTurnover.Quantity);
                }
                else
                {
                    // Both the contractor id and the prefix must match; a record for the same
                    // contractor under another prefix is not used.
                    var contractorTurnover = turnoversDetailsByContractorInfos
                        .FirstOrDefault(x => x.ContractorId == contractor && x.Prefix == prefixColumn.Text) ?? new TurnoversDetailsByContractorInfo();
                    value = GetValueByTurnoverDetailsFilter(contractorTurnover.BasicInfo, contractorTurnover.Quantity);
                }

                rowItem.SubItems[prefixColumn.Index].Text = value.ToDefaultUiFormat();
            }
        }

        private decimal GetTurnoverInfoSumValueForTurnoverDetailsTablePrefix(ContainerListViewColumnHeader prefixColumn,
            TurnoversDetailsByPrefixInfo[] turnoversDetailsByPrefixInfos)
        {
            // Matches on the column's header text, so the prefix column header must equal the
            // prefix string sent to the query; a missing prefix falls back to a default info
            // object.
            var turnoverInfo = turnoversDetailsByPrefixInfos.FirstOrDefault(x => x.Prefix == prefixColumn.Text)
                               ?? new TurnoversDetailsByPrefixInfo();
            return GetValueByTurnoverDetailsFilter(turnoverInfo.BasicInfo, turnoverInfo.Quantity);
        }
    }
}
