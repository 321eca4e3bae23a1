// Stand-in for the maker's tree list control (SelroTro.Komponenty.TreeList): the rows of
// ContainerListView and what goes with them. A row is a tree node with a text per column, a font,
// a colour and a check box state; top-level rows have Level 1. SubItems[0] is the row's own text,
// SubItems.Add appends, and a row in a list reaches one sub-item per column. Every change tells
// the list, which redraws what it shows.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SelroTro.Komponenty.TreeList
{
    public delegate void ContainerListViewEventHandler(object sender, ContainerListViewEventArgs e);

    public class ContainerListViewEventArgs : EventArgs
    {
        public ContainerListViewEventArgs(ContainerListViewItem item)
        {
            Item = item;
        }

        public ContainerListViewItem Item { get; }
    }

    public class ContainerListViewItem
    {
        private bool _expanded;
        private bool _visible = true;
        private Font _font;
        private Color _foreColor;
        private CheckState _checkBoxState;

        internal ContainerListViewItemCollection Collection;

        public ContainerListViewItem()
            : this(string.Empty)
        {
        }

        public ContainerListViewItem(string text)
        {
            SubItems = new ContainerListViewSubItemCollection(this);
            SubItems.Add(new ContainerListViewSubItem(0) { Text = text });
            Items = new ContainerListViewItemCollection(null, this);
        }

        public ContainerListViewItemCollection Items { get; }

        public ContainerListViewSubItemCollection SubItems { get; }

        public string Text
        {
            get { return SubItems[0].Text; }
            set { SubItems[0].Text = value; }
        }

        public object Tag { get; set; }

        public int Id { get; set; }

        public Font Font
        {
            get { return _font; }
            set { _font = value; Changed(); }
        }

        public Color ForeColor
        {
            get { return _foreColor; }
            set { _foreColor = value; Changed(); }
        }

        public CheckState CheckBoxState
        {
            get { return _checkBoxState; }
            set { _checkBoxState = value; Changed(); }
        }

        public int Level => ParentItem == null ? 1 : ParentItem.Level + 1;

        public ContainerListViewItem ParentItem => Collection?.OwnerItem;

        public ContainerListViewItem FirstItem => Items.Count == 0 ? null : Items[0];

        public ContainerListViewItem LastItem => Items.Count == 0 ? null : Items[Items.Count - 1];

        public ContainerListViewItem NextItem => Sibling(1);

        public ContainerListViewItem PreviousItem => Sibling(-1);

        /// <summary>
        /// Setting it raises ItemExpanded or ItemCollapsed of the list, children or not.
        /// </summary>
        public bool Expanded
        {
            get { return _expanded; }
            set
            {
                if (_expanded == value)
                {
                    return;
                }

                _expanded = value;
                ListView?.OnExpandedChanged(this);
            }
        }

        public bool Visible
        {
            get { return _visible; }
            set
            {
                if (_visible == value)
                {
                    return;
                }

                _visible = value;
                ListView?.OnItemsChanged(ParentItem);
            }
        }

        /// <summary>
        /// Selecting a row makes it the only selected one; both ways raise SelectedItemsChanged
        /// when the selection changes.
        /// </summary>
        public bool Selected
        {
            get { return ListView != null && ListView.IsSelected(this); }
            set { ListView?.SetItemSelected(this, value, value, false); }
        }

        internal ContainerListView ListView => Collection?.ListView;

        public void Expand()
        {
            Expanded = true;
        }

        /// <summary>
        /// Finds the first child whose text starts with the text (or equals it, with wholeText),
        /// skipping hidden children unless includeHidden, and selects it when select is set.
        /// </summary>
        public bool Locate(string text, bool ignoreCase, bool select, bool wholeText, bool includeHidden)
        {
            StringComparison comparison = ignoreCase ? StringComparison.CurrentCultureIgnoreCase : StringComparison.CurrentCulture;
            foreach (ContainerListViewItem item in Items)
            {
                if (!includeHidden && !item.Visible)
                {
                    continue;
                }

                if (wholeText ? string.Equals(item.Text, text, comparison) : item.Text.StartsWith(text, comparison))
                {
                    if (select)
                    {
                        item.Selected = true;
                    }

                    return true;
                }
            }

            return false;
        }

        internal void Changed()
        {
            ListView?.OnItemChanged(this);
        }

        private ContainerListViewItem Sibling(int offset)
        {
            if (Collection == null)
            {
                return null;
            }

            int index = Collection.IndexOf(this) + offset;
            return index >= 0 && index < Collection.Count ? Collection[index] : null;
        }
    }

    public class ContainerListViewItemCollection : ICollection
    {
        private readonly ContainerListView _listView;

        internal readonly List<ContainerListViewItem> List = new List<ContainerListViewItem>();
        internal readonly ContainerListViewItem OwnerItem;

        internal ContainerListViewItemCollection(ContainerListView listView, ContainerListViewItem ownerItem)
        {
            _listView = listView;
            OwnerItem = ownerItem;
        }

        public int Count => List.Count;

        public ContainerListViewItem this[int index] => List[index];

        internal ContainerListView ListView => OwnerItem != null ? OwnerItem.ListView : _listView;

        bool ICollection.IsSynchronized => false;

        object ICollection.SyncRoot => List;

        public ContainerListViewItem Add(string text)
        {
            return Insert(List.Count, new ContainerListViewItem(text));
        }

        public ContainerListViewItem Add(ContainerListViewItem item)
        {
            return Insert(List.Count, item);
        }

        public ContainerListViewItem Insert(int index, string text)
        {
            return Insert(index, new ContainerListViewItem(text));
        }

        public ContainerListViewItem Insert(int index, ContainerListViewItem item)
        {
            item.Collection = this;
            List.Insert(index, item);
            ListView?.OnItemsChanged(OwnerItem);
            return item;
        }

        public void Remove(ContainerListViewItem item)
        {
            if (!List.Contains(item))
            {
                return;
            }

            ListView?.Forget(item);
            List.Remove(item);
            item.Collection = null;
            ListView?.OnItemsChanged(OwnerItem);
        }

        public void Clear()
        {
            foreach (ContainerListViewItem item in List)
            {
                ListView?.Forget(item);
                item.Collection = null;
            }

            List.Clear();
            ListView?.OnItemsChanged(OwnerItem);
        }

        public int IndexOf(ContainerListViewItem item)
        {
            return List.IndexOf(item);
        }

        public IEnumerator GetEnumerator()
        {
            return List.GetEnumerator();
        }

        void ICollection.CopyTo(Array array, int index)
        {
            ((ICollection)List).CopyTo(array, index);
        }
    }

    public class ContainerListViewSubItem
    {
        private string _text = string.Empty;

        internal ContainerListViewItem Item;

        /// <summary>
        /// The number names the column the caller means; SubItems.Add appends the sub-item
        /// whatever the number says.
        /// </summary>
        public ContainerListViewSubItem(int index)
        {
        }

        public string Text
        {
            get { return _text; }
            set
            {
                _text = value ?? string.Empty;
                Item?.Changed();
            }
        }

        public object Tag { get; set; }
    }

    public class ContainerListViewSubItemCollection
    {
        private readonly List<ContainerListViewSubItem> _subItems = new List<ContainerListViewSubItem>();
        private readonly ContainerListViewItem _item;

        internal ContainerListViewSubItemCollection(ContainerListViewItem item)
        {
            _item = item;
        }

        /// <summary>
        /// For a row in a list, at least the number of the list's columns.
        /// </summary>
        public int Count
        {
            get
            {
                Fill(0);
                return _subItems.Count;
            }
        }

        public ContainerListViewSubItem this[int index]
        {
            get
            {
                Fill(index + 1);
                return _subItems[index];
            }
        }

        public void Add(ContainerListViewSubItem subItem)
        {
            subItem.Item = _item;
            _subItems.Add(subItem);
            _item.Changed();
        }

        /// <summary>
        /// Adds empty sub-items up to the list's column count, or up to count when that is more.
        /// </summary>
        private void Fill(int count)
        {
            int columns = _item.ListView?.Columns.Count ?? 0;
            while (_subItems.Count < Math.Max(count, columns))
            {
                _subItems.Add(new ContainerListViewSubItem(_subItems.Count) { Item = _item });
            }
        }
    }
}
