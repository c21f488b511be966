/*
 * Checks that DlgFileManager.PopulateList fills a given TreeListView from a tree of nodes, with
 * the root expanded and its child folder collapsed, and that a selected row maps back to its node
 * object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows.Forms;
using BrightIdeasSoftware;
using SensoWin.ViewClasses;
using Xunit;

namespace Tests.App
{
    public class FileManagerTreeTests
    {
        [Fact]
        public void PopulateList_ShowsTheRootExpanded_AndRowsMapToNodes()
        {
            DlgFileManager.Node root = new DlgFileManager.Node { Name = "SPC", Path = "spc" };
            DlgFileManager.Node measurements = new DlgFileManager.Node { Name = "measurements", Path = "spc/measurements", Parent = root };
            measurements.Children.Add(new DlgFileManager.Node { Name = "m1.sccm", Path = "spc/measurements/m1.sccm", Parent = measurements });
            root.Children.Add(measurements);
            TreeListView tree = new TreeListView();
            tree.Columns.Add(new OLVColumn { AspectName = "Name" });
            // PopulateList only works on the tree it is given, so the dialog is not built.
            DlgFileManager dlg = (DlgFileManager)FormatterServices.GetUninitializedObject(typeof(DlgFileManager));
            // The finalizer is suppressed because it would otherwise run on an object whose
            // constructor never ran.
            GC.SuppressFinalize(dlg);

            dlg.PopulateList(new List<DlgFileManager.Node> { root }, tree);
            tree.Roots = tree.Roots;
            // Row 1 is the measurements node, because m1.sccm stays hidden under its collapsed
            // parent.
            tree.SelectedIndex = 1;

            Assert.Equal(new[] { "SPC", "measurements" }, tree.Items.Cast<ListViewItem>().Select(i => i.Text));
            Assert.Same(measurements, tree.SelectedObject);
        }
    }
}
