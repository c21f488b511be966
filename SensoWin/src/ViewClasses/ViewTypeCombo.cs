/*
 * Combo-box cell editor for a grid that offers view types matching the kinds of values the given
 * channels actually hold. Each time editing starts, it clears the list and rebuilds it before the
 * base editor runs.
 */
using System;
using System.Collections.Generic;
using SensoWin.DataClasses;
using SensoWin.Utilities;
using System.Windows.Forms;
using SourceGrid.Cells.Editors;
using SourceGrid;

namespace SensoWin.ViewClasses
{
    class ViewTypeCombo : SourceGrid.Cells.Editors.ComboBox
    {
        /// <summary>
        /// May be null; then the list stays empty when editing starts.
        /// </summary>
        List<Channel> m_channels;

        public ViewTypeCombo(Type type, List<Channel> channels) : base(type)
        {
            m_channels = channels;
        }

        /// <summary>
        /// The list is rebuilt on every edit start, so newly measured values show up without
        /// building a new editor.
        /// </summary>
        protected override void OnStartingEdit(CellContext cellContext, Control editorControl)
        {
            (this.Control as System.Windows.Forms.ComboBox).Items.Clear();
            if (m_channels != null)
            {
                StringLoader stringLoader = StringLoader.getInstance();
                bool actMeasured = false;
                bool minMeasured = false;
                bool maxMeasured = false;

                // A kind counts as measured as soon as any one channel has values of that kind.
                foreach(Channel ch in m_channels)
                {
                    if (ch.actValues.Count > 0)
                        actMeasured = true;
                    if (ch.minValues.Count > 0)
                        minMeasured = true;
                    if (ch.maxValues.Count > 0)
                        maxMeasured = true;
                }

                if(actMeasured)
                    (this.Control as System.Windows.Forms.ComboBox).Items.Add(stringLoader.LoadString("KEY_DATA_VIEW_TYPE_ACT"));
                if (minMeasured)
                    (this.Control as System.Windows.Forms.ComboBox).Items.Add(stringLoader.LoadString("KEY_DATA_VIEW_TYPE_MIN"));
                if (maxMeasured)
                    (this.Control as System.Windows.Forms.ComboBox).Items.Add(stringLoader.LoadString("KEY_DATA_VIEW_TYPE_MAX"));
                // Min/max and mid are offered only when both min and max values exist, since both
                // entries depend on them.
                if (minMeasured && maxMeasured)
                {
                    (this.Control as System.Windows.Forms.ComboBox).Items.Add(stringLoader.LoadString("KEY_DATA_VIEW_TYPE_MIN_MAX"));
                    (this.Control as System.Windows.Forms.ComboBox).Items.Add(stringLoader.LoadString("KEY_DATA_VIEW_TYPE_MID"));
                }
            }
            // Runs after the items are filled, so the base editor already sees the new list.
            base.OnStartingEdit(cellContext, editorControl);
        }
    }
}
