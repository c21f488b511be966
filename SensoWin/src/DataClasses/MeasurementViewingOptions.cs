/*
 * Holds the display settings of a measurement view and builds the y-axes that its channels are
 * drawn against. The createYAxis overloads read the global combine and scaling modes from the
 * basic settings. They then either point a channel at an existing entry of yAxisProperties or
 * append a new axis and point the channel at that. A channel's viewingOptions.yAxis index ties it
 * to this list. getViewingUnit reads the same index, so the unit used to match a channel depends
 * on the axis it already points to.
 */
using System;
using System.Collections.Generic;

namespace SensoWin.DataClasses
{
    [Serializable]
    public class MeasurementViewingOptions:BasicDataClass
    {
        private int m_yGrid;
        private int m_viewingFilter;
        private bool m_pointsConnected = true;
        private int m_gridWidth = 1;
        private List<YAxisProperties > m_yAxisProperties=new List<YAxisProperties>();
        private XAxisProperties m_xAxisProperties=new XAxisProperties();
        private CursorProperties m_cursorProperties=new CursorProperties();
        private List<LineItem > m_lineItems = new List<LineItem>();
        private List<TextItem> m_textItems = new List<TextItem> ();
        private bool m_titleVisible = true;
        /// <summary>
        /// The current layout has 15 slots. The analyseFncVisible setter fills shorter arrays from
        /// older versions into it, and slots the old layout lacks keep these defaults.
        /// </summary>
        private bool[] m_analyseFncVisible = new bool[15] { true, true, false, true, false, true, true, false, false, false, false, false, false, false, false };
        private string m_ScopeMeasurementFile = "";
        private bool m_AutoSave = true;
        private bool m_AutoRepeat = true;

        public MeasurementViewingOptions()
        {
            m_ObjVersion = "3";
        }

        public bool pointsConnected
        {
            get { return m_pointsConnected; }
            set { m_pointsConnected = value; }
        }
        public int yGrid
        {
            get { return m_yGrid; }
            set { m_yGrid = value; }
        }
        public int gridWidth
        {
            get { return m_gridWidth; }
            set { m_gridWidth = value; }
        }
        public int viewingFilter
        {
            get { return m_viewingFilter; }
            set { m_viewingFilter = value; }
        }
        public List<YAxisProperties> yAxisProperties
        {
            get { return m_yAxisProperties; }
            set { m_yAxisProperties = value; }
        }
        public XAxisProperties xAxisProperties
        {
            get { return m_xAxisProperties; }
            set { m_xAxisProperties = value; }
        }
        public CursorProperties cursorProperties
        {
            get { return m_cursorProperties; }
            set { m_cursorProperties = value; }
        }
        public List<LineItem> lineItems
        {
            get { return m_lineItems; }
            set { m_lineItems = value; }
        }
        public List<TextItem> textItems
        {
            get { return m_textItems; }
            set { m_textItems = value; }
        }
        public bool titleVisible
        {
            get { return m_titleVisible; }
            set { m_titleVisible = value; }
        }
        public bool[] analyseFncVisible
        {
            get { return m_analyseFncVisible; }
            set 
            {
                // Data from version "0.1" has 12 entries: entries 0 to 3 keep their slot, entries
                // 4 and 5 move to slots 5 and 6, and entries 6 to 11 move to slots 9 to 14, so
                // slots 4, 7 and 8 keep their defaults.
                if (m_DeserializedObjVersion == "0.1")
                {
                    m_analyseFncVisible[0] = value[0];
                    m_analyseFncVisible[1] = value[1];
                    m_analyseFncVisible[2] = value[2];
                    m_analyseFncVisible[3] = value[3];
                    m_analyseFncVisible[5] = value[4];
                    m_analyseFncVisible[6] = value[5];
                    m_analyseFncVisible[9] = value[6];
                    m_analyseFncVisible[10] = value[7];
                    m_analyseFncVisible[11] = value[8];
                    m_analyseFncVisible[12] = value[9];
                    m_analyseFncVisible[13] = value[10];
                    m_analyseFncVisible[14] = value[11];
                    // Marking the data as converted makes any later assignment take the plain
                    // branch instead of remapping again.
                    m_DeserializedObjVersion = "3";
                }
                else if (m_DeserializedObjVersion == "2")
                {
                    // Version "2" data has 14 entries: entries 0 to 3 stay, and entries 4 to 13
                    // shift up by one into slots 5 to 14, so only slot 4 keeps its default; for
                    // example, value[6] lands in slot 7.
                    m_analyseFncVisible[0] = value[0];
                    m_analyseFncVisible[1] = value[1];
                    m_analyseFncVisible[2] = value[2];
                    m_analyseFncVisible[3] = value[3];
                    m_analyseFncVisible[5] = value[4];
                    m_analyseFncVisible[6] = value[5];
                    m_analyseFncVisible[7] = value[6];
                    m_analyseFncVisible[8] = value[7];
                    m_analyseFncVisible[9] = value[8];
                    m_analyseFncVisible[10] = value[9];
                    m_analyseFncVisible[11] = value[10];
                    m_analyseFncVisible[12] = value[11];
                    m_analyseFncVisible[13] = value[12];
                    m_analyseFncVisible[14] = value[13];
                    m_DeserializedObjVersion = "3";
                }
                else
                {
                    // For the current version the given array itself replaces the stored one, so
                    // its length becomes the array's length.
                    m_analyseFncVisible = value;
                }
            }
        }
        public string ScopeMeasurementFile
        {
            get { return m_ScopeMeasurementFile; }
            set { m_ScopeMeasurementFile = value; }
        }
        public bool AutoSave
        {
            get { return m_AutoSave; }
            set { m_AutoSave = value; }
        }
        public bool AutoRepeat
        {
            get { return m_AutoRepeat; }
            set { m_AutoRepeat = value; }
        }

