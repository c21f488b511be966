// Stand-in for BrightIdeasSoftware.ObjectListView (a ListView that shows model objects): rows of
// models with indent and expand glyph, cell text from each column's AspectName, image cells,
// selection as models, hit test, a simple model drag source and a simple drop sink.
// Written from its callers, only the members the program uses.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BrightIdeasSoftware
{
    public class ObjectListView : ListView, ISupportInitialize
    {
        public enum ColumnSelectBehaviour { None, Submenu }

        private const int IndentWidth = 16;

        private IEnumerable m_roots = new ArrayList();
        private readonly List<object> m_expanded = new List<object>();
        private bool m_isSimpleDropSink;

        public ObjectListView()
        {
            OwnerDraw = true;
            AllColumns = new List<OLVColumn>();
            MouseMoveHitTest = new OlvListViewHitTestInfo(HitTestLocation.Nothing, null, null);
        }

        public event EventHandler<CellClickEventArgs> CellClick;
        public event EventHandler<OlvDropEventArgs> CanDrop;
        public event EventHandler<OlvDropEventArgs> Dropped;
        public event EventHandler<ModelDropEventArgs> ModelCanDrop;
        public event EventHandler<ModelDropEventArgs> ModelDropped;

        public List<OLVColumn> AllColumns { get; private set; }
        public bool CellEditUseWholeCell { get; set; }
        /// <summary>
        /// The message is only stored and never drawn here, unlike ObjectListView, which shows it
        /// over an empty list.
        /// </summary>
        public string EmptyListMsg { get; set; }
        public bool ShowImagesOnSubItems { get; set; }
        /// <summary>
        /// Only stored: right-clicking a header opens no column menu here, unlike ObjectListView,
        /// which offers one for showing and hiding columns.
        /// </summary>
        public ColumnSelectBehaviour SelectColumnsOnRightClickBehaviour { get; set; }
        /// <summary>Kept for the Designer only: the rows are always real ListView items.</summary>
        public new bool VirtualMode { get; set; }
        /// <summary>Where the pointer was at the last mouse move or press.</summary>
        public OlvListViewHitTestInfo MouseMoveHitTest { get; private set; }
        /// <summary>Dragging rows starts a drag of the selected models.</summary>
        public bool IsSimpleDragSource { get; set; }
        public SimpleDropSink DropSink { get; private set; }

        public bool IsSimpleDropSink
        {
            get { return m_isSimpleDropSink; }
            set
            {
                m_isSimpleDropSink = value;
                DropSink = value ? new SimpleDropSink() : null;
                AllowDrop = value;
            }
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }

        #region Models and rows

        /// <summary>The top-level models; setting it (even to itself) rebuilds the rows.</summary>
        protected IEnumerable RootObjects
        {
            get { return m_roots; }
            set { m_roots = value ?? new ArrayList(); BuildRows(); }
        }

        protected virtual bool CanExpand(object model) { return false; }
        protected virtual IEnumerable GetChildren(object model) { return null; }

        /// <summary>Shows the children of the model; it stays expanded while it is in the tree.</summary>
        protected void SetExpanded(object model, bool expanded)
        {
            m_expanded.Remove(model);
            if (expanded)
                m_expanded.Add(model);
            BuildRows();
        }

        public void ClearObjects()
        {
            RootObjects = new ArrayList();
        }

        /// <summary>The models of the shown rows, in display order.</summary>
        public IEnumerable FilteredObjects
        {
            get
            {
                ArrayList models = new ArrayList();
                foreach (OLVListItem item in Items)
                    models.Add(item.RowObject);
                return models;
            }
        }

        public object GetModelObject(int index)
        {
            return index >= 0 && index < Items.Count ? ((OLVListItem)Items[index]).RowObject : null;
        }

        /// <summary>Flattens the visible tree into the items, keeping the selected models selected.</summary>
        private void BuildRows()
        {
            IList selected = SelectedObjects;
            BeginUpdate();
            Items.Clear();
            foreach (object model in m_roots)
                AddRows(model, 0);
            foreach (OLVListItem item in Items)
                item.Selected = selected.Contains(item.RowObject);
            EndUpdate();
        }

        private void AddRows(object model, int depth)
        {
            OLVListItem item = new OLVListItem(model);
            item.Depth = depth;
            item.CanExpand = CanExpand(model);
            item.Expanded = item.CanExpand && m_expanded.Contains(model);
            for (int i = 0; i < Columns.Count; i++)
            {
                OLVColumn column = Columns[i] as OLVColumn;
                string text = column != null ? column.GetStringValue(model) : "";
                if (i == 0)
                    item.Text = text;
                else
                    item.SubItems.Add(text);
            }
            Items.Add(item);
            if (item.Expanded)
                foreach (object child in GetChildren(model) ?? new ArrayList())
                    AddRows(child, depth + 1);
        }

        #endregion

        #region Selection

        // Selection is read from the items: Mono's SelectedIndices stays empty until the handle exists.
        private List<OLVListItem> SelectedRows()
        {
            List<OLVListItem> rows = new List<OLVListItem>();
            foreach (OLVListItem item in Items)
                if (item.Selected)
                    rows.Add(item);
            return rows;
        }

        /// <summary>The single selected row, or -1; setting selects only that row (-1 clears).</summary>
        public int SelectedIndex
        {
            get
            {
                List<OLVListItem> rows = SelectedRows();
                return rows.Count == 1 ? rows[0].Index : -1;
            }
            set
            {
                foreach (OLVListItem item in Items)
                    item.Selected = item.Index == value;
                if (value >= 0 && value < Items.Count)
                {
                    Items[value].Focused = true;
                    Items[value].EnsureVisible();
                }
            }
        }

        /// <summary>The model of the single selected row, or null.</summary>
        public object SelectedObject
        {
            get { return GetModelObject(SelectedIndex); }
        }

        /// <summary>The models of all selected rows (an ArrayList).</summary>
        public IList SelectedObjects
        {
            get
            {
                ArrayList models = new ArrayList();
                foreach (OLVListItem item in SelectedRows())
                    models.Add(item.RowObject);
                return models;
            }
        }

        #endregion

        #region Drawing and hit test

        private Rectangle CellBounds(OLVListItem item, int column)
        {
            int x = item.Bounds.X;
            // Widths are summed in collection order, so if the columns are reordered on screen the
            // cell found here can differ from the one ObjectListView reports, which follows
            // display order.
            for (int i = 0; i < column; i++)
                x += Columns[i].Width;
            return new Rectangle(x, item.Bounds.Y, Columns[column].Width, item.Bounds.Height);
        }

        private Image CellImage(OLVColumn column, object model)
        {
            if (column == null || column.ImageGetter == null || SmallImageList == null)
                return null;
            if (column.Index > 0 && !ShowImagesOnSubItems)
                return null;
            object key = column.ImageGetter(model);
            if (key is int)
                return (int)key >= 0 && (int)key < SmallImageList.Images.Count ? SmallImageList.Images[(int)key] : null;
            return key is string && SmallImageList.Images.ContainsKey((string)key) ? SmallImageList.Images[(string)key] : null;
        }

        /// <summary>Splits a cell into the expand glyph, the image and the text.</summary>
        private void CellLayout(OLVListItem item, int column, Rectangle cell, out Rectangle glyph, out Rectangle image, out Rectangle text)
        {
            int x = cell.X;
            glyph = Rectangle.Empty;
            if (column == 0)
            {
                x += item.Depth * IndentWidth;
                if (item.CanExpand)
                    glyph = new Rectangle(x, cell.Y, IndentWidth, cell.Height);
                x += IndentWidth;
            }
            image = Rectangle.Empty;
            Image img = CellImage(Columns[column] as OLVColumn, item.RowObject);
            if (img != null)
            {
                image = new Rectangle(x + 1, cell.Y + (cell.Height - img.Height) / 2, img.Width, img.Height);
                x += img.Width + 2;
            }
            text = new Rectangle(x, cell.Y, Math.Max(0, cell.Right - x), cell.Height);
        }

        protected override void OnDrawColumnHeader(DrawListViewColumnHeaderEventArgs e)
        {
            e.DrawDefault = true;
            base.OnDrawColumnHeader(e);
        }

        protected override void OnDrawSubItem(DrawListViewSubItemEventArgs e)
        {
            OLVListItem item = (OLVListItem)e.Item;
            bool selected = item.Selected && (Focused || !HideSelection);
            Color fore = selected ? SystemColors.HighlightText : ForeColor;
            using (Brush back = new SolidBrush(selected ? SystemColors.Highlight : BackColor))
                e.Graphics.FillRectangle(back, e.Bounds);
            Rectangle glyph, image, text;
            CellLayout(item, e.ColumnIndex, e.Bounds, out glyph, out image, out text);
            if (!glyph.IsEmpty)
            {
                Rectangle box = new Rectangle(glyph.X + 3, glyph.Y + (glyph.Height - 9) / 2, 8, 8);
                using (Pen pen = new Pen(fore))
                {
                    e.Graphics.DrawRectangle(pen, box);
                    e.Graphics.DrawLine(pen, box.X + 2, box.Y + 4, box.Right - 2, box.Y + 4);
                    if (!item.Expanded)
                        e.Graphics.DrawLine(pen, box.X + 4, box.Y + 2, box.X + 4, box.Bottom - 2);
                }
            }
            if (!image.IsEmpty)
                e.Graphics.DrawImage(CellImage(Columns[e.ColumnIndex] as OLVColumn, item.RowObject), image);
            TextRenderer.DrawText(e.Graphics, e.SubItem.Text, Font, text, fore,
                TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix | TextFormatFlags.SingleLine);
        }

        private OlvListViewHitTestInfo OlvHitTest(Point p)
        {
            foreach (OLVListItem item in Items)
            {
                if (p.Y < item.Bounds.Top || p.Y >= item.Bounds.Bottom)
                    continue;
                for (int c = 0; c < Columns.Count; c++)
                {
                    Rectangle cell = CellBounds(item, c), glyph, image, text;
                    if (p.X < cell.Left || p.X >= cell.Right)
                        continue;
                    CellLayout(item, c, cell, out glyph, out image, out text);
                    HitTestLocation where = glyph.Contains(p) ? HitTestLocation.ExpandButton
                        : image.Contains(p) ? HitTestLocation.Image : HitTestLocation.Text;
                    return new OlvListViewHitTestInfo(where, item, Columns[c] as OLVColumn);
                }
                return new OlvListViewHitTestInfo(HitTestLocation.Text, item, null);
            }
            return new OlvListViewHitTestInfo(HitTestLocation.Nothing, null, null);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            MouseMoveHitTest = OlvHitTest(e.Location);
            base.OnMouseMove(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            MouseMoveHitTest = OlvHitTest(e.Location);
            OLVListItem item = MouseMoveHitTest.Item;
            if (e.Button == MouseButtons.Left && MouseMoveHitTest.HitTestLocation == HitTestLocation.ExpandButton)
                SetExpanded(item.RowObject, !item.Expanded);
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            OlvListViewHitTestInfo hit = OlvHitTest(e.Location);
            if (hit.Item != null && CellClick != null)
                CellClick(this, new CellClickEventArgs(hit));
            base.OnMouseUp(e);
        }

        #endregion

        #region Drag and drop

        /// <summary>
        /// Raises ItemDrag; when its handlers have not run a drag of their own (the button is
        /// still down), drags the selected models.
        /// </summary>
        protected override void OnItemDrag(ItemDragEventArgs e)
        {
            base.OnItemDrag(e);
            if (IsSimpleDragSource && MouseButtons != MouseButtons.None && SelectedRows().Count > 0)
                DoDragDrop(new OLVDataObject(SelectedObjects), DragDropEffects.Copy | DragDropEffects.Move);
        }

        protected override void OnDragEnter(DragEventArgs e)
        {
            base.OnDragEnter(e);
            if (DropSink != null)
                SinkDrag(e, false);
        }

        protected override void OnDragOver(DragEventArgs e)
        {
            if (DropSink != null)
                SinkDrag(e, false);
            base.OnDragOver(e);
        }

        protected override void OnDragDrop(DragEventArgs e)
        {
            base.OnDragDrop(e);
            if (DropSink != null)
                SinkDrag(e, true);
        }

        /// <summary>
        /// Finds the row under the pointer and asks the handlers: ModelCanDrop/ModelDropped for
        /// models dragged from an ObjectListView, then CanDrop/Dropped unless those handled it.
        /// </summary>
        private void SinkDrag(DragEventArgs e, bool drop)
        {
            OlvListViewHitTestInfo hit = OlvHitTest(PointToClient(new Point(e.X, e.Y)));
            DropSink.DropTargetItem = hit.Item;
            DropSink.DropTargetIndex = hit.Item != null ? hit.Item.Index : -1;
            OLVDataObject models = e.Data as OLVDataObject;
            if ((hit.Item == null && !DropSink.CanDropOnBackground) || (models == null && !DropSink.AcceptExternal))
            {
                e.Effect = DragDropEffects.None;
                return;
            }
            ModelDropEventArgs args = new ModelDropEventArgs(e.Data, hit.Item, GetModelObject(DropSink.DropTargetIndex));
            if (models != null)
            {
                EventHandler<ModelDropEventArgs> handler = drop ? ModelDropped : ModelCanDrop;
                if (handler != null)
                    handler(this, args);
            }
            if (!args.Handled)
            {
                EventHandler<OlvDropEventArgs> handler = drop ? Dropped : CanDrop;
                if (handler != null)
                    handler(this, args);
            }
            if (!drop)
                e.Effect = args.Effect & e.AllowedEffect;
        }

        #endregion
    }
}
