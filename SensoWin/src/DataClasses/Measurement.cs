/*
 * Holds one recorded measurement: a list of channels with act, min and max value lists, a sampling
 * interval, timing data, and one project-properties object per device family, of which only the
 * ones matching SMType are returned by their getters. Most methods pick the device family by
 * testing those getters for null in a fixed order. Assigning channels runs
 * SyncChannelsWithInputDesc, which fills default names, colors, priorities, units and scaling from
 * the matching input descriptions. Each SaveOnlinePointMeasure call appends one point per channel
 * to a separate point list, and FinaliseOnlinePointMeasure swaps that list in as the channel list.
 * Serialization hooks turn SMP data from 1 ms into 2 ms form before saving and back afterwards.
 */
using System;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Drawing;

namespace SensoWin.DataClasses
{
	/// <summary>
    /// Measurement - This is a measurement data class there are many if in here it is sick
	/// </summary>
	[Serializable]
	public class Measurement : BasicDataClass
    {
        /// <summary>
        /// Decides which property getters return non-null: SME, SMC and SMCompact get
        /// projectProperties, SMC and SMCompact also get SMCProjectProperties, SMP gets
        /// SMPProjectProperties and SM gets SMProjectProperties.
        /// </summary>
        public enum ServiceMasterType { SME,SMP,SMC,SM,SMCompact };
		private ServiceMasterType m_SMType;
        public ServiceMasterType SMType { get { return m_SMType; } set { m_SMType = value; } }
		private string m_name = "Measurement";
		private const int m_maxNameLength = 40;
		public static int maxNameLength { get { return m_maxNameLength; } }
        private bool m_OnlineProjectPointMeasureActive; 
		private string m_short_name = "A";
        public enum DataType { ACT, MIN_MAX, ACT_MIN_MAX };
		private DataType m_dataType;
		private DateTime m_dateTime = DateTime.Now;
		private DateTime m_pointMeasureStart = DateTime.Now;
		private DateTime m_pointMeasureEnd = DateTime.Now;
		/// <summary>
		/// Starts at double.MaxValue because the interval setter only accepts values below the
		/// current one, so the first positive value is always taken and later ones can only lower
		/// it.
		/// </summary>
		private double m_interval = double.MaxValue;
		private ProjectProperties m_projectProperties = new ProjectProperties();
		private SMPProjectProperties m_SMPProjectProperties = new SMPProjectProperties();
		private SMCProjectProperties m_SMCProjectProperties = new SMCProjectProperties();
		private SMCProjectProperties m_SMCompactProjectProperties = new SMCProjectProperties();
		private SMProjectProperties m_SMProjectProperties = new SMProjectProperties();
		private List<Channel> m_channels = new List<Channel>();
		/// <summary>
		/// Point-measurement storage filled by SaveOnlinePointMeasure, with one channel per live
		/// channel, matched by short_name.
		/// </summary>
		private List<Channel> m_point_channels = new List<Channel>();

		public Measurement()
		{}

		public string name
		{
			get
			{
				// m_name starts as "Measurement", so the fallbacks below are reached only after a
				// name that trims to empty was set, for example "   ".
				if (m_name.Length > 0)
				{ 
					return m_name; 
				} 
                else if(SMPProjectProperties != null)
                {
                    return SMPProjectProperties.Name;
                }
                else if (SMCProjectProperties != null)
                {
                    return SMCProjectProperties.Name;
                }
                else return "";
			}
			set
			{
				// Truncates before trimming, so a 50-character value keeps its first 40
				// characters, and any trailing spaces in those 40 are then removed.
				if (value.Length <= maxNameLength)
				{ m_name = value.Trim(); }
				else 
				{ m_name = value.Substring(0, maxNameLength).Trim(); }
			}
		}

		public string short_name
		{
			get
			{ return m_short_name; }
			set
			{ m_short_name = value; }
		}

        public DataType dataType
		{
			get
            { return m_dataType; }
			set
			{
                // Rejects cast integers that are not enum members, so (DataType)7 throws instead
                // of being stored.
                if (Enum.IsDefined(typeof(DataType), value))
				{ m_dataType = value; }
				else 
				{ throw new ArgumentOutOfRangeException(); }
			}
		}
		[XmlIgnore]
		public string dataTypeName
		{
			get
			{
				// Builds a localized label by joining the ACT, MIN and MAX key strings with
				// spaces. The "???" default covers values outside the enum.
				Utilities.StringLoader SL = Utilities.StringLoader.getInstance();
				string ret;

				switch (m_dataType)
				{
					case DataType.ACT:
						ret = SL.LoadString("KEY_DATA_VIEW_TYPE_ACT");
						break;
					case DataType.MIN_MAX:
						ret = SL.LoadString("KEY_DATA_VIEW_TYPE_MIN") + " " + SL.LoadString("KEY_DATA_VIEW_TYPE_MAX");
						break;
					case DataType.ACT_MIN_MAX:
						ret = SL.LoadString("KEY_DATA_VIEW_TYPE_ACT") + " " + SL.LoadString("KEY_DATA_VIEW_TYPE_MIN") + " " + SL.LoadString("KEY_DATA_VIEW_TYPE_MAX");
						break;
					default:
						ret = "???";
						break;
				}
				return ret;
			}
		}