        public void createYAxis(Measurement measurement)
        {
            foreach (Channel c in measurement.channels)
            {
                createYAxis(c, measurement);
            }
        }
        /// <summary>
        /// In eSameUnit mode an existing axis is reused when its unit equals the channel's viewing
        /// unit. In eSameUnitRange mode the axis must also have exactly the sensor's start and end
        /// values. Otherwise, and always in eSingle mode, a new axis is built, and p is non-null
        /// only in that case.
        /// </summary>
        public void createYAxis(Channel channel, Measurement measurement)
        {
            Utilities.BasicSettings.YCombineMode eYCombineMode = Utilities.BasicSettings.getInstance().yCombineMode;
            Utilities.BasicSettings.YSkalMode eYSkalMode = Utilities.BasicSettings.getInstance().ySkalMode;

            bool bExist = false;
            YAxisProperties p = null;
            double end = 0;

            switch (eYCombineMode)
            {
                case Utilities.BasicSettings.YCombineMode.eSingle:
                    p = new YAxisProperties();
                    break;
                case Utilities.BasicSettings.YCombineMode.eSameUnit:
                    for (int i = 0; i < yAxisProperties.Count; i++)
                    {
                        // The lookup unit comes from getViewingUnit, which uses the axis the
                        // channel currently points to if that index is valid, and the channel's
                        // own unit otherwise.
                        if (yAxisProperties[i].unit == getViewingUnit(channel))
                        {
                            channel.viewingOptions.yAxis = i;
                            bExist = true;
                            break;
                        }
                    }
                    if (!bExist)
                    {
                        p = new YAxisProperties();
                    }
                    break;
                case Utilities.BasicSettings.YCombineMode.eSameUnitRange:
                    for (int i = 0; i < yAxisProperties.Count; i++)
                    {
                        if (yAxisProperties[i].unit == getViewingUnit(channel))
                        {
                            end = measurement.GetSensorEndVal(channel.inputType, getViewingUnit(channel));
                            // Doubles are compared for exact equality, so an axis whose range
                            // differs even slightly is not reused and a new one is added.
                            if (measurement.GetSensorStartVal(channel.inputType, getViewingUnit(channel)) == yAxisProperties[i].from
                                && end == yAxisProperties[i].to)
                            {
                                bExist = true;
                                channel.viewingOptions.yAxis = i;
                                break;
                            }
                        }
                    }
                    if (!bExist)
                    {
                        p = new YAxisProperties();
                    }
                    break;
            }

            if (p != null)
            {
                p.unit=getViewingUnit(channel);
                // Digital inputs of either device family get a fixed axis from -0.1 to 1.1 with a
                // split of 1, so levels 0 and 1 sit just inside the drawn range.
                if (SMPInputDescription.IsDigital(channel.inputType))
                {
                    p.autoSkal = false;
                    p.from = -0.1;
                    p.to = 1.1;
                    p.split = 1;
                }
                else if (SMCInputDescription.IsDigital(channel.inputType))
                {
                    p.autoSkal = false;
                    p.from = -0.1;
                    p.to = 1.1;
                    p.split = 1;
                }
                else
                {
                    p.autoSkal = eYSkalMode == Utilities.BasicSettings.YSkalMode.eAutoSkal;
                    p.from = measurement.GetSensorStartVal(channel.inputType, getViewingUnit(channel));
                    p.to = measurement.GetSensorEndVal(channel.inputType, getViewingUnit(channel));
                    // Analog axes span the sensor's start and end values in five divisions: a
                    // range of 0 to 10 gives a split of 2, and a reversed range of 10 to 0 also
                    // gives 2 because of Math.Abs.
                    p.split = Math.Abs(p.to - p.from) / 5.0;
                }
                // An end value of exactly 0 forces autoscaling on, whatever the scaling mode.
                if (p.to == 0)
                {
                    p.autoSkal = true;
                }
                yAxisProperties.Add(p);
                // The new axis is last in the list, so with two axes already present the channel's
                // index becomes 2.
                channel.viewingOptions.yAxis = yAxisProperties.Count - 1;
            }
            else
            {
                // In eZeroToMax mode a reused axis with fixed scaling is widened to take in this
                // sensor's range. An axis of 0 to 10 with a sensor range of -5 to 20 becomes -5 to
                // 20, while a sensor range of 2 to 8 leaves it unchanged. The split is not
                // recomputed.
                if (eYSkalMode == Utilities.BasicSettings.YSkalMode.eZeroToMax && !yAxisProperties[channel.viewingOptions.yAxis].autoSkal)
                {
                    if (yAxisProperties[channel.viewingOptions.yAxis].from > measurement.GetSensorStartVal(channel.inputType, getViewingUnit(channel)))
                    {
                        yAxisProperties[channel.viewingOptions.yAxis].from = measurement.GetSensorStartVal(channel.inputType, getViewingUnit(channel));
                    }
                    if (yAxisProperties[channel.viewingOptions.yAxis].to < measurement.GetSensorEndVal(channel.inputType, getViewingUnit(channel)))
                    {
                        yAxisProperties[channel.viewingOptions.yAxis].to = measurement.GetSensorEndVal(channel.inputType, getViewingUnit(channel));
                    }
                }
            }
        }
        /// <summary>
        /// Returns the first same-type axis whose from and to equal the sensor's start and end
        /// values exactly. Failing that, it returns the last same-type axis, or -1 when there is
        /// none. For example, with same-type axes at 0 and 2 and an exact range only at 0 the
        /// result is 0; with no exact range it is 2. Nothing is changed.
        /// </summary>
        public int GetBestYAxisIndex(Channel channel, Measurement measurement)
        {
            int index=-1;
            double end=0;

            for (int i = 0; i < yAxisProperties.Count; i++)
            {
                if (Utilities.UnitConverter.IsSameType(yAxisProperties[i].unit, channel.Unit))
                {
                    index = i;
                    end = measurement.GetSensorEndVal(channel.inputType, getViewingUnit(channel));
                    if (measurement.GetSensorStartVal(channel.inputType, getViewingUnit(channel)) == yAxisProperties[i].from
                        && end == yAxisProperties[i].to)
                    {
                        break;
                    }
                }
            }

            return index;
        }
        public string getViewingUnit(Channel ch)
        {
            // An index that is negative or past the end, such as -1, or 3 with three axes, falls
            // back to the channel's own unit; this is how channels not yet assigned to an axis get
            // a unit to match by.
            if (ch.viewingOptions.yAxis >= yAxisProperties.Count || ch.viewingOptions.yAxis<0)
            {
                return ch.Unit;
            }
            else
            {
                return yAxisProperties[ch.viewingOptions.yAxis].unit;
            }
        }
    }
}
