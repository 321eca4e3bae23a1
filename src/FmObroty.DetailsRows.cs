/*
 * Fills and pages the turnover details table of the turnovers form, where each row is a contractor
 * or a prefix and value columns are addressed from the right edge as Columns.Count minus a
 * TurnoversColumns value. Rows are filled from per-contractor or per-prefix records, and the share
 * column divides each row's net worth by the net total stored in the Tag of the selected calendar
 * row, so a calendar row must be selected first. ChangeTurnoversDetailsTablePage slides a window
 * of about a hundred contractor rows over the full abbreviation list, reloads it through
 * FetchTurnoversForTurnoverDetailsTable and puts "..." rows at open ends. Other members switch
 * net/gross columns by CLOgolne.NettoBrutto, build and total the comparison table, open the
 * documents module for a contractor and load the graph for the selected details row.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SelroTro.Komponenty.TreeList;
using SelroTro.ModulBazowy;
using SelroTro.Ogolne;
using SelroTro.Ogolne.Extensions;
using SelroTro.TabelaObrotow.Models;
using SelroTro.TabelaObrotow.Models.Contractor;
using SelroTro.TabelaObrotow.Models.Enums;
using SelroTro.TabelaObrotow.Models.TurnoverInfo;
using SelroTro.TabelaObrotow.Repositories;
using SelroTro.TabelaObrotow.Repositories.Abstraction;
using SelroTro.TabelaObrotow.Repositories.Parameters;
using SelroTro.TabelaObrotow.Utils;
using ZedGraph;
using TurnoverBasis = SelroTro.TabelaObrotow.Models.TurnoverInfo.TurnoverBasis;
using TurnoverDetailsFilters = SelroTro.TabelaObrotow.Models.TurnoverDetailsFilters.Filters;

namespace SelroTro.TabelaObrotow
{
    public partial class FmObroty : FmModulBazowy
    {
        /// <summary>
        /// Writes basic values and potential figures into each contractor row, matching rows to
        /// records by the id resolved from the row text; rows with no record get an empty record,
        /// so they show zeros, and are hidden when the hide-empty checkbox is ticked.
        /// </summary>
        private void PopulateTurnoverDetailsTableWithContractorTurnovers(
            ICollection turnoverDetailsRows,
            TurnoversDetailsByContractorExtendedInfo[] turnoversDetailsByContractorExtendedInfos)
        {
            turnoversDetailsTable.BeginUpdate();
            foreach (ContainerListViewItem containerListViewItem in turnoverDetailsRows)
            {
                if(IsEndOfPageRow(containerListViewItem)) continue;
                // Row text is the contractor abbreviation; the id is resolved through the
                // contractors list, and the method name says an unknown abbreviation gives a
                // default.
                int contractorId = GetContractorIdByAbbreviationFromContractorsInfosOrDefault(containerListViewItem.Text);
                containerListViewItem.Visible = true;
                TurnoversDetailsByContractorExtendedInfo
                    turnoversDetailsForContractor = turnoversDetailsByContractorExtendedInfos.FirstOrDefault(
                        x => x.ContractorId == contractorId);

                // A record whose ContractorId is 0 counts as no data, like a missing one.
                if (turnoversDetailsForContractor == null || turnoversDetailsForContractor.ContractorId == 0)
                {
                    turnoversDetailsForContractor = new TurnoversDetailsByContractorExtendedInfo();
                    containerListViewItem.Visible = !hideEmptyTurnoversCheckBox.Checked;
                }

                SetTurnoversDetailsBasicInfo(containerListViewItem,
                    turnoversDetailsForContractor.BasicInfo, turnoversDetailsForContractor.Quantity);
                // Both potential percentages are rounded to two decimals before display; the
                // potential amounts themselves are shown unrounded in UI format.
                decimal potentialMpPercent = Math.Round(PercentageCalculator.GetPotentialSelroTroPercentage(turnoversDetailsForContractor.BasicInfo.WorthInfo.NetWorth,turnoversDetailsForContractor.PotentialMp),2);
                decimal potentialTotalPercent = Math.Round(
                    PercentageCalculator.GetTotalPotentialPercentage(
                        turnoversDetailsForContractor.BasicInfo.WorthInfo.NetWorth,
                        turnoversDetailsForContractor.PotentialTotal), 2);
                // Columns are counted from the right: with 12 columns and an enum value of 3 the
                // sub-item index is 12 - 3 = 9, so columns added on the left do not move these
                // cells.
                containerListViewItem.SubItems[turnoversDetailsTable.Columns.Count - (int)TurnoversColumns.PotentialMp].Text =
                    turnoversDetailsForContractor.PotentialMp.ToDefaultUiFormat();
                containerListViewItem.SubItems[turnoversDetailsTable.Columns.Count - (int)TurnoversColumns.PotentialMpPercent].Text = potentialMpPercent.ToDefaultUiFormat();
                containerListViewItem.SubItems[turnoversDetailsTable.Columns.Count - (int)TurnoversColumns.PotentialTotal].Text =
                    turnoversDetailsForContractor.PotentialTotal.ToDefaultUiFormat();
                containerListViewItem.SubItems[turnoversDetailsTable.Columns.Count - (int)TurnoversColumns.PotentialTotalPercent].Text = potentialTotalPercent.ToDefaultUiFormat();
            }
        }

        /// <summary>
        /// Same fill as for contractors, but rows are matched to records by comparing the row text
        /// with Prefix using ordinal, case-sensitive string equality.
        /// </summary>
        private void PopulateTurnoverDetailsTableWithStockTurnovers(
            ICollection turnoverDetailsRows,
            TurnoversDetailsByPrefixInfo[] turnoversDetailsByPrefixInfos)
        {
            turnoversDetailsTable.BeginUpdate();
            foreach (ContainerListViewItem rowItem in turnoverDetailsRows)
            {
                if(IsEndOfPageRow(rowItem)) continue;
                rowItem.Visible = true;
                TurnoversDetailsByPrefixInfo
                    turnoversDetailsForPrefix = turnoversDetailsByPrefixInfos.FirstOrDefault(
                        x => x.Prefix == rowItem.Text);

                // No record for the prefix means an empty record, zeros on the row, and hiding
                // when the hide-empty checkbox is ticked.
                if (turnoversDetailsForPrefix == null)
                {
                    turnoversDetailsForPrefix = new TurnoversDetailsByPrefixInfo();
                    rowItem.Visible = !hideEmptyTurnoversCheckBox.Checked;
                }

                SetTurnoversDetailsBasicInfo(rowItem, turnoversDetailsForPrefix.BasicInfo,
                    turnoversDetailsForPrefix.Quantity);
            }
        }

        /// <summary>
        /// Writes net, gross, margin, margin percent, share and quantity for one row; margin
        /// percent is taken from net worth and margin, share from net worth against the calendar
        /// total.
        /// </summary>
        private void SetTurnoversDetailsBasicInfo(ContainerListViewItem rowItem,
            TurnoverBasis basicInfo, decimal quantity)
        {
            rowItem.SubItems[turnoversDetailsTable.Columns.Count - (int)TurnoversColumns.Net].Text =
                basicInfo.WorthInfo.NetWorth.ToDefaultUiFormat();
            rowItem.SubItems[turnoversDetailsTable.Columns.Count - (int)TurnoversColumns.Gross].Text =
                basicInfo.WorthInfo.GrossWorth.ToDefaultUiFormat();
            rowItem.SubItems[turnoversDetailsTable.Columns.Count - (int)TurnoversColumns.Margin].Text = basicInfo.Margin.ToDefaultUiFormat();
            decimal marginPercentValue = PercentageCalculator.GetMarginPercentage(
                basicInfo.WorthInfo.NetWorth,
                basicInfo.Margin);
            rowItem.SubItems[turnoversDetailsTable.Columns.Count - (int)TurnoversColumns.MarginPercent].Text = marginPercentValue.ToDefaultUiFormat();
            // The Tag of the Net cell in the selected calendar row is unboxed as decimal, so it
            // must hold a boxed decimal and a calendar row must be selected, or this line throws.
            decimal sumTurnoverValue = (decimal) turnoversCalendarTable.SelectedItems[0].SubItems[(int)TurnoversCalendarColumns.Net].Tag;
            decimal sharePercentageValue = PercentageCalculator.GetSharePercentage(
                basicInfo.WorthInfo.NetWorth, sumTurnoverValue);
            // Share is rounded to three decimals and shown with plain ToString, not the UI format
            // the other cells use.
            rowItem.SubItems[turnoversDetailsTable.Columns.Count - (int)TurnoversColumns.Share].Text =
                Math.Round(sharePercentageValue, 3).ToString();
            rowItem.SubItems[turnoversDetailsTable.Columns.Count - (int)TurnoversColumns.Quantity].Text = quantity.ToDefaultUiFormat();
        }

        /// <summary>
        /// Returns the visible columns apart from the first (row label) column and the sum column;
        /// hidden columns are left out, so only what the user sees is returned.
        /// </summary>
        private List<ContainerListViewColumnHeader> ExtractVisiblePrefixesFromTurnoverDetailsTable()
        {
            var prefixes = new List<ContainerListViewColumnHeader>();
            foreach (ContainerListViewColumnHeader column in turnoversDetailsTable.Columns)
            {
                if (!column.Visible || column.Index == 0 || column.Text == Properties.Resources.Sum_Column)
                    continue;
                prefixes.Add(column);
            }
            return prefixes;
        }

        /// <summary>
        /// Skips end-of-page rows and the sum row, maps each remaining abbreviation to a contractor
        /// id and drops ids equal to 0, so unresolved rows add nothing.
        /// </summary>
        private int[] ExtractContractorsIdsFromTurnoverDetailsTable(ICollection contractorRows)
        {
            return contractorRows.Cast<ContainerListViewItem>().Where(
                row => !IsEndOfPageRow(row) && row.Text != Properties.Resources.Sum_Column).Select(
                    row => GetContractorIdByAbbreviationFromContractorsInfosOrDefault(row.Text)).Where(
                        contractorId => contractorId != 0).ToArray();
        }

        /// <summary>
        /// Chooses which figure of a record the filter combo stands for; the combo's SelectedIndex
        /// is cast to the filter enum.
        /// </summary>
        private decimal GetValueByTurnoverDetailsFilter(TurnoverBasis basicInfo, decimal quantity)
        {
            switch ((TurnoverDetailsFilters) turnoverDetailsFilters.SelectedIndex)
            {
                case TurnoverDetailsFilters.Turnover:
                    // NettoBrutto true picks net worth, false picks gross worth.
                    return CLOgolne.NettoBrutto ? basicInfo.WorthInfo.NetWorth : basicInfo.WorthInfo.GrossWorth;
                case TurnoverDetailsFilters.Margin:
                    return basicInfo.Margin;
                case TurnoverDetailsFilters.MarginPercent:
                    return PercentageCalculator.GetMarginPercentage(basicInfo.WorthInfo.NetWorth, basicInfo.Margin);
                case TurnoverDetailsFilters.Quantity:
                    return quantity;
                // Any index outside the enum, including -1 when nothing is selected, yields 0.
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Returns the already formatted total for the current filter from the selected calendar
        /// row's cells, or an empty string for an unmatched filter index.
        /// </summary>
        private string GetSumByTurnoverDetailsFilter()
        {
            ContainerListViewItem sumItem = turnoversCalendarTable.SelectedItems[0];
            switch ((TurnoverDetailsFilters) turnoverDetailsFilters.SelectedIndex)
            {
                case TurnoverDetailsFilters.Turnover:
                    return CLOgolne.NettoBrutto ? sumItem.SubItems[(int)TurnoversCalendarColumns.Net].Text : sumItem.SubItems[(int)TurnoversCalendarColumns.Gross].Text;
                case TurnoverDetailsFilters.Margin:
                    return sumItem.SubItems[(int)TurnoversCalendarColumns.Margin].Text;
                case TurnoverDetailsFilters.MarginPercent:
                    return sumItem.SubItems[(int)TurnoversCalendarColumns.MarginPercent].Text;
                case TurnoverDetailsFilters.Quantity:
                    return sumItem.SubItems[(int)TurnoversCalendarColumns.Quantity].Text;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Returns the position of the first prefix or abbreviation that begins with the given
        /// text, ignoring case under the current culture, or -1 when none does.
        /// </summary>
        private int WyszukajwKontrahentach(string kontrahent)
        {
            int result = -1;
            int index = 0;
            // In prefix grouping the search runs over prefixes; otherwise it runs over
            // contractor abbreviations, in list order.
            foreach (string kontrahentAkronim in _turnoversGrouping == TurnoversGrouping.Prefixes
                ? _prefixes.ToArray()
                : _contractorsInfos.Select(x => x.Abbreviation).ToArray())
            {
                // Shorter entries cannot match but still advance the index, keeping the result
                // equal to the list position: searching "ab" in ["a", "Abc"] gives 1.
                if(kontrahentAkronim.Length < kontrahent.Length)
                {
                    index++;
                    continue;
                }
                if (kontrahentAkronim.Substring(0, kontrahent.Length).Equals(kontrahent, StringComparison.CurrentCultureIgnoreCase))
                {
                    result = index;
                    break;
                }
                index++;
            }
            return result;
        }

        /// <summary>
        /// Pages the contractor window inside the root row: Down/PageDown near the bottom and
        /// Up/PageUp near the top shift it by up to 26 entries, Home and End rebuild it from either
        /// end of the list.
        /// </summary>
        private void ChangeTurnoversDetailsTablePage(Keys keys)
        {
            if (keys == Keys.None) return;
            // Paging positions are always taken from the contractor abbreviation list, in this
            // order, whatever the grouping.
            var contractorAbbreviations = new List<string>(_contractorsInfos.Select(x => x.Abbreviation));
            ContainerListViewItem rootList = turnoversDetailsTable.Items[0];
            if (keys == Keys.Down || keys == Keys.Next)
            {
                // Paging forward starts only when the selection sits at position 75 or later
                // within the root's children.
                if (rootList.Items.IndexOf(turnoversDetailsTable.SelectedItems[0]) >= 75)
                {
                    turnoversDetailsTable.BeginUpdate();
                    // Marker rows are removed first so that FirstItem and LastItem are real
                    // abbreviations during the shift.
                    if (IsEndOfPageRow(rootList.LastItem))
                    {
                        rootList.Items.Remove(rootList.LastItem);
                    }

                    if (IsEndOfPageRow(rootList.FirstItem))
                    {
                        rootList.Items.Remove(rootList.FirstItem);
                    }

                    // Up to 26 steps, each dropping the first row and appending the abbreviation
                    // after the current last one; it stops once the last list entry is shown.
                    // Example: window 0..100 of 300 becomes 26..126.
                    for (int i = 0; i <= 25; i++)
                    {
                        if (contractorAbbreviations.IndexOf(rootList.LastItem.Text) ==
                            contractorAbbreviations.Count - 1)
                        {
                            break;
                        }
                        rootList.Items.Remove(rootList.FirstItem);
                        int newItemIndex = contractorAbbreviations.IndexOf(rootList.LastItem.Text) + 1;
                        var subItem = new ContainerListViewItem(contractorAbbreviations[newItemIndex])
                        {
                            Font = _smallFont
                        };
                        rootList.Items.Add(subItem);
                    }

                    // Turnovers are reloaded for contractor grouping, and for other grouping only
                    // when the root row is expanded.
                    if (_turnoversGrouping == TurnoversGrouping.Contractors)
                    {
                        FetchTurnoversForTurnoverDetailsTable(rootList.Items);
                    }
                    else if (rootList.Expanded)
                    {
                        FetchTurnoversForTurnoverDetailsTable(rootList.Items);
                    }
                    turnoversDetailsTable.EndUpdate();
                    turnoversDetailsTable.MoveSelectionBottom();
                    // Markers are put back after the reload: "..." on top when the window does not
                    // start at list position 0, and at the bottom when the last row is a known
                    // entry but not the final one.
                    if (contractorAbbreviations.IndexOf(rootList.FirstItem.Text) > 0)
                    {
                        rootList.Items.Insert(0, "...");
                    }
                    int lastItemIndex = contractorAbbreviations.IndexOf(rootList.LastItem.Text);
                    if (lastItemIndex < contractorAbbreviations.Count - 1 && lastItemIndex != -1)
                    {
                        rootList.Items.Add("...");
                    }
                }
            }
            if (keys == Keys.Up || keys == Keys.Prior)
            {
                // Nothing to page back when the first row is the first list entry or unknown,
                // unless it is a "..." marker.
                if (contractorAbbreviations.IndexOf(rootList.FirstItem.Text) <= 0 && rootList.FirstItem.Text != "...")
                {
                    return;
                }
                // Paging back starts only when the selection sits above position 25.
                if (rootList.Items.IndexOf(turnoversDetailsTable.SelectedItems[0]) < 25)
                {
                    turnoversDetailsTable.BeginUpdate();
                    if (IsEndOfPageRow(rootList.LastItem))
                    {
                        rootList.Items.Remove(rootList.LastItem);
                    }

                    if (IsEndOfPageRow(rootList.FirstItem))
                    {
                        rootList.Items.Remove(rootList.FirstItem);
                    }

                    // Mirror of the forward shift: up to 26 times drop the last row and insert the
                    // previous abbreviation at the top, stopping at list position 0.
                    for (int i = 0; i <= 25; i++)
                    {
                        if (contractorAbbreviations.IndexOf(rootList.FirstItem.Text) <= 0)
                        {
                            break;
                        }
                        rootList.Items.Remove(rootList.LastItem);
                        int newItemIndex = contractorAbbreviations.IndexOf(rootList.FirstItem.Text) - 1;
                        var subItem = new ContainerListViewItem(contractorAbbreviations[newItemIndex])
                        {
                            Font = _smallFont
                        };
                        rootList.Items.Insert(0, subItem);
                    }

                    if (_turnoversGrouping == TurnoversGrouping.Contractors)
                    {
                        FetchTurnoversForTurnoverDetailsTable(rootList.Items);
                    }
                    else if (rootList.Expanded)
                    {
                        FetchTurnoversForTurnoverDetailsTable(rootList.Items);
                    }
                    if (contractorAbbreviations.IndexOf(rootList.FirstItem.Text) > 0)
                    {
                        rootList.Items.Insert(0, "...");
                    }
                    int lastItemIndex = contractorAbbreviations.IndexOf(rootList.LastItem.Text);
                    if (lastItemIndex < contractorAbbreviations.Count - 1 && lastItemIndex != -1)
                    {
                        rootList.Items.Add("...");
                    }
                    turnoversDetailsTable.EndUpdate();
                    turnoversDetailsTable.MoveSelectionTop();
                }
            }
            // Home rebuilds the window from the start of the list with entries 0 to 100.
            if(keys == Keys.Home)
            {
                turnoversDetailsTable.BeginUpdate();
                rootList.Items.Clear();
                // The loop reads 101 entries, so the abbreviation list must hold at least 101
                // items or the index throws ArgumentOutOfRangeException.
                for (int i = 0; i <= 100; i++)
                {
                    rootList.Items.Add(contractorAbbreviations[i]);
                }
                if (_turnoversGrouping == TurnoversGrouping.Contractors)
                {
                    FetchTurnoversForTurnoverDetailsTable(rootList.Items);
                }
                else if (rootList.Expanded)
                {
                    FetchTurnoversForTurnoverDetailsTable(rootList.Items);
                }
                if (contractorAbbreviations.IndexOf(rootList.FirstItem.Text) > 0)
                {
                    rootList.Items.Insert(0, "...");
                }
                int lastItemIndex = contractorAbbreviations.IndexOf(rootList.LastItem.Text);
                if (lastItemIndex < contractorAbbreviations.Count - 1 && lastItemIndex != -1)
                {
                    rootList.Items.Add("...");
                }
                turnoversDetailsTable.EndUpdate();
                // Clearing the pending page key and selecting the root row leaves the view at the
                // top with no further page move queued.
                _pageChangeKey = Keys.None;
                rootList.Selected = true;
                turnoversDetailsTable.MoveSelectionTop();
            }
            // End rebuilds the window with the last 101 entries; inserting each at position 0
            // while walking backwards leaves them in list order.
            if (keys == Keys.End)
            {
                turnoversDetailsTable.BeginUpdate();
                rootList.Items.Clear();
                for (int i = 0; i <= 100; i++)
                {
                    var subItem = new ContainerListViewItem(contractorAbbreviations[contractorAbbreviations.Count - 1 - i]);
                    rootList.Items.Insert(0, subItem);
                }
                if (_turnoversGrouping == TurnoversGrouping.Contractors)
                {
                    FetchTurnoversForTurnoverDetailsTable(rootList.Items);
                }
                else if (rootList.Expanded)
                {
                    FetchTurnoversForTurnoverDetailsTable(rootList.Items);
                }
                turnoversDetailsTable.EndUpdate();
                _pageChangeKey = Keys.None;
                // Selecting the last row before MoveSelectionBottom puts the cursor at the list
                // end; the top marker is added afterwards.
                rootList.LastItem.Selected = true;
                turnoversDetailsTable.MoveSelectionBottom();
                if (contractorAbbreviations.IndexOf(rootList.FirstItem.Text) > 0)
                {
                    rootList.Items.Insert(0, "...");
                }
                int lastItemIndex = contractorAbbreviations.IndexOf(rootList.LastItem.Text);
                if (lastItemIndex < contractorAbbreviations.Count - 1 && lastItemIndex != -1)
                {
                    rootList.Items.Add("...");
                }
            }
        }

        /// <summary>
        /// Title texts follow the current net/gross mode.
        /// </summary>
        private void SetDescriptionLabels()
        {
            turnoversComparisonNetGrossSumTitleLabel.Text = CLOgolne.NettoBrutto
                ? Properties.Resources.Net_Title
                : Properties.Resources.Gross_Title;
            showNetWorthGraphCheckBox.Text = CLOgolne.NettoBrutto
                ? Properties.Resources.TurnoversNet_Title
                : Properties.Resources.TurnoversGross_Title;
        }

        /// <summary>
        /// Shows either net or gross columns and sum labels in all turnover tables to match
        /// CLOgolne.NettoBrutto, which this method reads but does not change.
        /// </summary>
        private void SwitchNetGrossMode()
        {
            turnoversDetailsTable.BeginUpdate();
            turnoversCalendarTable.BeginUpdate();
            turnoversComparisonTable.BeginUpdate();

            turnoversComparisonGrossSumLabel.Visible = !CLOgolne.NettoBrutto;
            turnoversComparisonNetSumLabel.Visible = CLOgolne.NettoBrutto;

            turnoversCalendarTable.Columns[(int)TurnoversCalendarColumns.Gross].Visible = !CLOgolne.NettoBrutto;
            turnoversComparisonTable.Columns[(int)TurnoversComparisonColumns.Gross].Visible = !CLOgolne.NettoBrutto;
            turnoversByTimePeriodsTable.Columns[(int)TurnoversTimePeriodColumns.Gross].Visible = !CLOgolne.NettoBrutto;

            turnoversCalendarTable.Columns[(int)TurnoversCalendarColumns.Net].Visible = CLOgolne.NettoBrutto;
            turnoversComparisonTable.Columns[(int)TurnoversComparisonColumns.Net].Visible = CLOgolne.NettoBrutto;
            turnoversByTimePeriodsTable.Columns[(int)TurnoversTimePeriodColumns.Net].Visible = CLOgolne.NettoBrutto;

            turnoversDetailsTable.Columns[turnoversDetailsTable.Columns.Count - (int)TurnoversColumns.Net].Visible = CLOgolne.NettoBrutto;
            // With the prefix breakdown shown, the gross column is not toggled here; the details
            // are reloaded from the root row's children instead.
            if (!showTurnoversDetailsByPrefixesCheckBox.Checked)
            {
                turnoversDetailsTable.Columns[turnoversDetailsTable.Columns.Count - (int)TurnoversColumns.Gross].Visible =
                    !CLOgolne.NettoBrutto;
            }
            else
            {
                FetchTurnoversForTurnoverDetailsTable(turnoversDetailsTable.Items[0].Items);
            }

            SetDescriptionLabels();

            turnoversDetailsTable.EndUpdate();
            turnoversCalendarTable.EndUpdate();
            turnoversComparisonTable.EndUpdate();

            SetTurnoverDetailsFilters();
            // Filters are rebuilt for the new mode; index 0 (turnover) is chosen only with the
            // prefix breakdown, otherwise no filter is selected.
            turnoverDetailsFilters.SelectedIndex = showTurnoversDetailsByPrefixesCheckBox.Checked ? 0 : -1;

            // The regeneration and services labels are refreshed last, after all tables have ended
            // their update.
            UpdateRegenerationsWorthLabelForCalendar();
            UpdateRegenerationsWorthLabelForTurnoverDetails();
            UpdateServicesWorthLabelForCalendar();
            UpdateServicesWorthLabelForTurnoverDetails();
        }

        /// <summary>
        /// Opens the documents module for a contractor with the selected date range, or retargets
        /// an open one for the same contractor.
        /// </summary>
        private void ShowDocumentsForm(int contractorId)
        {
            // The module parameter string carries the selected from and to dates after the "d|f|"
            // fields.
            string moduleParams = $"d|f|{_selectedFromDate}|{_selectedToDate}";
            // An open documents window for this contractor gets the new parameters and is brought
            // to front, and no new documents form is created.
            foreach (Form mch in MdiParent.MdiChildren)
            {
                if (mch.Name != "FmDokumenty")
                {
                    continue;
                }
                var documents = (FmModulBazowy)mch;
                if (documents.KontrId != contractorId)
                {
                    continue;
                }
                documents.ParametrModulu = moduleParams;
                mch.BringToFront();
                // The cursor is reset only on this path; the new-form path leaves it as it is.
                Cursor = Cursors.Default;
                return;
            }
            // Without a "Dokumenty" entry in the module registry nothing opens.
            if (!CLModuly.ListaModulow.ContainsKey("Dokumenty"))
            {
                return;
            }
            FmModulBazowy moduleForm = CLModuly.ListaModulow["Dokumenty"].CreateInstance(new object());
            moduleForm.MdiParent = ParentForm;
            ContainerListViewItem selectedItem = turnoversDetailsTable.SelectedItems[0];
            // Contractor id 0 gets an empty name; otherwise the selected details row supplies it,
            // so a details row must be selected.
            string contractorName = contractorId == 0 ? string.Empty : selectedItem.Text;
            moduleForm.UstawKontekstKontrahenta(contractorId, contractorName);
            moduleForm.ParametrModulu = moduleParams;
            moduleForm.Show();
        }

        /// <summary>
        /// Rebuilds the comparison table columns from scratch; their order fixes what the
        /// TurnoversComparisonColumns casts in SwitchNetGrossMode and
        /// RefreshTurnoversComparisonSummary address.
        /// </summary>
        private void SetTurnoversComparisonTableColumns()
        {
            turnoversComparisonTable.Columns.Clear();
            // The first, unnamed column holds the row label.
            turnoversComparisonTable.Columns.Add(string.Empty, 200, ContentAlignment.MiddleLeft);
            // The net column starts hidden; SwitchNetGrossMode later shows net or gross by mode.
            turnoversComparisonTable.Columns
                                    .Add(Properties.Resources.TurnoverNet_Column, 95, ContentAlignment.MiddleRight)
                                    .Visible = false;
            turnoversComparisonTable.Columns.Add(Properties.Resources.TurnoverGross_Column, 95,
                ContentAlignment.MiddleRight);
            turnoversComparisonTable.Columns.Add(Properties.Resources.MarginNet_Column, 95, ContentAlignment.MiddleRight);
            turnoversComparisonTable.Columns.Add(Properties.Resources.MarginPercent_Column, 75,
                ContentAlignment.MiddleRight);
            turnoversComparisonTable.Columns.Add(Properties.Resources.Quantity_Column, 65,
                ContentAlignment.MiddleRight);
            turnoversComparisonTable.Columns
                                    .Add(Properties.Resources.Supervisor_Column, 120, ContentAlignment.MiddleLeft);
        }

        /// <summary>
        /// Totals the net, gross and margin cells of every comparison row and shows the sums and
        /// the margin percentage.
        /// </summary>
        private void RefreshTurnoversComparisonSummary()
        {
            decimal turnoversValueSum = 0,
                grossWorthSum = 0,
                marginValueSum = 0;

            foreach (ContainerListViewItem item in turnoversComparisonTable.Items)
            {
                // Spaces are removed before parsing, since decimal.Parse with the current culture
                // rejects them; a cell that still fails to parse throws FormatException.
                turnoversValueSum += decimal.Parse(item.SubItems[(int)TurnoversComparisonColumns.Net].Text.Replace(" ", ""));
                grossWorthSum += decimal.Parse(item.SubItems[(int)TurnoversComparisonColumns.Gross].Text.Replace(" ", ""));
                marginValueSum += decimal.Parse(item.SubItems[(int)TurnoversComparisonColumns.Margin].Text.Replace(" ", ""));
            }

            turnoversComparisonNetSumLabel.Text = turnoversValueSum.ToDefaultUiFormat();
            turnoversComparisonGrossSumLabel.Text = grossWorthSum.ToDefaultUiFormat();
            turnoversComparisonMarginSumLabel.Text = marginValueSum.ToDefaultUiFormat();
            // Margin percent comes from the summed net and margin, so it is weighted by turnover
            // rather than an average of row percentages: rows 100/10 and 300/60 give it from 400
            // and 70.
            turnoversComparisonMarginPercentSumLabel.Text =
                PercentageCalculator.GetMarginPercentage(turnoversValueSum, marginValueSum).ToDefaultUiFormat();
        }

        /// <summary>
        /// Loads and draws the graph for the selected details row within the period level of the
        /// selected calendar row.
        /// </summary>
        private void ShowTurnoverDetailsGraph()
        {
            // There is no graph without a details selection or for a day row of the calendar.
            if (turnoversDetailsTable.SelectedItems.Count == 0 || (CalendarHierarchy)turnoversCalendarTable.SelectedItems[0].Level == CalendarHierarchy.Days)
            {
                return;
            }

            ContainerListViewItem selectedCalendarItem = turnoversCalendarTable.SelectedItems[0];
            ContainerListViewItem selectedDetailsItem = turnoversDetailsTable.SelectedItems[0];

            if (string.IsNullOrEmpty(selectedDetailsItem.Text) || IsEndOfPageRow(selectedDetailsItem))
            {
                return;
            }

            // For the sum row, the calendar's total row graphs its own children. A deeper
            // selection graphs its siblings through the parent.
            if (selectedDetailsItem.Text == Properties.Resources.Sum_Column)
            {
                if ((CalendarHierarchy)selectedCalendarItem.Level == CalendarHierarchy.Overall)
                {
                    RefreshGraph(selectedCalendarItem.Items);
                    return;
                }
                RefreshGraph(selectedCalendarItem.ParentItem.Items);
                return;
            }

            // An empty array stays when the grouping matches neither case, so the graph is drawn
            // with no data.
            TurnoversGraphInfo[] turnoversForGraph = new TurnoversGraphInfo[0];
            var parameters = new TurnoversBasicParams(_selectedFromDate, _selectedToDate, _branchId, _depotId);
            switch (_turnoversGrouping)
            {
                case TurnoversGrouping.Contractors:
                    // Contractor grouping graphs one contractor id with an empty prefix filter.
                    int contractorId = GetContractorIdByAbbreviationFromContractorsInfosOrDefault(selectedDetailsItem.Text);
                    turnoversForGraph =
                        _turnoversRepository.GetTurnoversForGraph(
                            parameters, contractorId,
                            string.Empty, selectedCalendarItem.Level, _opiekunProdId, _opiekunKontrId, ShouldIncludeServiceMargin);
                    break;
                case TurnoversGrouping.Prefixes:
                    // Prefix grouping passes -1 as the contractor id and uses the row text as
                    // the prefix filter.
                    turnoversForGraph =
                        _turnoversRepository.GetTurnoversForGraph(
                            parameters, -1,
                            selectedDetailsItem.Text, selectedCalendarItem.Level, _opiekunProdId, _opiekunKontrId, ShouldIncludeServiceMargin);
                    break;
            }
            // The calendar level picks the graph's time scale, and the row text is passed along
            // with it.
            RefreshGraph(turnoversForGraph, (CalendarHierarchy)selectedCalendarItem.Level,
                selectedDetailsItem.Text);
        }
    }
}