        public DateTime dateTime
		{
			get
            { return m_dateTime; }
			set
			{
                m_dateTime = value;
            }
		}
        public DateTime pointMeasureEnd
        {
            get
            { return m_pointMeasureEnd; }
            set
            {
                m_pointMeasureEnd = value;
            }
        }
        public DateTime pointMeasureStart
        {
            get
            { return m_pointMeasureStart; }
            set
            {
                m_pointMeasureStart = value;
            }
        }
		public double interval
		{
			get
			{ return m_interval; }
			set
			{
				// Values of zero or less are ignored, as are values not below the current one.
				// Example: from MaxValue, setting 2 gives 2, then 5 leaves 2, then 1 gives 1.
				if (value > 0 && value < m_interval)
				{ m_interval = value; }
			}
		}
		[XmlIgnore]
		public string MeasuermentDuration
		{
			get
			{
                double duration = 0;
                // Point measures report the wall-clock span between the first and last saved
                // point. Other measures use the sample-based duration in milliseconds. A result of
                // zero or less is shown as "-".
                if ( IsPointMeasure() )
                {
                    duration = m_pointMeasureEnd.Subtract(m_pointMeasureStart).TotalMilliseconds;
                }
                else
                {
                    duration = (double) this.duration;
                }
                if (duration <= 0) return "-";
                return Utilities.ValFormat.StdTimeFormat( duration );
			}
		}
		[XmlIgnore]
		public UInt64 duration
		{
			get
			{
				UInt64 samples = 0;
				// The sample count is the longest act or min list over all channels. maxValues
				// lengths are not counted.
				foreach (Channel chan in channels)
				{
					if (samples < (UInt64) chan.actValues.Count)
					{ samples = (UInt64) chan.actValues.Count; }
					if (samples < (UInt64) chan.minValues.Count)
					{ samples = (UInt64) chan.minValues.Count; }
				}
				// With no samples at all the duration is zero. With 5 samples at a 2 ms interval
				// the duration is (5 - 1) * 2 = 8 ms.
				samples = samples == 0 ? 0 : (UInt64)((samples - 1) * m_interval);
				return samples;
			}
			set
			{
				// Moves the start time forward by the span being cut off, so dateTime stays the
				// time of the first remaining sample.
				if (duration > value)
				{ m_dateTime = m_dateTime.AddMilliseconds(duration - value); }
				foreach (Channel chan in channels)
				{
					int startIndex = 0;
					// Keeps only the newest samples covering value ms at the channel's own
					// interval. Example: interval 2, 11 act values (20 ms span), value 10 gives
					// startIndex 11 - (10/2 + 1) = 5, leaving 6 values spanning 10 ms.
					if ((chan.actValues.Count - 1) * chan.interval > value)
					{
						startIndex = chan.actValues.Count - (int)((value / chan.interval) + 1);
						chan.actValues.RemoveRange(0, startIndex);
					}
					if ((chan.minValues.Count - 1) * chan.interval > value)
					{ chan.minValues.RemoveRange(0, chan.minValues.Count - (int)((value / chan.interval) + 1)); }
					if ((chan.maxValues.Count - 1) * chan.interval > value)
					{ chan.maxValues.RemoveRange(0, chan.maxValues.Count - (int)((value / chan.interval) + 1)); }
					// Receives the number of act values removed, or 0 when none were, so the
					// channel can shift its filter indexes.
					chan.CorrectFilterMinMaxIndex(startIndex);
				}
			}
		}
		public ProjectProperties projectProperties
		{
			get 
            { 
                   // Returns null for SMP and SM. The setter stores the object whatever SMType is,
                   // and rejects null.
                   if (m_SMType == ServiceMasterType.SME || m_SMType == ServiceMasterType.SMC || m_SMType == ServiceMasterType.SMCompact)
                        return m_projectProperties;
                   return null;
            }

			set
			{
				if (value != null)
				{ 
                    m_projectProperties = value; 
                }
				else
				{ throw new ArgumentException(); }
			}
		}

