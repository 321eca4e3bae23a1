// Stand-in for the maker's tree list control (SelroTro.Komponenty.TreeList): the column headers of
// ContainerListView, their collection and the enums the forms and designers name. A column shows
// its text with its width, alignment and font; a hidden one is left out; a Fill one takes the rest
// of the width; SortDataType says how a click on its header sorts the top-level rows.
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SelroTro.Komponenty.TreeList
{
    public enum GridLines
    {
        None,
        Vertical,
        Rows_Columns
    }

    public enum ColumnWidthBehavior
    {
        Normal,
        Fill
    }

    public enum SortDataType
    {
        String,
        Double
    }

    public class ContainerListViewColumnHeader
    {
        private string _text = string.Empty;
        private int _width = 60;
        private bool _visible = true;
        private ContentAlignment _contentAlign = ContentAlignment.MiddleLeft;
        private ColumnWidthBehavior _widthBehavior;
        private Font _font;

        internal ContainerListView ListView;

        public ContainerListViewColumnHeader()
        {
        }

        public ContainerListViewColumnHeader(string text, int width, ContentAlignment contentAlign)
        {
            _text = text;
            _width = width;
            _contentAlign = contentAlign;
        }

        public string Text
        {
            get { return _text; }
            set { _text = value; Changed(); }
        }

        public int Width
        {
            get { return _width; }
            set { _width = value; Changed(); }
        }

        public bool Visible
        {
            get { return _visible; }
            set { _visible = value; Changed(); }
        }

        public ContentAlignment ContentAlign
        {
            get { return _contentAlign; }
            set { _contentAlign = value; Changed(); }
        }

        public ColumnWidthBehavior WidthBehavior
        {
            get { return _widthBehavior; }
            set { _widthBehavior = value; Changed(); }
        }

        /// <summary>
        /// The font of the column's cells in rows that have no font of their own.
        /// </summary>
        public Font Font
        {
            get { return _font; }
            set { _font = value; Changed(); }
        }

        public SortDataType SortDataType { get; set; }

        /// <summary>
        /// The direction of the last sort by this column; the next click sorts the other way.
        /// </summary>
        public SortOrder InternalSortOrder { get; set; }

        public int Index => ListView == null ? -1 : ListView.Columns.IndexOf(this);

        public object Tag { get; set; }
        public object CustomSortTag { get; set; }
        public bool OmitDefaultSortColumnClick { get; set; }
        public bool OmitFixedSortColumn { get; set; }
        public int DisplayIndex { get; set; }

        /// <summary>
        /// Keeps the width the user dragged the header to, without laying the columns out again.
        /// </summary>
        internal void SetWidthFromView(int width)
        {
            _width = width;
        }

        private void Changed()
        {
            ListView?.OnColumnsChanged();
        }
    }

    public class ContainerListViewColumnHeaderCollection : IEnumerable
    {
        private readonly List<ContainerListViewColumnHeader> _columns = new List<ContainerListViewColumnHeader>();
        private readonly ContainerListView _listView;

        internal ContainerListViewColumnHeaderCollection(ContainerListView listView)
        {
            _listView = listView;
        }

        public int Count => _columns.Count;

        public ContainerListViewColumnHeader this[int index] => _columns[index];

        public ContainerListViewColumnHeader Add(string text, int width, ContentAlignment contentAlign = ContentAlignment.MiddleLeft)
        {
            return Add(new ContainerListViewColumnHeader(text, width, contentAlign));
        }

        public ContainerListViewColumnHeader Add(ContainerListViewColumnHeader column)
        {
            column.ListView = _listView;
            _columns.Add(column);
            _listView.OnColumnsChanged();
            return column;
        }

        public void AddRange(ContainerListViewColumnHeader[] columns)
        {
            foreach (ContainerListViewColumnHeader column in columns)
            {
                Add(column);
            }
        }

        public void Clear()
        {
            foreach (ContainerListViewColumnHeader column in _columns)
            {
                column.ListView = null;
            }

            _columns.Clear();
            _listView.OnColumnsChanged();
        }

        internal int IndexOf(ContainerListViewColumnHeader column)
        {
            return _columns.IndexOf(column);
        }

        public IEnumerator GetEnumerator()
        {
            return _columns.GetEnumerator();
        }
    }
}
