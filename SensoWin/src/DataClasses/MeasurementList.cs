/*
 * Holds the root of a measurement file: its measurements, shared viewing options, comment, header
 * and footer text, and a checksum value. Validation, x-view scaling and the serialization hooks
 * pass to each measurement. CopyViewingOptions, CompareData and TryAppend pair measurements of two
 * lists by position.
 */
using System;
using System.Collections.Generic;

namespace SensoWin.DataClasses
{
	/// <summary>
	/// MeasurementList_class - class used to save and load a measurement file
	/// from and to a xml schema
	/// </summary>
	[Serializable]
	public class MeasurementList : BasicDataClass, Utilities.IChecksum
	{
		/// <summary>
		/// XmlIgnore keeps the source filename out of the saved file.
		/// </summary>
		private string m_originalFilename = "";
		private bool m_original = true;
		private string m_comment = "";
		private string m_header = "";
		private string m_footer = "";
		private List<Measurement> m_measurements = new List<Measurement>();
		private MeasurementViewingOptions m_viewingOptions = new MeasurementViewingOptions();
        private UInt64 m_cs;

		public MeasurementList() { }
		
		[System.Xml.Serialization.XmlIgnore]
		public string originalFilename
		{
			get
			{ return m_originalFilename; }
			set
			{ m_originalFilename = value; }
		}
		public bool original
		{
			get
			{ return m_original; }
			set
			{ m_original = value; }
		}
		public string comment
		{
			get
			{ return m_comment; }
			// Strips carriage returns, so "a\r\nb" is stored as "a\nb". The header and footer
			// setters do the same.
			set
			{ m_comment = value.Replace("\r", ""); }
		}
		public string header
		{
			get
			{ return m_header; }
			set
			{ m_header = value.Replace("\r", ""); }
		}
		public string footer
		{
			get
			{ return m_footer; }
			set
			{ m_footer = value.Replace("\r", ""); }
		}
		public List<Measurement> measurements
		{
			get
			{ return m_measurements; }
			set
			{ m_measurements = value; }
		}
		public MeasurementViewingOptions viewingOptions
		{
			get
			{ return m_viewingOptions; }
			set
			{ m_viewingOptions = value; }
		}
        #region ImplementGCDBCS
        /// <summary>
        /// Stores the checksum only. SetCS and GetCS read and write the same field.
        /// </summary>
        public UInt64 cs
        {
            get { return m_cs; }
            set
            {
                m_cs = value;
            }
        }
        #endregion
        /// <summary>
        /// Check all data in loaded file
        /// </summary>
        /// <returns></returns>
		public bool CheckAll()
		{
			// An empty list passes. Once a measurement fails, later ones are not checked.
			bool ret = true;
			foreach (Measurement measurement in measurements)
			{
				if (ret)
				{ ret = measurement.CheckAll(); }
			}
			return ret;
		}
        /// <summary>
        /// copy view options form given loaded file
        /// </summary>
        /// <param name="src">loaded measuremnet file</param>
		public void CopyViewingOptions(MeasurementList src)
		{

			// don't overwrite the first viewingoption if file
			// is not original
			if (original)
			{ original = src.original; }

			MeasurementViewingOptions old_viewOptions = this.viewingOptions;
			// The previous options are kept so that unmatched channels can still find their old
			// axes.
			this.viewingOptions = (MeasurementViewingOptions)src.viewingOptions.Clone();

			// code to migrate old files to new style of axis
			for (int mindex = 0; mindex < measurements.Count; mindex++)
			{
				if (mindex < src.measurements.Count)
				{
					int chindex = 0;

                    foreach (Channel chan in measurements[mindex].channels)
					{
						int sindex = 0;
						bool found = false;

                        foreach (Channel source_chan in src.measurements[mindex].channels)
						{
							// Matches the first source channel with the same Unit whose position
							// is not below the count of matches so far. Example: after two matches
							// the search accepts positions from 2 on.
							if (chan.Unit == source_chan.Unit &&
                                sindex >= chindex)
							{
								chan.viewingOptions = (ChannelViewingOptions)source_chan.viewingOptions.Clone();
                                chan.Name = source_chan.Name;
								chindex++;
								found = true;
								break;
							}
							sindex++;
						}

                        // An unmatched channel keeps its old y axis: the axis is appended to the
                        // new options if absent, otherwise the channel is pointed at the axis's
                        // existing index.
                        if (!found)
						{
							// migrate to 2.0
							if ( ! this.viewingOptions.yAxisProperties.Contains(old_viewOptions.yAxisProperties[chan.viewingOptions.yAxis]) )
							{
								this.viewingOptions.yAxisProperties.Add(old_viewOptions.yAxisProperties[chan.viewingOptions.yAxis]);
								chan.viewingOptions.yAxis = this.viewingOptions.yAxisProperties.Count - 1;
							}
							else
							{
								chan.viewingOptions.yAxis = this.viewingOptions.yAxisProperties.IndexOf(old_viewOptions.yAxisProperties[chan.viewingOptions.yAxis]);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Lists are equal only with the same measurement count and channel-by-channel equal names
		/// and values at the same positions.
		/// </summary>
		public bool CompareData(MeasurementList list)
		{
			if (this.measurements.Count != list.measurements.Count)
			{
				return false;
			}

			for (int i = 0; i < this.measurements.Count; i++)
			{
				if (!CompareMeasurementData(this.measurements[i], list.measurements[i]))
					return false;
			}

			return true;
		}

		public void ScaleToXView(double from, double to)
		{
			foreach (Measurement measurement in measurements)
			{
				measurement.ScaleToXView(from, to);
			}
		}

		/// <summary>
		/// Appends only a single-measurement source into this list's first measurement. Otherwise
		/// nothing is appended and the result is false.
		/// </summary>
		public bool TryAppend(MeasurementList src)
		{
			bool ret = false;
			if (measurements.Count > 0 && 
                src.measurements.Count == 1 )
			{ ret = measurements[0].TryAppend(src.measurements[0]); }
			return ret;
		}

		#region Private Functions
		private bool CompareMeasurementData(Measurement first, Measurement second)
		{
			if (first.channels.Count != second.channels.Count)
				return false;

            for (int i = 0; i < first.channels.Count; i++)
			{
                if (!CompareChannelData(first.channels[i], second.channels[i]))
					return false;
			}
			return true;
		}
        private bool CompareChannelData(Channel first, Channel second)
		{
			// Values are compared with exact equality, so any rounding difference counts as a
			// mismatch.
			if (first.Name != second.Name || 
                first.actValues.Count != second.actValues.Count || 
                first.minValues.Count != second.minValues.Count ||
                first.maxValues.Count != second.maxValues.Count)
				return false;

			for (int i = 0; i < first.actValues.Count; i++)
			{
				if (first.actValues[i] != second.actValues[i])
					return false;
			}
			for (int i = 0; i < first.minValues.Count; i++)
			{
				if (first.minValues[i] != second.minValues[i])
					return false;
			}
			for (int i = 0; i < first.maxValues.Count; i++)
			{
				if (first.maxValues[i] != second.maxValues[i])
					return false;
			}

			return true;
		}
		#endregion

		#region Serialize
		public override void OnBeforeSerialization()
		{
			foreach (Measurement m in m_measurements)
			{
                m.OnBeforeSerialization();
			}
		}
		public override void OnAfterSerialization()
		{
			foreach (Measurement m in m_measurements)
			{
				m.OnAfterSerialization();
			}
		}

		public override void OnAfterDeserialization()
		{

			foreach (Measurement m in m_measurements)
			{
				m.OnAfterDeserialization();
			}
		}

        public void SetCS(UInt64 cs)
        {
            m_cs = cs;
        }

        public UInt64 GetCS()
        {
            return cs;
        }

		#endregion
	}

}