        public SMPProjectProperties SMPProjectProperties
        {
            get
            {
                // Non-null only for SMP.
                if ( m_SMType == ServiceMasterType.SMP )
                   return m_SMPProjectProperties;
                return null;
				
            }

            set
            {
				if (value != null)
				{
					m_SMPProjectProperties = value;
				}
				else
				{ throw new ArgumentException(); }
            }
        }

        public SMCProjectProperties SMCProjectProperties
        {
            get
            {
                // Returns the same stored object for both SMC and SMCompact.
                if (m_SMType == ServiceMasterType.SMC || m_SMType == ServiceMasterType.SMCompact)
                    return m_SMCProjectProperties;
                return null;
            }

            set
            {
                if (value != null)
                {
                    m_SMCProjectProperties = value;
                }
                else
                { throw new ArgumentException(); }
            }
        }


        public SMProjectProperties SMProjectProperties
        {
            get
            {
                // Non-null only for SM.
                if (m_SMType == ServiceMasterType.SM)
                    return m_SMProjectProperties;
                return null;

            }

            set
            {
                if (value != null)
                {
                    m_SMProjectProperties = value;
                }
                else
                { throw new ArgumentException(); }
            }
        }

		/// <summary>
		/// Lets the XML list hold both plain Channel and ChannelSMC elements.
		/// </summary>
		[XmlElement(typeof(Channel))]
		[XmlElement(typeof(ChannelSMC))]
		public List<Channel> channels
		{
			get
			{ return m_channels; }
			set
			{
				if (value != null)
				{
					m_channels = value;
					// The sync reads SMType and the project properties at this moment, so those
					// must be assigned before channels for the defaults to be applied. The lock
					// methods lock whichever list instance is current, so do not replace the list
					// while it is locked.
					SyncChannelsWithInputDesc();
				}
				else 
				{ throw new ArgumentException(); }
			}
		}   

