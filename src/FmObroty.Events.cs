/*
 * Handles the turnover window's user events: switching the details table between a per-contractor
 * and a per-prefix column layout, dragging details rows into a comparison table, choosing which
 * graph to draw, filtering by salesman, branch and depot, and exporting turnovers to a
 * semicolon-separated file. Most handlers first set shared form state, such as _turnoversGrouping,
 * _selectedFromDate and _selectedToDate, _branchId, _depotId or _opiekunKontrId, and then call
 * refresh methods, so that state has to be assigned before the refresh runs. Export goes from
 * choosing a file name, to writing a headline, to writing one line per repository record. The
 * headline and the records read the same column-visibility lists, so their fields line up. Several
 * handlers treat the details table's first item as a sum row whose children are the contractor or
 * prefix rows.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using SelroTro.Komponenty;
using SelroTro.Komponenty.Controls;
using SelroTro.Komponenty.TreeList;
using SelroTro.ModulBazowy;
using SelroTro.ObiektyDanych;
using SelroTro.Ogolne;
using SelroTro.Ogolne.Extensions;
using SelroTro.TabelaObrotow.Models;
using SelroTro.TabelaObrotow.Models.Contractor;
using SelroTro.TabelaObrotow.Models.Enums;
using SelroTro.TabelaObrotow.Models.TurnoverInfo;
using SelroTro.TabelaObrotow.Properties;
using SelroTro.TabelaObrotow.Repositories.Parameters;
using SelroTro.TabelaObrotow.Utils;
using ZedGraph;
using Kontrahenci = SelroTro.Kontrahenci;

namespace SelroTro.TabelaObrotow
{
    public partial class FmObroty : FmModulBazowy
    {
        private void ShowTurnoversDetailsByPrefixesCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Visibility is set only after both setup calls, so it applies to whatever columns and
            // main row they leave in the table.
            SetTurnoversDetailsTableColumns();
            SetTurnoversDetailsMainRow();

            // BeginUpdate pairs with the EndUpdate after the fetch, so the visibility changes and
            // the new values are drawn once rather than column by column.
            turnoversDetailsTable.BeginUpdate();

            if (!showTurnoversDetailsByPrefixesCheckBox.Checked)
            {
                prefixesSearchTextBox.Clear();

                foreach (ContainerListViewColumnHeader column in turnoversDetailsTable.Columns)
                {
                    // In the contractor layout, column 0 and the last _iloscKolGl - 1 columns are
                    // candidates and every other column is hidden. For example, with 20 columns
                    // and _iloscKolGl = 6, the condition is index >= 15, so indices 15 to 19 are
                    // candidates.
                    if (column.Index == 0 || column.Index >= turnoversDetailsTable.Columns.Count - _iloscKolGl + 1)
                    {
                        // The TurnoversColumns values are distances back from the end of the
                        // column list. Only one of the net and gross columns stays visible, chosen
                        // by the global CLOgolne.NettoBrutto flag.
                        if (column.Index == turnoversDetailsTable.Columns.Count - (int)TurnoversColumns.Gross)
                            column.Visible = !CLOgolne.NettoBrutto;
                        else if (column.Index == turnoversDetailsTable.Columns.Count - (int)TurnoversColumns.Net)
                            column.Visible = CLOgolne.NettoBrutto;
                        else
                            column.Visible = true;
                    }
                    else
                    {
                        column.Visible = false;
                    }
                }

                // The potential columns are turned on only when the selected calendar row is a
                // month.
                TogglePotentialColumnsInTurnoversDetailsTable((CalendarHierarchy?)turnoversCalendarTable.SelectedItems?[0].Level == CalendarHierarchy.Months);
            }
            else
            {
                // In the prefix layout, column 0 keeps its current visibility, and the horizontal
                // scroll bar picks a window of PrefixesQuantity prefix columns.
                foreach (ContainerListViewColumnHeader column in turnoversDetailsTable.Columns)
                {
                    if (column.Index != 0)
                    {
                        // The index is shifted by one because column 0 is the name column. For
                        // example, with Value = 3 and PrefixesQuantity = 10, columns 4 to 13 are
                        // shown. The single column at Count - _iloscKolGl is also kept visible.
                        if (column.Index - 1 >= turnoversDetailsPrefixesHorizontalScroll.Value &&
                            column.Index - 1 < turnoversDetailsPrefixesHorizontalScroll.Value + TurnoversConsts.PrefixesQuantity ||
                             column.Index == turnoversDetailsTable.Columns.Count - _iloscKolGl)
                        {
                            column.Visible = true;
                        }
                        else
                        {
                            column.Visible = false;
                        }
                    }
                }
            }

            // This reads Items[0] without a check, so the details table must already hold its sum
            // row when the checkbox changes.
            FetchTurnoversForTurnoverDetailsTable(turnoversDetailsTable.Items[0].Items);

            turnoversDetailsTable.EndUpdate();

            // The contractor-only actions are hidden in the prefix layout, and the prefix search,
            // filters and scroll bar are shown only there.
            showContractorTurnoversFormBtn.Visible = !showTurnoversDetailsByPrefixesCheckBox.Checked;
            showRelatedContractorDocumentsFormBtn.Visible = !showTurnoversDetailsByPrefixesCheckBox.Checked;
            contractorTurnoversDetailsContextMenu.Enabled = !showTurnoversDetailsByPrefixesCheckBox.Checked;
            prefixesSearchTextBox.Visible = showTurnoversDetailsByPrefixesCheckBox.Checked;
            turnoverDetailsFilters.Visible = showTurnoversDetailsByPrefixesCheckBox.Checked;
            hideEmptyTurnoversCheckBox.Visible = !showTurnoversDetailsByPrefixesCheckBox.Checked;
            turnoversDetailsPrefixesHorizontalScroll.Visible = showTurnoversDetailsByPrefixesCheckBox.Checked;

            // Index -1 clears the filter selection, and
            // TurnoverDetailsFilters_SelectedIndexChanged returns early for -1, so leaving the
            // prefix layout doesn't trigger a second fetch.
            turnoverDetailsFilters.SelectedIndex = showTurnoversDetailsByPrefixesCheckBox.Checked
                ? 0
                : -1;
        }

        private void TurnoverDetailsGroupingComboBox_DropDownClosed(object sender, EventArgs e)
        {
            // Returns keyboard focus to the details table so that keys pressed after choosing a
            // grouping go to the table, not the combo box.
            turnoversDetailsTable.Focus();
        }

        private void TurnoverDetailsGroupingComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The combo box items must follow the TurnoversGrouping order, because the selected
            // index is cast straight to the enum.
            TurnoversGrouping turnoversGrouping = (TurnoversGrouping)turnoverDetailsGroupingComboBox.SelectedIndex;

            switch (turnoversGrouping)
            {
                case TurnoversGrouping.Contractors:
                    turnoversDetailsTable.Columns[0].Text = Resources.TurnoversDetails_ByContractor_Title;
                    showTurnoversDetailsByPrefixesCheckBox.Visible = true;
                    showContractorTurnoversFormBtn.Visible = true;
                    showRelatedContractorDocumentsFormBtn.Visible = true;
                    break;
                case TurnoversGrouping.Prefixes:
                    turnoversDetailsTable.Columns[0].Text = Resources.TurnoversDetails_ByPrefix_Title;
                    // Unchecking the prefix checkbox raises its CheckedChanged handler when it was
                    // checked. That handler runs while _turnoversGrouping still holds the old
                    // value, because the field is assigned only after this switch.
                    showTurnoversDetailsByPrefixesCheckBox.Checked = false;
                    showTurnoversDetailsByPrefixesCheckBox.Visible = false;
                    showContractorTurnoversFormBtn.Visible = false;
                    showRelatedContractorDocumentsFormBtn.Visible = false;
                    break;
            }

            _turnoversGrouping = turnoversGrouping;
            // The width of the name column is reset to 175 on every grouping change.
            turnoversDetailsTable.Columns[0].Width = 175;

            // The main row is rebuilt only when the table already holds rows. Before the first
            // load there is nothing to regroup.
            if (turnoversDetailsTable.Items.Count != 0)
            {
                SetTurnoversDetailsMainRow();
            }
        }

        private void TurnoversDetailsTable_ItemDrag(object sender, ItemDragEventArgs e)
        {
            // The drag payload is the selected-items collection itself.
            // TurnoversComparisonTable_DragDrop casts the data back to that type.
            DoDragDrop(turnoversDetailsTable.SelectedItems, DragDropEffects.Move);
        }

        private void TurnoversComparisonTable_DragOver(object sender, DragEventArgs e)
        {
            // Any drag over the comparison table is accepted as a move. The type check is left to
            // the drop handler.
            e.Effect = DragDropEffects.Move;
        }

        private void TurnoversComparisonTable_DragDrop(object sender, DragEventArgs e)
        {
            // Only the first data format offered is read. A drop with no formats is ignored.
            string itemFormat = e.Data.GetFormats().FirstOrDefault();

            if (itemFormat == null) return;

            foreach (ContainerListViewItem selectedItem in (ContainerListViewSelectedItemCollection)e.Data.GetData(itemFormat))
            {
                string selectedItemTitle = selectedItem.Text;
                // The period is the text after the last ':' in the details title. For a title
                // "Turnovers: Q1" it is " Q1", and the new row reads "ABC( Q1)". A title with no
                // colon is used whole.
                string period = turnoverDetailsTitle.Text.Split(':').LastOrDefault();

                ContainerListViewItem item = turnoversComparisonTable.Items.Add(selectedItemTitle + "(" + period + ")");

                string selectedPrefix = string.Empty;

                // A prefix counts as selected only when the search box text exactly equals a
                // column header. Otherwise selectedPrefix stays empty and the values are copied
                // from the dragged row.
                foreach (ContainerListViewColumnHeader column in turnoversDetailsTable.Columns)
                {
                    if (column.Text == prefixesSearchTextBox.Text)
                    {
                        selectedPrefix = column.Text;
                        break;
                    }
                }

                // The contractor is matched by abbreviation against the row's text. When no
                // contractor matches, the id is 0 and the supervisor cell is left empty.
                ContractorInfo contractorInfo = _contractorsInfos.FirstOrDefault(x => x.Abbreviation == selectedItemTitle);
                int contractorId = contractorInfo?.Id ?? 0;

                // A contractor row combined with a matched prefix needs that contractor's turnover
                // for the single prefix. The row doesn't hold it, so it is queried for the current
                // period, branch, depot and supervisors.
                if (_turnoversGrouping == TurnoversGrouping.Contractors && !string.IsNullOrEmpty(selectedPrefix))
                {
                    item.Text = item.Text + "(" + selectedPrefix + ")";

                    TurnoversBasicParams turnoversBasicParams = new TurnoversBasicParams(_selectedFromDate, _selectedToDate, _branchId, _depotId);

                    // When the repository returns no record for that contractor and prefix, an
                    // empty TurnoversDetailsByContractorInfo is used, so the row is still filled
                    // in.
                    TurnoversDetailsByContractorInfo turnoverByPrefixForContractorInfo = _turnoversRepository
                        .GetContractorTurnovers(turnoversBasicParams, new[] { contractorId }, new[] { selectedPrefix }, _opiekunProdId, _opiekunKontrId, ShouldIncludeServiceMargin)
                        .FirstOrDefault(x => x.ContractorId == contractorId && x.Prefix == selectedPrefix) ?? new TurnoversDetailsByContractorInfo();

                    item.SubItems[(int)TurnoversComparisonColumns.Net].Text = turnoverByPrefixForContractorInfo.BasicInfo.WorthInfo.NetWorth.ToDefaultUiFormat();
                    item.SubItems[(int)TurnoversComparisonColumns.Gross].Text = turnoverByPrefixForContractorInfo.BasicInfo.WorthInfo.GrossWorth.ToDefaultUiFormat();
                    item.SubItems[(int)TurnoversComparisonColumns.Margin].Text = turnoverByPrefixForContractorInfo.BasicInfo.Margin.ToDefaultUiFormat();

                    // The margin percentage is worked out from net worth and margin, not read from
                    // the details table, because this figure comes from the query.
                    var marginPercentage = PercentageCalculator.GetMarginPercentage(turnoverByPrefixForContractorInfo.BasicInfo.WorthInfo.NetWorth,
                         turnoverByPrefixForContractorInfo.BasicInfo.Margin);

                    item.SubItems[(int)TurnoversComparisonColumns.MarginPercent].Text = marginPercentage.ToDefaultUiFormat();
                    item.SubItems[(int)TurnoversComparisonColumns.Quantity].Text = turnoverByPrefixForContractorInfo.Quantity.ToDefaultUiFormat();
                }
                else
                {
                    // Values are copied counting back from the last sub-item, with the same
                    // TurnoversColumns offsets as the column layout. The totals are found the same
                    // way however many prefix columns come before them.
                    item.SubItems[(int)TurnoversComparisonColumns.Net].Text = selectedItem.SubItems[selectedItem.SubItems.Count - (int)TurnoversColumns.Net].Text;
                    item.SubItems[(int)TurnoversComparisonColumns.Gross].Text = selectedItem.SubItems[selectedItem.SubItems.Count - (int)TurnoversColumns.Gross].Text;
                    item.SubItems[(int)TurnoversComparisonColumns.Margin].Text = selectedItem.SubItems[selectedItem.SubItems.Count - (int)TurnoversColumns.Margin].Text;
                    item.SubItems[(int)TurnoversComparisonColumns.MarginPercent].Text = selectedItem.SubItems[selectedItem.SubItems.Count - (int)TurnoversColumns.MarginPercent].Text;
                    item.SubItems[(int)TurnoversComparisonColumns.Quantity].Text = selectedItem.SubItems[selectedItem.SubItems.Count - (int)TurnoversColumns.Quantity].Text;
                }

                if (_turnoversGrouping == TurnoversGrouping.Contractors)
                {
                    item.SubItems[(int)TurnoversComparisonColumns.Supervisor].Text = contractorInfo?.Supervisor ?? string.Empty;
                }
            }

            // Comparison rows are added before the graph and the summary are refreshed, so both
            // include every dropped item.
            if (showTurnoversComparisonGraphRadioButton.Checked)
            {
                RefreshGraph(turnoversComparisonTable.Items);
            }

            RefreshTurnoversComparisonSummary();
        }

        private void TurnoversComparisonTable_SelectedItemsChanged(object sender, EventArgs e)
        {
            if (showTurnoversComparisonGraphRadioButton.Checked)
            {
                RefreshGraph(turnoversComparisonTable.Items);
            }
        }

        private void TurnoversComparisonTable_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Delete)
            {
                // The row after the deleted one is selected, or the row before it if the deleted
                // row was last. This keeps a selection in the table after Remove.
                ContainerListViewItem selectedItem = turnoversComparisonTable.SelectedItems[0];

                if (selectedItem == null) return;

                if (selectedItem.NextItem != null)
                {
                    selectedItem.NextItem.Selected = true;
                }
                else if (selectedItem.PreviousItem != null)
                {
                    selectedItem.PreviousItem.Selected = true;
                }

                turnoversComparisonTable.Items.Remove(selectedItem);

                if (showTurnoversComparisonGraphRadioButton.Checked)
                {
                    RefreshGraph(turnoversComparisonTable.Items);
                }
            }

            // The summary is recalculated after every key press, not only after Delete.
            RefreshTurnoversComparisonSummary();
        }

        private void ShowTurnoversCalendarGraphRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires for the radio button that is cleared as well as for the one
            // that is set. The Checked test makes only the newly chosen source redraw the graph.
            if (showTurnoversCalendarGraphRadioButton.Checked)
            {
                RefreshGraph(GetDataFromTurnoversCalendarTableForGraph());
            }
        }

        private void ShowTurnoversComparisonGraphRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (showTurnoversComparisonGraphRadioButton.Checked)
            {
                RefreshGraph(turnoversComparisonTable.Items);
            }
        }

        private void ShowTurnoverDetailsGraphRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // Unlike the other graph radio buttons, this one calls ShowTurnoverDetailsGraph both
            // when it is checked and when it is cleared.
            ShowTurnoverDetailsGraph();
        }

        /// <summary>
        /// Switching between net and gross redraws whichever graph source is currently chosen,
        /// because the plotted values depend on the mode.
        /// </summary>
        private void ShowNetGrossWorthGraphRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (showTurnoversCalendarGraphRadioButton.Checked)
            {
                RefreshGraph(GetDataFromTurnoversCalendarTableForGraph());
            }

            if (showTurnoverDetailsGraphRadioButton.Checked)
            {
                ShowTurnoverDetailsGraph();
            }

            if (showTurnoversComparisonGraphRadioButton.Checked)
            {
                RefreshGraph(turnoversComparisonTable.Items);
            }
        }

        private void FmObroty_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyData must be exactly Escape, so Escape pressed with a modifier key doesn't close
            // the form.
            if (e.KeyData == Keys.Escape)
            {
                Close();
                e.Handled = true;
            }

            // Ctrl+B flips the global net/gross flag and then applies it. Modifiers must equal
            // Control exactly, so Ctrl+Shift+B is ignored.
            if (e.KeyCode == Keys.B && e.Modifiers == Keys.Control)
            {
                CLOgolne.NettoBrutto = !CLOgolne.NettoBrutto;
                SwitchNetGrossMode();
                e.Handled = true;
            }
        }

        private void ShowRelatedDocumentsMenuItem_Click(object sender, EventArgs e)
        {
            ShowDocumentsForm(0);
        }

        private void ShowRelatedContractorDocumentsMenuItem_Click(object sender, EventArgs e)
        {
            OnShowRelatedContractorDocumentsForm();
        }

        private void TurnoversDetailsTable_DoubleClick(object sender, EventArgs e)
        {
            // Double-click opens details only in prefix grouping, using the selected row's text as
            // the prefix and the current date range.
            if (_turnoversGrouping == TurnoversGrouping.Prefixes)
            {
                if (turnoversDetailsTable.SelectedItems.Count == 0) return;

                FmSzczegolyObrotow turnoversDetailsForm =
                    new FmSzczegolyObrotow(turnoversDetailsTable.SelectedItems[0].Text, _selectedFromDate, _selectedToDate);

                turnoversDetailsForm.ShowDialog();
                // A form shown with ShowDialog isn't disposed when it closes, so it is disposed
                // here explicitly.
                turnoversDetailsForm.Dispose();
            }
        }

        private void ShowContractorTurnoversFormBtn_Click(object sender, EventArgs e)
        {
            OnShowContractorTurnoversForm();
        }

        private void ShowContractorTurnoversMenuItem_Click(object sender, EventArgs e)
        {
            OnShowContractorTurnoversForm();
        }

        private void HideEmptyTurnoversCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // When the box is cleared, the rows are rebuilt from scratch inside one update, so the
            // table is redrawn once. Prefix rows are rebuilt by
            // UpdatePrefixesInTurnoverDetailsTable.
            if (!hideEmptyTurnoversCheckBox.Checked)
            {
                turnoversDetailsTable.BeginUpdate();

                var sumRow = turnoversDetailsTable.Items[0];

                if (_turnoversGrouping == TurnoversGrouping.Contractors)
                {
                    UpdateContractorsInTurnoversDetailsTable();
                }
                else
                {
                    UpdatePrefixesInTurnoverDetailsTable(sumRow);
                }

                turnoversDetailsTable.EndUpdate();
            }

            // On the time-periods tab, only the period totals are recalculated, and the calendar
            // and details label updates below are skipped.
            if (turnoversCalendarTabControl.SelectedTab == turnoversTimePeriodsPage)
            {
                FetchTurnoversByTimePeriods();
                return;
            }

            UpdateTurnoverDetailsTable();
            UpdateServicesWorthLabelForCalendar();
            UpdateServicesWorthLabelForTurnoverDetails();
            UpdateRegenerationsWorthLabelForCalendar();
            UpdateRegenerationsWorthLabelForTurnoverDetails();
        }

        /// <summary>
        /// Replaces the sum row's children with one empty row per entry in _prefixes, in list
        /// order, with the small font. Values are filled in later by the fetch methods.
        /// </summary>
        private void UpdatePrefixesInTurnoverDetailsTable(ContainerListViewItem sumRow)
        {
            sumRow.Items.Clear();

            foreach (string prefix in _prefixes)
            {
                ContainerListViewItem item = new ContainerListViewItem(prefix) { Font = _smallFont };
                sumRow.Items.Add(item);
            }
        }

        private void ShowRelatedContractorDocumentsFormBtn_Click(object sender, EventArgs e)
        {
            OnShowRelatedContractorDocumentsForm();
        }

        private void ShowCurrentDayTurnoversBtn_Click(object sender, EventArgs e)
        {
            OnShowCurrentDayTurnovers();
        }

        private void SalesmenComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 means no salesman filter, so the id becomes null. Any other entry is looked
            // up by its display text in _contractorsSupervision.
            _opiekunKontrId = salesmenComboBox.SelectedIndex != 0
                ? _contractorsSupervision[salesmenComboBox.SelectedItem.ToString()]
                : new int?();

            // The calendar is recalculated from _dateMin up to now with the new filter, and then
            // the selection handler and the main row refresh so the details match.
            if (turnoversCalendarTable.Items.Count != 0)
            {
                ContainerListViewItem rootItem = turnoversCalendarTable.Items[0];

                SetTurnoversForCalendar(rootItem, _dateMin, DateTime.Now);
                OnTurnoversCalendarTableSelectedItemChanged();
                SetTurnoversDetailsMainRow();
            }

            // Focus goes back to whichever table is on the visible tab.
            ActiveControl = turnoversCalendarTabControl.SelectedTab == calendarPage
                    ? turnoversCalendarTable
                    : turnoversByTimePeriodsTable;
        }

        private void ExportTurnoversBtn_Click(object sender, EventArgs e)
        {
            // A cancelled file choice returns before the progress form is shown.
            string fileName = GetTurnoversExportFileName();

            if (string.IsNullOrEmpty(fileName))
            {
                return;
            }

            // The progress form is closed once the file has been written, or writing has failed.
            FmProgressMaly progressForm = new FmProgressMaly();
            progressForm.Pokaz();

            // The column configuration form is never shown here. It is created only to read its
            // column-visibility lists, and the same instance feeds both the headline and the rows
            // so their fields match.
            FmKonfigKolumn columnConfigurationForm = new FmKonfigKolumn();
            string turnoverExportHeadline = GetTurnoversExportHeadline(columnConfigurationForm);

            try
            {
                // The file is overwritten, not appended to, and written in Encoding.Default, the
                // system's default code page.
                using (StreamWriter streamWriter = new StreamWriter(fileName, false, Encoding.Default))
                {
                    streamWriter.WriteLine(turnoverExportHeadline);
                    WriteTurnoversExportInfos(streamWriter, columnConfigurationForm);
                }
            }
            finally
            {
                progressForm.Zamknij();
            }
        }

        private void WriteTurnoversExportInfos(TextWriter streamWriter, FmKonfigKolumn columnConfigurationForm)
        {
            // Any grouping other than contractors or prefixes leaves the file with only its
            // headline.
            switch (_turnoversGrouping)
            {
                case TurnoversGrouping.Contractors:
                    OnWriteContractorTurnoversExportInfos(streamWriter, columnConfigurationForm);
                    break;
                case TurnoversGrouping.Prefixes:
                    OnWriteStockTurnoversExportInfos(streamWriter, columnConfigurationForm);
                    break;
            }
        }

        /// <summary>
        /// Writes one semicolon-separated line per contractor record for the selected period,
        /// branch, depot and supervisors. The field order must match
        /// OnGetContractorTurnoversExportHeadline.
        /// </summary>
        private void OnWriteContractorTurnoversExportInfos(TextWriter streamWriter, FmKonfigKolumn columnConfigurationForm)
        {
            TurnoversBasicParams turnoversBasicParams = new TurnoversBasicParams(_selectedFromDate, _selectedToDate, _branchId, _depotId);

            IList<ContractorTurnoversExportInfo> turnoversForExport =
                _turnoversExportRepository.GetContractorTurnoversForExport(turnoversBasicParams, _opiekunProdId, _opiekunKontrId);

            foreach (ContractorTurnoversExportInfo turnoverInfo in turnoversForExport)
            {
                string info = string.Empty;

                // Entries 0 to 7 are read without a count check, so KolumnyKontrahent must hold at
                // least eight entries. Entries 8 to 11 are used only when the list is long enough.
                info += columnConfigurationForm.KolumnyKontrahent[0].Widocznosc ? turnoverInfo.ContractorProfile.Abbreviation + ";" : string.Empty;
                info += columnConfigurationForm.KolumnyKontrahent[1].Widocznosc ? turnoverInfo.ContractorProfile.CompanyName + ";" : string.Empty;
                info += columnConfigurationForm.KolumnyKontrahent[2].Widocznosc ? turnoverInfo.ContractorProfile.Address.City + ";" : string.Empty;
                info += columnConfigurationForm.KolumnyKontrahent[3].Widocznosc ? turnoverInfo.ContractorProfile.DeliveryInfo.RouteCode + ";" : string.Empty;
                info += columnConfigurationForm.KolumnyKontrahent[4].Widocznosc ? turnoverInfo.ContractorProfile.Address.CountryType + ";" : string.Empty;

                if (columnConfigurationForm.KolumnyKontrahent.Count > 10)
                {
                    info += columnConfigurationForm.KolumnyKontrahent[10].Widocznosc ? turnoverInfo.ContractorProfile.VatNumber + ";" : string.Empty;
                }

                // Numbers are formatted by string interpolation, so the decimal separator follows
                // the current culture.
                info += columnConfigurationForm.KolumnyKontrahent[5].Widocznosc ? $"{turnoverInfo.BasicInfo.WorthInfo.NetWorth};" : string.Empty;
                info += columnConfigurationForm.KolumnyKontrahent[6].Widocznosc ? $"{turnoverInfo.BasicInfo.WorthInfo.GrossWorth};" : string.Empty;
                info += columnConfigurationForm.KolumnyKontrahent[7].Widocznosc ? $"{turnoverInfo.BasicInfo.Margin};" : string.Empty;

                if (columnConfigurationForm.KolumnyKontrahent.Count > 11)
                {
                    // The margin percentage is rounded to two places, away from zero at the
                    // midpoint. For example, 12.345 is written as 12.35.
                    var marginPercentage = Math.Round(PercentageCalculator.GetMarginPercentage(turnoverInfo.BasicInfo.WorthInfo.NetWorth,
                        turnoverInfo.BasicInfo.Margin), 2, MidpointRounding.AwayFromZero);

                    info += columnConfigurationForm.KolumnyKontrahent[11].Widocznosc ? $"{marginPercentage};" : string.Empty;
                }

                if (columnConfigurationForm.KolumnyKontrahent.Count > 9)
                {
                    info += columnConfigurationForm.KolumnyKontrahent[9].Widocznosc ? $"{turnoverInfo.Quantity};" : string.Empty;
                }

                if (columnConfigurationForm.KolumnyKontrahent.Count > 8)
                {
                    // The supervisor name comes last and has no trailing semicolon. A null name is
                    // written as an empty field.
                    info += columnConfigurationForm.KolumnyKontrahent[8].Widocznosc ? (turnoverInfo.ContractorProfile.FullName ?? "") : string.Empty;
                }

                streamWriter.WriteLine(info);
            }
        }

        /// <summary>
        /// Writes one line per prefix record in the same field order as
        /// OnGetStockTurnoversExportHeadline. Entries 0 to 3 of KolumnyPrefiks are read unchecked,
        /// and entries 4 and 5 only when present.
        /// </summary>
        private void OnWriteStockTurnoversExportInfos(TextWriter streamWriter, FmKonfigKolumn columnConfigurationForm)
        {
            TurnoversBasicParams turnoversBasicParams = new TurnoversBasicParams(_selectedFromDate, _selectedToDate, _branchId, _depotId);

            IList<StockTurnoversExportInfo> turnoversForExport =
                _turnoversExportRepository.GetStockTurnoversForExport(turnoversBasicParams, _opiekunProdId, _opiekunKontrId);

            foreach (StockTurnoversExportInfo turnoverInfo in turnoversForExport)
            {
                string info = string.Empty;

                info += columnConfigurationForm.KolumnyPrefiks[0].Widocznosc ? turnoverInfo.Prefix + ";" : string.Empty;
                info += columnConfigurationForm.KolumnyPrefiks[1].Widocznosc ? $"{turnoverInfo.BasicInfo.WorthInfo.NetWorth};" : string.Empty;
                info += columnConfigurationForm.KolumnyPrefiks[2].Widocznosc ? $"{turnoverInfo.BasicInfo.WorthInfo.GrossWorth};" : string.Empty;
                info += columnConfigurationForm.KolumnyPrefiks[3].Widocznosc ? $"{turnoverInfo.BasicInfo.Margin};" : string.Empty;

                if (columnConfigurationForm.KolumnyPrefiks.Count > 5)
                {
                    var marginPercentage = Math.Round(PercentageCalculator.GetMarginPercentage(turnoverInfo.BasicInfo.WorthInfo.NetWorth,
                        turnoverInfo.BasicInfo.Margin), 2, MidpointRounding.AwayFromZero);

                    info += columnConfigurationForm.KolumnyPrefiks[5].Widocznosc ? $"{marginPercentage};" : string.Empty;
                }

                if (columnConfigurationForm.KolumnyPrefiks.Count > 4)
                {
                    // The quantity is the last field and has no trailing semicolon.
                    info += columnConfigurationForm.KolumnyPrefiks[4].Widocznosc ? turnoverInfo.Quantity.ToString() : string.Empty;
                }

                streamWriter.WriteLine(info);
            }
        }

        /// <summary>
        /// Returns the chosen path, or null when the user cancels. Both callers' checks rely on
        /// that null.
        /// </summary>
        private static string GetTurnoversExportFileName()
        {
            // In a terminal server session, only a bare file name is asked for, and the file
            // always goes to CLOgolne.SciezkaRaportow with a .csv extension.
            if (SystemInformation.TerminalServerSession)
            {
                FmNazwaPliku fnp = new FmNazwaPliku("csv", string.Empty);

                if (fnp.ShowDialog() != DialogResult.OK)
                {
                    return null;
                }

                return CLOgolne.SciezkaRaportow + "\\" + fnp.NazwaPliku + ".csv";
            }

            SaveFileDialog saveFileDialog = new SaveFileDialog { Filter = "*.csv|*.csv" };

            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                return saveFileDialog.FileName;
            }

            return null;
        }

        /// <summary>
        /// Builds the header line for the current grouping. Any other grouping gives an empty
        /// header line.
        /// </summary>
        private string GetTurnoversExportHeadline(FmKonfigKolumn columnConfigurationForm)
        {
            switch (_turnoversGrouping)
            {
                case TurnoversGrouping.Contractors:
                    return OnGetContractorTurnoversExportHeadline(columnConfigurationForm);
                case TurnoversGrouping.Prefixes:
                    return OnGetStockTurnoversExportHeadline(columnConfigurationForm);
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Column headers follow the same visibility tests and the same order as
        /// OnWriteStockTurnoversExportInfos, so each header sits above its value.
        /// </summary>
        private static string OnGetStockTurnoversExportHeadline(FmKonfigKolumn columnConfigurationForm)
        {
            string headline = string.Empty;

            headline += columnConfigurationForm.KolumnyPrefiks[0].Widocznosc ? "Prefiks;" : string.Empty;
            headline += columnConfigurationForm.KolumnyPrefiks[1].Widocznosc ? "Wartość zbytu netto;" : string.Empty;
            headline += columnConfigurationForm.KolumnyPrefiks[2].Widocznosc ? "Wartość zbytu brutto;" : string.Empty;
            headline += columnConfigurationForm.KolumnyPrefiks[3].Widocznosc ? "Marża PLN;" : string.Empty;

            if (columnConfigurationForm.KolumnyPrefiks.Count > 5)
            {
                headline += columnConfigurationForm.KolumnyPrefiks[5].Widocznosc ? "Marża %;" : string.Empty;
            }

            if (columnConfigurationForm.KolumnyPrefiks.Count > 4)
            {
                headline += columnConfigurationForm.KolumnyPrefiks[4].Widocznosc ? "Ilość" : string.Empty;
            }

            return headline;
        }

        /// <summary>
        /// Headers are emitted in record order: 0 to 4, then 10, then 5 to 7, 11, 9 and 8. For
        /// example, with only entries 0, 5 and 7 visible and the optional entries hidden, the
        /// header is "Skrót;Wartość zbytu netto;Marża PLN;".
        /// </summary>
        private static string OnGetContractorTurnoversExportHeadline(FmKonfigKolumn columnConfigurationForm)
        {
            string headline = string.Empty;

            headline += columnConfigurationForm.KolumnyKontrahent[0].Widocznosc ? "Skrót;" : string.Empty;
            headline += columnConfigurationForm.KolumnyKontrahent[1].Widocznosc ? "Nazwa;" : string.Empty;
            headline += columnConfigurationForm.KolumnyKontrahent[2].Widocznosc ? "Miejscowość;" : string.Empty;
            headline += columnConfigurationForm.KolumnyKontrahent[3].Widocznosc ? "Nr trasy;" : string.Empty;
            headline += columnConfigurationForm.KolumnyKontrahent[4].Widocznosc ? "Rodzaj;" : string.Empty;

            if (columnConfigurationForm.KolumnyKontrahent.Count > 10)
            {
                headline += columnConfigurationForm.KolumnyKontrahent[10].Widocznosc ? "NIP;" : string.Empty;
            }

            headline += columnConfigurationForm.KolumnyKontrahent[5].Widocznosc ? "Wartość zbytu netto;" : string.Empty;
            headline += columnConfigurationForm.KolumnyKontrahent[6].Widocznosc ? "Wartość zbytu brutto;" : string.Empty;
            headline += columnConfigurationForm.KolumnyKontrahent[7].Widocznosc ? "Marża PLN;" : string.Empty;

            if (columnConfigurationForm.KolumnyKontrahent.Count > 11)
            {
                headline += columnConfigurationForm.KolumnyKontrahent[11].Widocznosc ? "Marża %;" : string.Empty;
            }

            if (columnConfigurationForm.KolumnyKontrahent.Count > 9)
            {
                headline += columnConfigurationForm.KolumnyKontrahent[9].Widocznosc ? "Ilość;" : string.Empty;
            }

            if (columnConfigurationForm.KolumnyKontrahent.Count > 8)
            {
                headline += columnConfigurationForm.KolumnyKontrahent[8].Widocznosc ? "Opiekun" : string.Empty;
            }

            return headline;
        }


        private void BtPrzeliczZakresDat_Click(object sender, EventArgs e)
        {
            FetchTurnoversByTimePeriods();
        }

        private void TurnoversByTimePeriodsTable_SelectedItemsChanged(object sender, EventArgs e)
        {
            // An empty selection is ignored, which covers the moment when the selection is
            // cleared.
            if (turnoversByTimePeriodsTable.SelectedItems.Count == 0) return;

            // Each time-period row must carry a TimePeriod in its Tag. Its range becomes the
            // selected range that the following fetches and labels read.
            TimePeriod selectedPeriod = (TimePeriod)turnoversByTimePeriodsTable.SelectedItems[0].Tag;
            _selectedFromDate = selectedPeriod.FromDate;
            _selectedToDate = selectedPeriod.ToDate;

            UpdateContractorsInTurnoversDetailsTable();

            // Details are fetched only when the sum row exists, because the fetch reads the
            // children of Items[0].
            if (turnoversDetailsTable.Items.Count != 0)
            {
                FetchTurnoversForTurnoverDetailsTable(turnoversDetailsTable.Items[0].Items);
            }

            UpdateRegenerationsWorthLabelForCalendar();
            UpdateServicesWorthLabelForCalendar();
            UpdateRegenerationsWorthLabelForTurnoverDetails();
            UpdateServicesWorthLabelForTurnoverDetails();
        }

        private void TurnoversColumnsConfigurationMenuItem_Click(object sender, EventArgs e)
        {
            FmKonfigKolumn columnConfigurationForm = new FmKonfigKolumn();
            columnConfigurationForm.ShowDialog();
            columnConfigurationForm.Dispose();
        }

        private void TurnoversRefreshBtn_Click(object sender, EventArgs e)
        {
            RefreshData();
        }

        private void TurnoverDetailsFilters_SelectedIndexChanged(object sender, EventArgs e)
        {
            // -1 is set when the prefix layout is left, and it must not trigger a fetch.
            if (turnoverDetailsFilters.SelectedIndex == -1) return;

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

        private void IncludeMarginCheckbox_CheckedChanged(object sender, EventArgs e)
        {
            RefreshData();
        }

        private void BranchesDropDownButton_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // The clicked item's Tag must hold a boxed int branch id.
            _branchId = (int)e.ClickedItem.Tag;

            branchesDropDownButton.Text = e.ClickedItem.Text;

            // Depots are fetched for the new branch before RefreshData runs.
            FetchDepots();
            RefreshData();
        }

        private void DepotsDropDownButton_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // The depot id comes from the clicked item's Tag and must be a boxed int. The data is
            // refreshed after the id is assigned.
            _depotId = (int)e.ClickedItem.Tag;

            depotsDropDownButton.Text = e.ClickedItem.Text;

            RefreshData();
        }

        private void TurnoversCalendarTable_SelectedItemsChanged(object sender, EventArgs e)
        {
            OnTurnoversCalendarTableSelectedItemChanged();
        }

        protected override void Dispose(bool disposing)
        {
            // This is the standard designer disposal: the components container is disposed on
            // explicit disposal, and the base class is then always called.
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
