// Stand-in for the maker's tree list control (SelroTro.Komponenty.TreeList), built on ListView: a
// control holding a ListView in details view that shows the tree flattened, the rows of expanded
// parents under them, the first column indented and marked [+] or [-] before rows with children.
// Hidden columns, hidden rows and rows the FilterTextBox text is not in are left out. The rows are
// shown anew after each change that alters them, once per BeginUpdate/EndUpdate. The mouse (the
// mark, a double-click) and the keys (Right, Left, + and -) expand and collapse; Up, Down, PageUp
// and PageDown (by RozmiarStrony rows), Home and End select; a header click sorts the top-level
// rows. The ListView's events reach the forms' handlers as this control's.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace SelroTro.Komponenty.TreeList
{
    public class ContainerListView : Control
    {
        private readonly ListView _view;
        private readonly List<ContainerListViewItem> _rows = new List<ContainerListViewItem>();
        private readonly Dictionary<ContainerListViewItem, ListViewItem> _shown = new Dictionary<ContainerListViewItem, ListViewItem>();
        private readonly List<int> _shownColumns = new List<int>();
        private List<ContainerListViewItem> _selection = new List<ContainerListViewItem>();
        private List<ContainerListViewItem> _pressedSelection;
        private FilterTextBox _filterTextBox;
        private string _filter = string.Empty;
        private int _updates;
        private bool _rowsDirty;
        private bool _columnsDirty;
        private bool _syncing;

        public ContainerListView()
        {
            Columns = new ContainerListViewColumnHeaderCollection(this);
            Items = new ContainerListViewItemCollection(this, null);
            _view = new RowsView(this)
            {
                Dock = DockStyle.Fill,
                View = View.Details,
                FullRowSelect = true,
                HideSelection = false
            };
            _view.SelectedIndexChanged += (s, e) => OnViewSelectionChanged();
            _view.ItemChecked += OnViewItemChecked;
            _view.ColumnClick += (s, e) => Sort(Columns[_shownColumns[e.Column]]);
            _view.ColumnWidthChanged += OnViewColumnWidthChanged;
            _view.Resize += (s, e) => FitFillColumn();
            _view.MouseDown += OnViewMouseDown;
            _view.MouseUp += (s, e) => OnViewMouseUp();
            _view.ItemDrag += OnViewItemDrag;
            _view.Click += (s, e) =>
            {
                OnViewMouseUp();
                OnClick(e);
            };
            _view.DoubleClick += OnViewDoubleClick;
            _view.KeyPress += (s, e) => OnKeyPress(e);
            _view.KeyDown += (s, e) => OnKeyDown(e);
            _view.PreviewKeyDown += (s, e) => OnPreviewKeyDown(e);
            _view.DragOver += (s, e) => OnDragOver(e);
            _view.DragDrop += (s, e) => OnDragDrop(e);
            Controls.Add(_view);
        }

        public event ContainerListViewEventHandler ItemExpanded;
        public event ContainerListViewEventHandler ItemCollapsed;
        public event EventHandler SelectedItemsChanged;
        public event ItemDragEventHandler ItemDrag;

        public ContainerListViewColumnHeaderCollection Columns { get; }

        /// <summary>
        /// The top-level rows (Level 1).
        /// </summary>
        public ContainerListViewItemCollection Items { get; }

        /// <summary>
        /// A snapshot of the selected rows; its [0] is null when nothing is selected. It is also
        /// the drag data the forms hand to DoDragDrop.
        /// </summary>
        public ContainerListViewSelectedItemCollection SelectedItems => new ContainerListViewSelectedItemCollection(_selection.ToList());

        /// <summary>
        /// The shown row at the top of the view, or null when no row is shown.
        /// </summary>
        public ContainerListViewItem FirstVisibleItem => _rows.Count == 0 ? null : (ContainerListViewItem)(_view.TopItem ?? _view.Items[0]).Tag;

        /// <summary>
        /// Lets the user select several rows with Ctrl and Shift.
        /// </summary>
        public bool AllowMultiSelect
        {
            get { return _view.MultiSelect; }
            set
            {
                _syncing = true;
                _view.MultiSelect = value;
                _syncing = false;
            }
        }

        /// <summary>
        /// Shows each row's CheckBoxState as a box the user ticks.
        /// </summary>
        public bool CheckedListView
        {
            get { return _view.CheckBoxes; }
            set
            {
                _view.CheckBoxes = value;
                OnItemsChanged(null);
            }
        }

        /// <summary>
        /// The number of rows PageUp and PageDown move the selection by.
        /// </summary>
        public int RozmiarStrony { get; set; } = 50;

        public FilterTextBox FilterTextBox
        {
            get { return _filterTextBox; }
            set
            {
                if (_filterTextBox != null)
                {
                    _filterTextBox.TextChanged -= OnFilterTextChanged;
                }

                _filterTextBox = value;
                if (_filterTextBox != null)
                {
                    _filterTextBox.TextChanged += OnFilterTextChanged;
                }
            }
        }

        public ColumnHeaderStyle HeaderStyle
        {
            get { return _view.HeaderStyle; }
            set { _view.HeaderStyle = value; }
        }

        public override bool AllowDrop
        {
            get { return base.AllowDrop; }
            set
            {
                base.AllowDrop = value;
                _view.AllowDrop = value;
            }
        }

        public Color BackColorAlternating { get; set; }
        public int DefaultItemHeight { get; set; }
        public bool FullItemSelect { get; set; }
        public GridLines GridLines { get; set; }
        public Color GridLineColor { get; set; }
        public bool InactiveColors { get; set; }
        public bool ShowPlusMinus { get; set; }
        public bool ShowRootTreeLines { get; set; }
        public bool ShowTreeLines { get; set; }
        public bool ToolTipNaCalejKolumnie { get; set; }
        public int VScrollBarValue { get; set; }

        public void BeginUpdate()
        {
            _updates++;
        }

        /// <summary>
        /// Shows the changes made since the first BeginUpdate; one too many does nothing.
        /// </summary>
        public void EndUpdate()
        {
            if (_updates > 0 && --_updates > 0)
            {
                return;
            }

            if (_columnsDirty)
            {
                OnColumnsChanged();
            }
            else if (_rowsDirty)
            {
                ShowRows();
            }
        }

        /// <summary>
        /// With deselectOthers the row becomes the only selected one; with ensureVisible the view
        /// scrolls to it. A null row does nothing.
        /// </summary>
        public void SetItemSelected(ContainerListViewItem item, bool selected, bool deselectOthers, bool ensureVisible)
        {
            if (item == null || item.ListView != this)
            {
                return;
            }

            var selection = deselectOthers ? new List<ContainerListViewItem>() : _selection.ToList();
            selection.Remove(item);
            if (selected)
            {
                selection.Insert(0, item);
            }

            if (ensureVisible && _shown.TryGetValue(item, out ListViewItem row))
            {
                row.EnsureVisible();
            }

            ChangeSelection(selection);
        }

        /// <summary>
        /// Scrolls the selected row to the top of the view.
        /// </summary>
        public void MoveSelectionTop()
        {
            if (_selection.Count != 0 && _shown.TryGetValue(_selection[0], out ListViewItem row))
            {
                ScrollTo(row.Index);
            }
        }

        /// <summary>
        /// Scrolls the selected row to the bottom of the view, or as far as the rows above allow.
        /// </summary>
        public void MoveSelectionBottom()
        {
            if (_selection.Count != 0 && _shown.TryGetValue(_selection[0], out ListViewItem row))
            {
                _view.TopItem = _view.Items[0];
                row.EnsureVisible();
            }
        }

        /// <summary>
        /// Shows every row again; with clearText the FilterTextBox is emptied too.
        /// </summary>
        public void ResetFilter(bool clearText)
        {
            _filter = string.Empty;
            if (clearText && _filterTextBox != null)
            {
                _filterTextBox.Text = string.Empty;
            }

            OnItemsChanged(null);
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            _view.Focus();
        }

        protected override void OnContextMenuStripChanged(EventArgs e)
        {
            base.OnContextMenuStripChanged(e);
            _view.ContextMenuStrip = ContextMenuStrip;
        }

        internal bool IsSelected(ContainerListViewItem item)
        {
            return _selection.Contains(item);
        }

        /// <summary>
        /// A row left the list: it and its children drop out of the selection, with no event.
        /// </summary>
        internal void Forget(ContainerListViewItem item)
        {
            _selection.RemoveAll(selected => IsWithin(selected, item));
        }

        /// <summary>
        /// The rows under parent (the top-level rows for null) were added, removed, hidden or
        /// shown; nothing is redrawn unless parent is on screen.
        /// </summary>
        internal void OnItemsChanged(ContainerListViewItem parent)
        {
            if (_updates > 0)
            {
                _rowsDirty = true;
            }
            else if (parent == null || _shown.ContainsKey(parent))
            {
                ShowRows();
            }
        }

        internal void OnItemChanged(ContainerListViewItem item)
        {
            if (_updates > 0)
            {
                _rowsDirty = true;
            }
            else if (_shown.TryGetValue(item, out ListViewItem row))
            {
                _syncing = true;
                FillRow(row, item);
                _syncing = false;
            }
        }

        internal void OnExpandedChanged(ContainerListViewItem item)
        {
            OnItemsChanged(item);
            (item.Expanded ? ItemExpanded : ItemCollapsed)?.Invoke(this, new ContainerListViewEventArgs(item));
        }

        internal void OnColumnsChanged()
        {
            if (_updates > 0)
            {
                _columnsDirty = true;
                return;
            }

            _columnsDirty = false;
            _syncing = true;
            _view.BeginUpdate();
            _view.Items.Clear();
            _shown.Clear();
            _view.Columns.Clear();
            _shownColumns.Clear();
            foreach (ContainerListViewColumnHeader column in Columns)
            {
                if (!column.Visible)
                {
                    continue;
                }

                _shownColumns.Add(column.Index);
                _view.Columns.Add(column.Text, column.Width, ToHorizontalAlignment(column.ContentAlign));
            }

            FitFillColumn();
            _view.EndUpdate();
            _syncing = false;
            ShowRows();
        }

        /// <summary>
        /// Handles the keys that move the selection or expand and collapse; true when handled.
        /// </summary>
        internal bool HandleKey(Keys key)
        {
            ContainerListViewItem current = _selection.Count == 0 ? null : _selection[0];
            int index = current == null ? -1 : _rows.IndexOf(current);
            switch (key)
            {
                case Keys.Up:
                    return SelectRow(index - 1);
                case Keys.Down:
                    return SelectRow(index + 1);
                case Keys.PageUp:
                    return SelectRow(index - RozmiarStrony);
                case Keys.PageDown:
                    return SelectRow(index + RozmiarStrony);
                case Keys.Home:
                    return SelectRow(0);
                case Keys.End:
                    return SelectRow(_rows.Count - 1);
                case Keys.Right:
                case Keys.Add:
                case Keys.Oemplus:
                    if (current != null && current.Items.Count != 0)
                    {
                        current.Expanded = true;
                    }

                    return true;
                case Keys.Left:
                case Keys.Subtract:
                case Keys.OemMinus:
                    if (current != null)
                    {
                        current.Expanded = false;
                    }

                    return true;
            }

            return false;
        }

        private bool SelectRow(int index)
        {
            if (_rows.Count != 0)
            {
                SetItemSelected(_rows[Math.Max(0, Math.Min(index, _rows.Count - 1))], true, true, true);
            }

            return true;
        }

        /// <summary>
        /// Fills the ListView anew with the shown rows, keeping the row at the top of the view.
        /// </summary>
        private void ShowRows()
        {
            _rowsDirty = false;
            object top = _view.Items.Count == 0 ? null : _view.TopItem?.Tag;
            _syncing = true;
            _view.BeginUpdate();
            _view.Items.Clear();
            _shown.Clear();
            _rows.Clear();
            AddRows(Items);
            var rows = new ListViewItem[_rows.Count];
            for (int i = 0; i < rows.Length; i++)
            {
                rows[i] = new ListViewItem { Tag = _rows[i], UseItemStyleForSubItems = false };
                for (int column = 1; column < _shownColumns.Count; column++)
                {
                    rows[i].SubItems.Add(string.Empty);
                }

                FillRow(rows[i], _rows[i]);
                _shown.Add(_rows[i], rows[i]);
            }

            _view.Items.AddRange(rows);
            foreach (ContainerListViewItem item in _selection)
            {
                if (_shown.TryGetValue(item, out ListViewItem row))
                {
                    row.Selected = true;
                }
            }

            _view.EndUpdate();
            if (top != null && _shown.TryGetValue((ContainerListViewItem)top, out ListViewItem topRow))
            {
                ScrollTo(topRow.Index);
            }

            _syncing = false;
        }

        /// <summary>
        /// Puts the row at the top of the view, or as near as the rows below allow (Mono's ListView
        /// would scroll further and leave the rows above out of reach).
        /// </summary>
        private void ScrollTo(int index)
        {
            int rowHeight = _view.Items[0].Bounds.Height;
            int last = Math.Max(0, _view.Items.Count - Math.Max(1, _view.ClientSize.Height / rowHeight - 1));
            _view.TopItem = _view.Items[Math.Min(index, last)];
        }

        private void AddRows(ContainerListViewItemCollection items)
        {
            foreach (ContainerListViewItem item in items)
            {
                if (!item.Visible || !MatchesFilter(item))
                {
                    continue;
                }

                _rows.Add(item);
                if (item.Expanded)
                {
                    AddRows(item.Items);
                }
            }
        }

        private void FillRow(ListViewItem row, ContainerListViewItem item)
        {
            for (int i = 0; i < _shownColumns.Count; i++)
            {
                ContainerListViewColumnHeader column = Columns[_shownColumns[i]];
                ListViewItem.ListViewSubItem cell = row.SubItems[i];
                string text = item.SubItems[_shownColumns[i]].Text;
                cell.Text = i == 0 ? Mark(item) + text : text;
                cell.Font = item.Font ?? column.Font ?? Font;
                cell.ForeColor = item.ForeColor.IsEmpty ? ForeColor : item.ForeColor;
            }

            row.Checked = item.CheckBoxState == CheckState.Checked;
        }

        /// <summary>
        /// The indentation by level and the [+] or [-] mark of a row with children.
        /// </summary>
        private static string Mark(ContainerListViewItem item)
        {
            string indentation = new string(' ', 4 * (item.Level - 1));
            if (item.Items.Count == 0)
            {
                return item.Level == 1 ? string.Empty : indentation + "    ";
            }

            return indentation + (item.Expanded ? "[-] " : "[+] ");
        }

        private bool MatchesFilter(ContainerListViewItem item)
        {
            if (_filter.Length == 0)
            {
                return true;
            }

            for (int i = 0; i < item.SubItems.Count; i++)
            {
                if (CultureInfo.CurrentCulture.CompareInfo.IndexOf(item.SubItems[i].Text, _filter, CompareOptions.IgnoreCase) >= 0)
                {
                    return true;
                }
            }

            return false;
        }

        private void ChangeSelection(List<ContainerListViewItem> selection)
        {
            if (selection.SequenceEqual(_selection))
            {
                return;
            }

            List<ContainerListViewItem> old = _selection;
            _selection = selection;
            _syncing = true;
            foreach (ContainerListViewItem item in old.Concat(selection))
            {
                if (_shown.TryGetValue(item, out ListViewItem row))
                {
                    row.Selected = selection.Contains(item);
                }
            }

            _syncing = false;
            SelectedItemsChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// The user changed the ListView's selection. A click beside the rows empties it; the rows
        /// selected before are then marked again.
        /// </summary>
        private void OnViewSelectionChanged()
        {
            if (_syncing)
            {
                return;
            }

            if (_view.SelectedItems.Count == 0)
            {
                BeginInvoke((Action)RestoreViewSelection);
                return;
            }

            List<ContainerListViewItem> selection = _view.SelectedItems.Cast<ListViewItem>().Select(row => (ContainerListViewItem)row.Tag).ToList();
            if (MouseButtons == MouseButtons.Left && ModifierKeys == Keys.None && _selection.Count > 1 && selection.All(_selection.Contains))
            {
                // A press on one of several selected rows keeps them all for a drag; the release
                // selects the one row.
                _pressedSelection = selection;
                return;
            }

            ChangeSelection(selection);
        }

        private void OnViewMouseUp()
        {
            List<ContainerListViewItem> selection = _pressedSelection;
            _pressedSelection = null;
            if (selection != null)
            {
                ChangeSelection(selection);
            }
        }

        private void OnViewItemDrag(object sender, ItemDragEventArgs e)
        {
            ItemDrag?.Invoke(this, new ItemDragEventArgs(e.Button, (e.Item as ListViewItem)?.Tag));
            _pressedSelection = null;
            _syncing = true;
            foreach (KeyValuePair<ContainerListViewItem, ListViewItem> row in _shown)
            {
                row.Value.Selected = _selection.Contains(row.Key);
            }

            _syncing = false;
        }

        private void RestoreViewSelection()
        {
            if (_view.SelectedItems.Count != 0)
            {
                return;
            }

            _syncing = true;
            foreach (ContainerListViewItem item in _selection)
            {
                if (_shown.TryGetValue(item, out ListViewItem row))
                {
                    row.Selected = true;
                }
            }

            _syncing = false;
        }

        private void OnViewItemChecked(object sender, ItemCheckedEventArgs e)
        {
            if (_syncing)
            {
                return;
            }

            _syncing = true;
            ((ContainerListViewItem)e.Item.Tag).CheckBoxState = e.Item.Checked ? CheckState.Checked : CheckState.Unchecked;
            _syncing = false;
        }

        /// <summary>
        /// A click on a row's mark expands or collapses it, once the ListView is done with the click.
        /// </summary>
        private void OnViewMouseDown(object sender, MouseEventArgs e)
        {
            ListViewItem row = _view.GetItemAt(e.X, e.Y);
            if (row == null || e.Button != MouseButtons.Left || e.Clicks != 1)
            {
                return;
            }

            var item = (ContainerListViewItem)row.Tag;
            int markWidth = TextRenderer.MeasureText(Mark(item), row.SubItems[0].Font).Width + 6;
            if (item.Items.Count != 0 && e.X - row.Bounds.Left < markWidth)
            {
                BeginInvoke((Action)(() => item.Expanded = !item.Expanded));
            }
        }

        private void OnViewDoubleClick(object sender, EventArgs e)
        {
            OnDoubleClick(e);
            ContainerListViewItem item = _selection.Count == 0 ? null : _selection[0];
            if (item != null && item.Items.Count != 0)
            {
                BeginInvoke((Action)(() => item.Expanded = !item.Expanded));
            }
        }

        private void OnViewColumnWidthChanged(object sender, ColumnWidthChangedEventArgs e)
        {
            if (!_syncing)
            {
                Columns[_shownColumns[e.ColumnIndex]].SetWidthFromView(_view.Columns[e.ColumnIndex].Width);
            }
        }

        /// <summary>
        /// A Fill column takes the width the other shown columns leave.
        /// </summary>
        private void FitFillColumn()
        {
            int fill = _shownColumns.FindIndex(index => Columns[index].WidthBehavior == ColumnWidthBehavior.Fill);
            if (fill < 0)
            {
                return;
            }

            int others = _view.Columns.Cast<ColumnHeader>().Where(column => column.Index != fill).Sum(column => column.Width);
            _syncing = true;
            _view.Columns[fill].Width = Math.Max(20, _view.ClientSize.Width - SystemInformation.VerticalScrollBarWidth - others);
            _syncing = false;
        }

        private void OnFilterTextChanged(object sender, EventArgs e)
        {
            _filter = _filterTextBox.Text;
            OnItemsChanged(null);
        }

        /// <summary>
        /// Sorts the top-level rows by the column, as text or as numbers, the other way round each
        /// time the same column is clicked.
        /// </summary>
        private void Sort(ContainerListViewColumnHeader column)
        {
            int sign = column.InternalSortOrder == SortOrder.Ascending ? -1 : 1;
            column.InternalSortOrder = sign > 0 ? SortOrder.Ascending : SortOrder.Descending;
            int index = column.Index;
            Comparison<ContainerListViewItem> compare;
            if (column.SortDataType == SortDataType.Double)
            {
                compare = (a, b) => sign * ToNumber(a.SubItems[index].Text).CompareTo(ToNumber(b.SubItems[index].Text));
            }
            else
            {
                compare = (a, b) => sign * string.Compare(a.SubItems[index].Text, b.SubItems[index].Text, StringComparison.CurrentCultureIgnoreCase);
            }

            List<ContainerListViewItem> sorted = Items.List.OrderBy(item => item, Comparer<ContainerListViewItem>.Create(compare)).ToList();
            Items.List.Clear();
            Items.List.AddRange(sorted);
            ShowRows();
        }

        private static double ToNumber(string text)
        {
            return double.TryParse(text.Replace(" ", string.Empty).Replace("\u00a0", string.Empty), NumberStyles.Any, CultureInfo.CurrentCulture, out double number)
                ? number
                : double.MinValue;
        }

        private static bool IsWithin(ContainerListViewItem item, ContainerListViewItem ancestor)
        {
            for (; item != null; item = item.ParentItem)
            {
                if (item == ancestor)
                {
                    return true;
                }
            }

            return false;
        }

        private static HorizontalAlignment ToHorizontalAlignment(ContentAlignment alignment)
        {
            if ((alignment & (ContentAlignment.TopRight | ContentAlignment.MiddleRight | ContentAlignment.BottomRight)) != 0)
            {
                return HorizontalAlignment.Right;
            }

            if ((alignment & (ContentAlignment.TopCenter | ContentAlignment.MiddleCenter | ContentAlignment.BottomCenter)) != 0)
            {
                return HorizontalAlignment.Center;
            }

            return HorizontalAlignment.Left;
        }

        /// <summary>
        /// The ListView inside: it hands the navigation and expanding keys to the tree instead of
        /// moving its own selection, and drops the character of a key the tree handled.
        /// </summary>
        private class RowsView : ListView
        {
            private readonly ContainerListView _owner;
            private bool _keyHandled;

            public RowsView(ContainerListView owner)
            {
                _owner = owner;
            }

            protected override void OnPreviewKeyDown(PreviewKeyDownEventArgs e)
            {
                base.OnPreviewKeyDown(e);
                switch (e.KeyCode)
                {
                    case Keys.Up:
                    case Keys.Down:
                    case Keys.PageUp:
                    case Keys.PageDown:
                    case Keys.Home:
                    case Keys.End:
                    case Keys.Left:
                    case Keys.Right:
                        e.IsInputKey = true;
                        break;
                }
            }

            protected override void OnKeyDown(KeyEventArgs e)
            {
                base.OnKeyDown(e);
                _keyHandled = !e.Handled && _owner.HandleKey(e.KeyCode);
                e.Handled |= _keyHandled;
            }

            protected override void OnKeyPress(KeyPressEventArgs e)
            {
                if (_keyHandled)
                {
                    _keyHandled = false;
                    e.Handled = true;
                    return;
                }

                base.OnKeyPress(e);
            }
        }
    }

    public class ContainerListViewSelectedItemCollection : IEnumerable
    {
        private readonly List<ContainerListViewItem> _items;

        internal ContainerListViewSelectedItemCollection(List<ContainerListViewItem> items)
        {
            _items = items;
        }

        public int Count => _items.Count;

        public ContainerListViewItem this[int index] => index < _items.Count ? _items[index] : null;

        public IEnumerator GetEnumerator()
        {
            return _items.GetEnumerator();
        }
    }
}