        /// <summary>
        /// Makes the measurement interval the smallest channel interval. Gives unnamed channels a
        /// short name and hides those past the 16th. Then takes the first input description
        /// matching each channel and fills only unset settings: White color, zero priority, empty
        /// unit or name. Range scaling is applied on every match, whatever the channel already
        /// holds.
        /// </summary>
        public void SyncChannelsWithInputDesc()
        {
            if(SMType == ServiceMasterType.SMP)
            {
                if(SMPProjectProperties != null)
                {
                    // SMP numbers unnamed channels by position: with short_name "A", the third
                    // channel becomes "A3".
                    int num = 1;
                    //update channel settings with enabled sensor type settings
                    foreach (Channel c in m_channels)
                    {
                        interval = c.interval;
                        if (string.IsNullOrEmpty(c.short_name))
                        {
                            c.short_name = short_name + string.Format("{0}", num);
                            // Hiding applies only to channels that had no short name. Named
                            // channels keep their visibility.
                            if (num > 16)
                                    c.viewingOptions.visible = false;
                        }
                        num++;

                        // Matches on inputType. The break means later descriptions of the same
                        // type are ignored.
                        foreach (SMPInputDescription inputDesc in SMPProjectProperties.InputDescriptions)
                        {
                            if (inputDesc.inputType == c.inputType)
                            {
                                if (c.viewingOptions.color == System.Drawing.Color.White)
                                    c.viewingOptions.color = inputDesc.color;
                                if (c.viewingOptions.priority == 0)
                                    c.viewingOptions.priority = (int)inputDesc.Priority;

                                c.scale(inputDesc.LowerRange, inputDesc.UpperRange);
                                if (string.IsNullOrEmpty(c.Unit))
                                    c.Unit = inputDesc.Unit;

                                if (string.IsNullOrEmpty(c.Name))
                                    c.Name = inputDesc.Name;
                                break;
                            }
                        }
                    }
                }
            }
            else if (SMType == ServiceMasterType.SMC)
            {
                if (SMCProjectProperties != null)
                {
                    int num = 1;
                    //update channel settings with enabled sensor type settings
                    foreach (ChannelSMC c in m_channels)
                    {
                        interval = c.interval;
                        if (string.IsNullOrEmpty(c.short_name))
                        {
                            // SMC names come from the channel handle, so Chandle 0 gives "A1". The
                            // 16-channel hiding limit still counts list positions.
                            c.short_name = short_name + string.Format("{0}", c.Chandle + 1);
                            if (num > 16)
                                c.viewingOptions.visible = false;
                        }
                        num++;

                        foreach (SMCInputDescription inputDesc in SMCProjectProperties.InputDescriptions)
                        {
                            // SMC channels are matched by handle, not by input type.
                            if (inputDesc.Chandle == c.Chandle)
                            {
                                if (c.viewingOptions.color == System.Drawing.Color.White)
                                    c.viewingOptions.color = inputDesc.color;
                                if (c.viewingOptions.priority == 0)
                                    c.viewingOptions.priority = inputDesc.Priority;

                                // CALC_ACT channels skip both range and unit scaling.
                                if (c.FormatData != ChannelSMC.FormatDataType.CALC_ACT)
                                {
                                    c.scale(inputDesc.LowerRange, inputDesc.UpperRange);

                                    Utilities.UnitConverter.UnitRevolution revFactor = Utilities.UnitConverter.UnitRevolution._1_min;
                                    // Unit scaling is skipped when the description's unit counts
                                    // as a revolution unit. revFactor is only the required ref
                                    // argument and is not used afterwards.
                                    if (!Utilities.UnitConverter.isRevolution(inputDesc.Unit, ref revFactor))
                                        c.scaleUnit(inputDesc.Unit, c.Unit);
                                }


                                if (string.IsNullOrEmpty(c.Unit))
                                    c.Unit = inputDesc.Unit;

                                if (string.IsNullOrEmpty(c.Name))
                                    c.Name = inputDesc.Name;
                                break;
                            }
                        }
                    }
                }
            }
            else if (SMType == ServiceMasterType.SMCompact)
            {
                if (SMCProjectProperties != null)
                {
                    int num = 1;
                    //update channel settings with enabled sensor type settings
                    foreach (ChannelSMC c in m_channels)
                    {
                        interval = c.interval;
                        if (string.IsNullOrEmpty(c.short_name))
                        {
                            c.short_name = short_name + string.Format("{0}", c.Chandle + 1);
                            if (num > 16)
                                c.viewingOptions.visible = false;
                        }
                        num++;

                        foreach (SMCInputDescription inputDesc in SMCProjectProperties.InputDescriptions)
                        {
                            if (inputDesc.Chandle == c.Chandle)
                            {
                                if (c.viewingOptions.color == System.Drawing.Color.White)
                                    c.viewingOptions.color = inputDesc.color;
                                if (c.viewingOptions.priority == 0)
                                    c.viewingOptions.priority = inputDesc.Priority;

                                if (c.FormatData != ChannelSMC.FormatDataType.CALC_ACT)
                                {
                                    c.scale(inputDesc.LowerRange, inputDesc.UpperRange);

                                    Utilities.UnitConverter.UnitRevolution revFactor = Utilities.UnitConverter.UnitRevolution._1_min;
                                    if (!Utilities.UnitConverter.isRevolution(inputDesc.Unit, ref revFactor))
                                        c.scaleUnit(inputDesc.Unit, c.Unit);
                                }


                                if (string.IsNullOrEmpty(c.Unit))
                                    c.Unit = inputDesc.Unit;

                                if (string.IsNullOrEmpty(c.Name))
                                    c.Name = inputDesc.Name;
                                break;
                            }
                        }
                    }
                }
            }
            else if (SMType == ServiceMasterType.SM)
            {
                if (SMProjectProperties != null)
                {
                    //update channel settings with enabled sensor type settings
                    int lastViewingOptionsIndex = 1;
                    foreach (Channel c in m_channels)
                    {
                        interval = c.interval;
                        if (string.IsNullOrEmpty(c.short_name))
                        {
                            c.short_name = short_name + string.Format("{0}", lastViewingOptionsIndex);
                            if (lastViewingOptionsIndex > 16)
                                c.viewingOptions.visible = false;
                        }

                        foreach (SMInputDescription inputDesc in SMProjectProperties.SMInputDescriptions)
                        {
                            if (inputDesc.inputType == c.inputType)
                            {
                                // SM descriptions carry no color, so unset channels take the next
                                // color of the shared rotation, in the order those channels are
                                // reached.
                                if (c.viewingOptions.color == System.Drawing.Color.White)
                                    c.viewingOptions.color = this.nextColor;
                                if (c.viewingOptions.priority == 0)
                                    c.viewingOptions.priority = lastViewingOptionsIndex;

                                // SM uses its own scaling call and does not fill channel names.
                                c.ScaleSMValues(inputDesc.lowerRange, inputDesc.upperRange);
                                if (string.IsNullOrEmpty(c.Unit))
                                    c.Unit = inputDesc.unit;
                                break;
                            }
                        }
                        lastViewingOptionsIndex++;
                    }
                }
            }
        }


