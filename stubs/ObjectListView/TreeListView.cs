// Stand-in for BrightIdeasSoftware.TreeListView (an ObjectListView showing a tree of models);
// written from its callers, only the members the program uses.
using System.Collections;

namespace BrightIdeasSoftware
{
    public class TreeListView : ObjectListView
    {
        public delegate bool CanExpandGetterDelegate(object model);
        public delegate IEnumerable ChildrenGetterDelegate(object model);

        public CanExpandGetterDelegate CanExpandGetter { get; set; }
        public ChildrenGetterDelegate ChildrenGetter { get; set; }

        /// <summary>The top-level models; setting it (even to itself) rebuilds the rows and keeps expanded models expanded.</summary>
        public IEnumerable Roots
        {
            get { return RootObjects; }
            set { RootObjects = value; }
        }

        public void Expand(object model)
        {
            SetExpanded(model, true);
        }

        protected override bool CanExpand(object model)
        {
            return CanExpandGetter != null && CanExpandGetter(model);
        }

        protected override IEnumerable GetChildren(object model)
        {
            return ChildrenGetter != null ? ChildrenGetter(model) : null;
        }
    }
}
