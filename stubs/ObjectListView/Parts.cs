// Stand-in for the column, row, hit-test, drag-and-drop types of BrightIdeasSoftware
// ObjectListView; written from its callers, only the members the program uses.
using System;
using System.Collections;
using System.Reflection;
using System.Windows.Forms;

namespace BrightIdeasSoftware
{
    /// <summary>Returns the image-list key (or index) of the image shown in a cell, or null.</summary>
    public delegate object ImageGetterDelegate(object rowObject);

    public enum HitTestLocation { Nothing, Text, Image, ExpandButton }

    public class OLVColumn : ColumnHeader
    {
        /// <summary>Name of the model's property or field shown in this column.</summary>
        public string AspectName { get; set; }
        public ImageGetterDelegate ImageGetter { get; set; }

        internal string GetStringValue(object model)
        {
            if (model == null || string.IsNullOrEmpty(AspectName))
                return "";
            const BindingFlags flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
            PropertyInfo property = model.GetType().GetProperty(AspectName, flags);
            FieldInfo field = property == null ? model.GetType().GetField(AspectName, flags) : null;
            object value = property != null ? property.GetValue(model, null) : field != null ? field.GetValue(model) : null;
            return value == null ? "" : value.ToString();
        }
    }

    /// <summary>A shown row: its model, and its place in the tree.</summary>
    public class OLVListItem : ListViewItem
    {
        public OLVListItem(object rowObject)
        {
            RowObject = rowObject;
        }
        public object RowObject { get; private set; }
        internal int Depth;
        internal bool CanExpand, Expanded;
    }

    public class OlvListViewHitTestInfo
    {
        public OlvListViewHitTestInfo(HitTestLocation location, OLVListItem item, OLVColumn column)
        {
            HitTestLocation = location;
            Item = item;
            Column = column;
        }
        public HitTestLocation HitTestLocation { get; private set; }
        public OLVListItem Item { get; private set; }
        public OLVColumn Column { get; private set; }
    }

    public class CellClickEventArgs : EventArgs
    {
        public CellClickEventArgs(OlvListViewHitTestInfo hitTest)
        {
            HitTest = hitTest;
        }
        public OlvListViewHitTestInfo HitTest { get; private set; }
        public OLVColumn Column { get { return HitTest.Column; } }
        public object Model { get { return HitTest.Item != null ? HitTest.Item.RowObject : null; } }
    }

    /// <summary>What the drop sink of an ObjectListView settles while something is dragged over it.</summary>
    public class SimpleDropSink
    {
        public bool AcceptExternal { get; set; }
        public bool CanDropBetween { get; set; }
        public bool CanDropOnBackground { get; set; }
        /// <summary>The row under the pointer, or null over empty space.</summary>
        public OLVListItem DropTargetItem { get; internal set; }
        public int DropTargetIndex { get; internal set; }
    }

    public class OlvDropEventArgs : EventArgs
    {
        public OlvDropEventArgs(object dataObject, OLVListItem dropTargetItem)
        {
            DataObject = dataObject;
            DropTargetItem = dropTargetItem;
        }
        /// <summary>The drag data as it came (a System.Windows.Forms.DataObject).</summary>
        public object DataObject { get; private set; }
        public OLVListItem DropTargetItem { get; private set; }
        public DragDropEffects Effect { get; set; }
        /// <summary>Set by a Model* handler to keep the plain CanDrop/Dropped from being raised.</summary>
        public bool Handled { get; set; }
    }

    public class ModelDropEventArgs : OlvDropEventArgs
    {
        public ModelDropEventArgs(object dataObject, OLVListItem dropTargetItem, object targetModel)
            : base(dataObject, dropTargetItem)
        {
            TargetModel = targetModel;
        }
        public object TargetModel { get; private set; }
    }

    /// <summary>Drag data of the models dragged out of an ObjectListView.</summary>
    internal class OLVDataObject : DataObject
    {
        public OLVDataObject(IList models)
        {
            Models = models;
        }
        public IList Models { get; private set; }
    }
}