        /// <summary>
        /// Eight colors that nextColor cycles through.
        /// </summary>
        private static Color[] nextColorList = {Color.Blue, Color.DarkOrange, Color.Green, Color.Red, Color.Violet, Color.Pink, Color.Navy, Color.Magenta, };
        private int m_nextColorIndex;
        [XmlIgnore]
        public Color nextColor
        {
            get
            {
                // Wraps before reading, so the ninth call returns Blue again. Each read advances
                // the index.
                if (m_nextColorIndex >= nextColorList.Length)
                {
                    m_nextColorIndex = 0;
                }
                return nextColorList[m_nextColorIndex++];
            }
        }

        /// <summary>
        /// Enters the monitor of the current list and returns that list. UnlockChannels must follow
        /// on the same thread, because Monitor.Exit needs the owning thread.
        /// </summary>
        public List<Channel> LockChannels()
        {
            System.Threading.Monitor.Enter(m_channels);
            return m_channels;
        }
        public void UnlockChannels()
        {
            System.Threading.Monitor.Exit(m_channels);
        }
        /// <summary>
        /// Returns null without blocking when another thread holds the lock. UnlockChannels may be
        /// called only after a non-null result.
        /// </summary>
        public List<Channel> TryLockChannels()
        {
            if ( System.Threading.Monitor.TryEnter(m_channels) ) {
                return m_channels;
            }
            return null;
        }

		/// <summary>
		/// Checks m_projectProperties directly rather than through the type-filtered getter. Once a
		/// channel fails, later channels are not checked.
		/// </summary>
		public bool CheckAll()
		{
			bool ret = true;
			if (m_projectProperties == null || !m_projectProperties.CheckAll())
			{ ret = false; }
			if (ret)
			{
				foreach (Channel chan in m_channels)
				{
					if (ret)
					{ ret = chan.CheckAll(); }
				}
			}
			return ret;
		}

        /// <summary>
        /// Takes the highest last act index over all channels as the target. It then polls every
        /// 100 ms until no channel with a live sensor lags 1 to 10 samples behind. Once ready, it
        /// appends one point per channel to m_point_channels. Example: target 100 with a channel's
        /// last index at 94 waits, while last index 79 (21 behind) proceeds and uses index 79.
        /// </summary>
        public void SaveOnlinePointMeasure()
        {
            // Captured once before any waiting, so the point start and end times record when the
            // call began, not when data arrived.
            DateTime lastUpdate = DateTime.Now;
            int actIndex =  0;
            bool allChannelsUpdated = false;
            // Locked only to read the counts. The lock is released before waiting so new samples
            // can be appended meanwhile.
            LockChannels();
            foreach( Channel newChan in m_channels)
            {
                if( actIndex < newChan.actValues.Count-1)
                {
                    actIndex = newChan.actValues.Count-1;
                }
            }
            UnlockChannels();
            while( false == allChannelsUpdated)
            {
			    LockChannels();
				allChannelsUpdated = true;
			    foreach (Channel newChan in m_channels)
			    {
				    int skippedIndex = actIndex - (newChan.actValues.Count-1);
				    if ((newChan.actValues.Count - 1) < actIndex && skippedIndex > 0 && skippedIndex <= 10 && false == newChan.SensorLostDetected )
				    {
					    allChannelsUpdated = false;
				    }	
			    }
			    if (allChannelsUpdated)
			    {
				    foreach (Channel newChan in m_channels)
				    {
					    // look up chan in internal point storage
					    Channel pointChan = null;
                        foreach(Channel pChan in m_point_channels)
					    {
						    if (newChan.short_name == pChan.short_name)
						    {
							    pointChan = pChan;
							    break;
						    }
					    }
                        // only SMC channels keep raw values
                        ChannelSMC newSMCChan = newChan as ChannelSMC;
					    // create and init it if its new
					    if (pointChan == null)
					    {
						    // The clone keeps the channel's settings, and its value lists are
						    // emptied so the point channel collects only points. The interval is
						    // copied explicitly.
						    pointChan = (Channel)newChan.Clone();
						    pointChan.lastPointIndex = 0;
						    pointChan.actValues.Clear();
						    pointChan.minValues.Clear();
						    pointChan.maxValues.Clear();
						    if (newSMCChan != null)
						    {
							    ((ChannelSMC)pointChan).rawActValuesSMC.Clear();
							    ((ChannelSMC)pointChan).rawMinValuesSMC.Clear();
							    ((ChannelSMC)pointChan).rawMaxValuesSMC.Clear();
						    }
						    pointChan.interval = newChan.interval;

                            m_point_channels.Add(pointChan);
					    }
					    // Is -1 for a channel with no values, which leads to the missing-sample
					    // branch below.
					    int localActIndex = Math.Min(actIndex, newChan.actValues.Count - 1);
					    int localLastIndex = pointChan.lastPointIndex;
					    if (localActIndex >= 0)
					    {
						    // The start time is set when a point channel receives its first value.
						    if (pointChan.actValues.Count == 0)
						    {
							    m_pointMeasureStart = lastUpdate;
						    }
						    pointChan.actValues.Add(newChan.actValues[localActIndex]);
						    double newMin, newMax;
						    // Min and max cover every act value since the previous point, from
						    // lastPointIndex to the current index. For the first point that starts
						    // at 0.
						    newChan.getMinMaxFromActRange(localLastIndex, localActIndex, out newMin, out newMax);

						    pointChan.minValues.Add(newMin);
						    pointChan.maxValues.Add(newMax);

                            if (newSMCChan != null)
                            {
                                ChannelSMC pointSMCChan = (ChannelSMC)pointChan;
                                int maxIndex = newSMCChan.maxRawPointIndexInRange(localLastIndex, localActIndex);
                                int minIndex = newSMCChan.minRawPointIndexInRange(localLastIndex, localActIndex);

                                // Raw values are stored flat with SampleSize entries per index.
                                // Example: SampleSize 3 and index 4 read entries 12 to 14.
                                for (int sample = 0; sample < newSMCChan.SampleSize; sample++)
                                {
                                    pointSMCChan.rawActValuesSMC.Add(newSMCChan.rawActValuesSMC[(localActIndex * newSMCChan.SampleSize) + sample]);
                                    pointSMCChan.rawMinValuesSMC.Add(newSMCChan.rawActValuesSMC[(minIndex * newSMCChan.SampleSize) + sample]);
                                    pointSMCChan.rawMaxValuesSMC.Add(newSMCChan.rawActValuesSMC[(maxIndex * newSMCChan.SampleSize) + sample]);
                                }
                            }

						    // The timestamp uses the common target index times the measurement
						    // interval, even for a channel that lagged. Example: index 500 at 2 ms
						    // gives 1000.
						    pointChan.timestamps.Add(actIndex*interval);

						    pointChan.lastPointIndex = localActIndex;
					    }
					    else
					    {
						    System.Console.WriteLine("Missing sample for channel" + newChan.short_name);
					    }

					    // Updated for every channel, including one without a sample.
					    m_pointMeasureEnd = lastUpdate;
				    }
				    UnlockChannels();
			    }
			    else
			    {
				    UnlockChannels();
				    System.Threading.Thread.Sleep(100);
			    }
            }
        }

        /// <summary>
        /// Replaces the contents of the channel list with the point channels in place, so the
        /// locked object stays the same. Afterwards both lists refer to the same channel objects.
        /// </summary>
        public void FinaliseOnlinePointMeasure()
        {
            LockChannels();
            m_channels.Clear();
            m_channels.AddRange(m_point_channels);
            // Marks the recording mode as point through the first non-null getter, in the same
            // order IsPointMeasure reads it.
            if(projectProperties != null)
            {
        	    projectProperties.recMode = ProjectProperties.RecMode.POINT;
            }
            else if(SMPProjectProperties != null)
            {
        	    SMPProjectProperties.RecProject = SMPProjectProperties.RecProjectType.ePoint;
            }
            else if (SMCProjectProperties != null)
            {
                SMCProjectProperties.RecProject = SMCProjectProperties.RecProjectType.Point;
            }
            else if (SMProjectProperties != null)
            {
                SMProjectProperties.RecProject = SMProjectProperties.SMProjectType.ePoint;
            }
            // Passes through the lowering-only setter: an interval of 2 becomes 1, while 0.5 stays
            // 0.5.
            interval = 1;
            OnlineProjectPointMeasureActive = false;
            UnlockChannels();
        }

        /// <summary>
        /// For SME, SMC and SMCompact the generic projectProperties is non-null and is checked
        /// first, so its recMode decides. SMP and SM use their own settings.
        /// </summary>
        public bool IsPointMeasure()
        {
            if(projectProperties != null)
            {
				return projectProperties.recMode == ProjectProperties.RecMode.POINT;
			}
            else if(SMPProjectProperties != null)
            {
                return SMPProjectProperties.RecProject == SMPProjectProperties.RecProjectType.ePoint;
            }
            else if (SMCProjectProperties != null)
            {
                return SMCProjectProperties.RecProject == SMCProjectProperties.RecProjectType.Point;
            }
            else if (SMProjectProperties != null)
            {
                return SMProjectProperties.RecProject == SMProjectProperties.SMProjectType.ePoint;
            }

            return false;
        }

        [XmlIgnore]
        public bool OnlineProjectPointMeasureActive
        {
            get { return m_OnlineProjectPointMeasureActive; }
            set {m_OnlineProjectPointMeasureActive = value;}
        }
        
        /// <summary>
        /// Asks the first non-null property set in the fixed order, and falls back to 100.0.
        /// </summary>
        public double GetSensorEndVal(string inputType, string vUnit)
        {
            if (projectProperties != null)
                return projectProperties.getSensorEndVal(inputType, vUnit);
            if (SMPProjectProperties != null)
                return SMPProjectProperties.getSensorEndVal(inputType, vUnit);
            if (SMCProjectProperties != null)
                return SMCProjectProperties.getSensorEndVal(inputType, vUnit);
            if (SMProjectProperties != null)
                return SMProjectProperties.getSensorEndVal(inputType, vUnit);

            return 100.0;
        }

        public double GetSensorStartVal(string inputType, string vUnit)
        {
            // The generic properties always give a start value of 0 without being asked. The final
            // fallback is 100.0, like the end value.
            if (projectProperties != null)
                return 0;
            if (SMPProjectProperties != null )
                return SMPProjectProperties.getSensorStartVal(inputType, vUnit);
            if (SMCProjectProperties != null)
                return SMCProjectProperties.getSensorStartVal(inputType, vUnit);
            if (SMProjectProperties != null)
                return SMProjectProperties.getSensorStartVal(inputType, vUnit);

            return 100.0;
        }

        public string GetSensorRangeValString(String inputType, String vUnit)
        {
            if (projectProperties != null)
                return projectProperties.getSensorRangeValString(inputType, vUnit);
            if (SMPProjectProperties != null)
                return SMPProjectProperties.getSensorRangeValString(inputType, vUnit);
            if (SMCProjectProperties != null)
                return SMCProjectProperties.getSensorRangeValString(inputType, vUnit);
            if (SMProjectProperties != null)
                return SMProjectProperties.getSensorRangeValString(inputType, vUnit);
            // Returns "unknown" when no property set is available.
            return "unknown";
        }


        // just for convert usage
        [XmlIgnore]
        public List<Channel> point_channels
        {
            get
            {
                return m_point_channels;
            }
        }
        #region Serialize
        public override void OnBeforeSerialization()
        {
            if (SMType == ServiceMasterType.SMP)
            {
                // SMP data at 1 ms is written in 2 ms form. m_interval is set directly because the
                // setter would refuse a larger value. The following interval == 2 test is then
                // always true, so the data type becomes ACT_MIN_MAX.
                if (m_interval == 1)
                {
                    m_interval = 2;
                    foreach (Channel c in channels)
                    {
                        c.Convert1msTo2ms();
                    }
                    if (interval == 2)
                    {
                        dataType = DataType.ACT_MIN_MAX;
                    }
                }
            }
        }

        public override void OnAfterSerialization()
        {
            // Reruns the load-time conversion so the in-memory SMP data returns to its 1 ms form
            // after saving.
            OnAfterDeserialization();
        }

        public override void OnAfterDeserialization()
        {
            if (SMType == ServiceMasterType.SMP)
            {
                foreach (Channel c in channels)
                {
                    // Channels saved at 2 ms are converted back to 1 ms. The setter then lowers
                    // the measurement interval to the smallest channel interval.
                    if (c.interval == 2)
                    {
                        c.Convert2msTo1ms();
                    }

                    interval = c.interval;

                }
                if (interval == 1)
                {
                    dataType = DataType.ACT;
                }
            }
        }
        #endregion

        /// <summary>
        /// from and to are in seconds, while duration is in milliseconds. Trimming happens only for
        /// 0 &lt; from &lt; to with from before the end. Example: duration 10000, channel interval
        /// 100, from 2 and to 8 give startIndex 2000/100 + 1 = 21 and endIndex (10 - 8) * 1000/100
        /// + 1 = 21, removed from each end.
        /// </summary>
        public void ScaleToXView(double from, double to)
        {
            UInt64 tmp_dur = duration;// Millisecond!
            if (from > 0 && to > from && (from * 1000) < tmp_dur)
            {
                foreach (Channel chan in channels)
                {
                    int startIndex = (int)((from * 1000) / chan.interval + 1);
                    int endIndex = 0;
                    if ((to * 1000) < tmp_dur)
                    {
                        endIndex = (int)((tmp_dur / 1000.0 - to) * 1000 / chan.interval + 1);
                    }

                    if (startIndex > 0)
                    {
                        // A list shorter than the index is left untrimmed rather than emptied.
                        if (chan.actValues.Count >= startIndex)
                        { chan.actValues.RemoveRange(0, startIndex); }
                        if (chan.minValues.Count >= startIndex)
                        { chan.minValues.RemoveRange(0, startIndex); }
                        if (chan.maxValues.Count >= startIndex)
                        { chan.maxValues.RemoveRange(0, startIndex); }
                    }
                    if (endIndex > 0)
                    {
                        if (chan.actValues.Count >= endIndex)
                        { chan.actValues.RemoveRange(chan.actValues.Count - endIndex, endIndex); }
                        if (chan.minValues.Count >= endIndex)
                        { chan.minValues.RemoveRange(chan.minValues.Count - endIndex, endIndex); }
                        if (chan.maxValues.Count >= endIndex)
                        { chan.maxValues.RemoveRange(chan.maxValues.Count - endIndex, endIndex); }
                    }
                }
                // Shifts the start time by the seconds cut from the front.
                dateTime = dateTime.AddSeconds(from);
            }
        }

        /// <summary>
        /// Appends only when both measurements are compatible: same channel count, interval and
        /// data type, neither is a point measure, and each channel pair has matching inputType and
        /// Unit. Otherwise nothing changes. The result tells whether values were appended. dateTime
        /// and src stay as they were.
        /// </summary>
        public bool TryAppend(Measurement src)
        {
            int chanIndex = 0;
            bool ret = true;

            if (channels.Count != src.channels.Count ||
                this.interval != src.interval ||
                this.IsPointMeasure() ||
                src.IsPointMeasure() ||
                dataType != src.dataType)
            {
                ret = false;
            }

            for (chanIndex = 0;
                 chanIndex < channels.Count && ret;
                 chanIndex++)
            {
                if (channels[chanIndex].inputType != src.channels[chanIndex].inputType ||
                    channels[chanIndex].Unit != src.channels[chanIndex].Unit)
                {
                    ret = false;
                }
            }

            for (chanIndex = 0;
                 ret && chanIndex < channels.Count;
                 chanIndex++)
            {
                channels[chanIndex].actValues.AddRange(src.channels[chanIndex].actValues);
                channels[chanIndex].minValues.AddRange(src.channels[chanIndex].minValues);
                channels[chanIndex].maxValues.AddRange(src.channels[chanIndex].maxValues);
            }
            return ret;
        }
        /// <summary>
        /// Brings each channel to the measurement interval, which Resample has already set: larger
        /// intervals are downsampled and smaller ones upsampled. Every channel must be a
        /// ChannelSMC.
        /// </summary>
        private void ResampleMeasurementValues()
        {           
            //Get the new interval once it will have already been changed
            double newInterval = interval;

            //For each channel in the measurement, check if interval needs changing
            double oldchanInterval;
            foreach (ChannelSMC smcChannel in channels)
            {
                oldchanInterval = smcChannel.interval;

                if (oldchanInterval > newInterval)
                {
                    smcChannel.DownsampleChannel(newInterval);
                }
                else if (oldchanInterval < newInterval)
                {
                    smcChannel.UpsampleChannel(newInterval);
                }
            }
        }
        /// <summary>
        /// Needs SMType SMC or SMCompact, because SMCProjectProperties is null otherwise. Channels
        /// at 300 are ignored when finding the largest interval.
        /// </summary>
        public void Resample()
        {
            //Check if we have any channels with a greater sampling interval (note that we don't want to change the speed channel)
            double maximumChannelInterval = 0;
            foreach (ChannelSMC smcChannel in channels)
            {
                if (smcChannel.interval > maximumChannelInterval && smcChannel.interval != 300)
                {
                    maximumChannelInterval = smcChannel.interval;
                }
            }
            // Lowers the target to any channel interval in [target/2, target), checked in list
            // order against the updated target. Example: intervals 8, 6 and 2 give 8, then 6. The
            // 2 is below 3 and is left for upsampling.
            double newInterval = maximumChannelInterval;

            //Check if any channel can be halfed, this will eliminate the need for repeated data points (e.g if new interval 8, interval of 6 reduced to 4 will work)
            foreach (ChannelSMC smcChannel in channels)
            {
                //Can check this channel?
                if ((smcChannel.interval < newInterval) // Channel interval is smaller than our interval?
                    && (smcChannel.interval >= newInterval / 2) == true) // The interval is greater than or equal to half of the maximum interval
                    newInterval = smcChannel.interval;
            }

            //Write the new interval to the measurement
            if (newInterval > 0)
            { m_interval = newInterval; }

            // m_interval above was written directly, so it can rise. Channel values are resampled
            // only for start/stop recordings.
            if ( SMCProjectProperties.RecProject == SMCProjectProperties.RecProjectType.StartStop)
                ResampleMeasurementValues(); //Resample each channel as necessary
        }
    }
}
