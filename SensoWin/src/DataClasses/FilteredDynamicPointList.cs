using System;
using System.Collections.Generic;
using ZedGraph;

namespace SensoWin.DataClasses
{
	/// <summary>
	/// Summary description for FilteredDynamicPointList.
	/// </summary>
	[Serializable]
	public class FilteredDynamicPointList : IPointList, ICloneable, IPointListEdit
	{
		/// <summary>
		/// Current number of points in the list, based on <see cref="SetBounds"/>
		/// </summary>
		public int Count
		{
			get
			{
				int count = _x.Count;
				// Bounds only apply once SetBounds has run; before that Count is the full raw
				// count.
				if ( _minBoundIndex >= 0 && _maxBoundIndex >= 0 && _maxPts > 0  )
				{
					// The range is inclusive at both ends, hence the plus one.
					int fcount = (_maxBoundIndex - _minBoundIndex) + 1;
					if ( fcount < count )
						count = fcount;
					if ( count > _maxPts )
						count = _maxPts;
				}

				return count;
			}
		}
		/// <summary>
		/// Maximum possible number of points in the list, this is unfiltered data regardless
		/// of the <see cref="SetBounds"/> setting.
		/// </summary>
		public int RawCount
		{
			get
			{
				return _x.Count;
			}
		}
		/// <summary>
		/// Retrieve raw data regardless of the current bounds.
		/// </summary>
		public PointPair getRawPoint(int index)
		{
			// Values are narrowed through float, so raw points lose precision relative to the
			// stored doubles.
			PointPair p = new PointPair();
			if ( index < _x.Count )
				p.X = (float)_x[index];
			if ( index < _y.Count )
				p.Y = (float)_y[index];
			if ( index < _z.Count )
				p.Z = (float)_z[index];

			return p;
		}

		/// <summary>
		/// Property for the maximum number of points allowed in the filtered list
		/// </summary>
		public int MaxPts
		{
			get
			{
				return _maxPts;
			}
		}
		/// <summary>
		/// The X value that defines the minimum for the filtered list, use DoubleMinValue
		/// if there is no minimum.  Measured in the same units as the <see cref="PointPair.X" />
		/// value.
		/// </summary>
		public double XMinBound
		{
			get
			{
				if ( _minBoundIndex >= 0 && _minBoundIndex < _x.Count )
					return _x[_minBoundIndex];
				else
					return double.MinValue;
			}
		}
		/// <summary>
		/// The X value that defines the maximum for the filtered list, use DoubleMaxValue
		/// if there is no maximum.  Measured in the same units as the <see cref="PointPair.X" />
		/// value.
		/// </summary>
		public double XMaxBound
		{
			get
			{
				if ( _maxBoundIndex >= 0 && _maxBoundIndex < _x.Count )
					return _x[_maxBoundIndex];
				else
					return double.MaxValue;
			}
		}

		List<double> _x = new List<double>();
		List<double> _y = new List<double>();
		List<double> _z = new List<double>();

		/// <summary>
		/// The bounds for the filtered list
		/// </summary>
		int _maxPts = -1;
		/// <summary>
		/// Caches of the min and max filtered index values so they don't need to be calculated
		/// multiple times, calculate with <see cref="SetBounds"/>
		/// </summary>
		int _minBoundIndex = -1;
		int _maxBoundIndex = -1;
        
        public FilteredDynamicPointList()
        {

        }
        
        /// <summary>
        /// The Copy Constructor
        /// </summary>
        /// <param name="rhs">The FilteredDynamicPointList object from which to copy</param>
        public FilteredDynamicPointList( FilteredDynamicPointList rhs ) 
        {
            // The lists are copied, so the clone's data is independent of this instance.
            _x = new List<double>(rhs._x);
            _y = new List<double>(rhs._y);
            _z = new List<double>(rhs._z);
            this._minBoundIndex = rhs._minBoundIndex;
            this._maxBoundIndex = rhs._maxBoundIndex;
            this._maxPts = rhs._maxPts;
            this._isApplyHighLowLogic = rhs._isApplyHighLowLogic;
        }
        
        /// <summary>
        /// Make a deep copy of this object.
        /// </summary>
        /// <returns>A new, independent copy of this class</returns>
        public virtual object Clone()
        {
            return new FilteredDynamicPointList( this );
		}
		/// <summary>
		/// Set the bounds for calculating the filtered list.  The total range from <paramref name="min"/>
		/// to <paramref name="max"/> will be shared across no more than <paramref name="maxPts"/>
		/// points, but may have fewer points.  Call this function anytime the list has changed to
		/// recalculate the filtered list parameters.  The point read from the list will
		/// be the point in the range for each index that deviates most from the range's end points,
		/// with the number of points in the list being the lesser of <paramref name="maxPts"/>
		/// and the number of points in the data in the range
		/// </summary>
		/// <param name="min"></param>
		/// <param name="max"></param>
		/// <param name="maxPts"></param>
        public void SetBounds( double min, double max, int maxPts )
		{
			_maxPts = maxPts;

		    // Assumes evenly spaced X values and at least two points; a single point divides by
		    // zero, and an empty list throws on the index.
		    var stepSize = (_x[_x.Count - 1] - _x[0]) / (_x.Count - 1);
		    if (min < _x[0])
		        min = _x[0];
		    if (max > _x[_x.Count - 1])
		        max = _x[_x.Count - 1];

		    // Bound indices come from the average spacing, so min 5.0 with X starting at 0 and
		    // step 0.5 gives index 10.
		    int i1 = (int) ((min  - _x[0]) / stepSize);
            int i2 = (int) ((max - min) / stepSize + i1);

			// Just in case
            i1 = Math.Max(Math.Min(i1, _x.Count), 0);
            // Clamping to _x.Count, not Count - 1, lets the upper index sit one past the last
            // point; the indexer's range checks absorb that.
            i2 = Math.Max(Math.Min(i2, _x.Count), 0);

		    _minBoundIndex = i1;
		    _maxBoundIndex = i2;
		}

        /// <summary>
        /// Add a new PointPair to the List
        /// </summary>
		/// <param name="x">The X value of the new point pair</param>
		/// <param name="y">The Y value of the new point pair</param>
        public void Add( double x, double y )
        {
			// Adding without Z leaves _z shorter than _x, so later indices read Z as
			// double.MaxValue.
			_x.Add( x );
			_y.Add( y );
        }
        /// <summary>
		/// Add a new PointPair to the List
        /// </summary>
		/// <param name="x">The X value of the new point pair</param>
		/// <param name="y">The Y value of the new point pair</param>
		/// <param name="z">The Z value of the new point pair</param>
        public void Add( double x, double y, double z ) 
        {
			_x.Add( x );
			_y.Add( y );
			_z.Add( z );
        }

		/// <summary>
        /// Add a new PointPair to the List
		/// </summary>
		/// <param name="point">The new point to add to the list</param>
        public void Add( PointPair point )
        {
			Add( point.X, point.Y, point.Z );
        }

        /// <summary>
        /// Removes all <see cref="PointPair"/> items from the list
        /// </summary>
        public void Clear()
        {
			_x.Clear();
			_y.Clear();
			_z.Clear();
        }

        /// <summary>
        /// indexer to access the specified <see cref="PointPair"/> object by
        /// its ordinal position in the list.
        /// </summary>
        /// <param name="index">The ordinal position (zero-based) of the
        /// <see cref="PointPair"/> object to be returned.</param>
        /// <value>
        /// A <see cref="PointPair"/> object reference.  If the index is not
        /// valid, then a <see cref="PointPair"/> with <see cref="double.MaxValue"/> values is returned.
        /// </value>
		public PointPair this[int index]
		{
			get
			{
				if ( _minBoundIndex >= 0 && _maxBoundIndex >= 0 && _maxPts >= 0 )
				{
					int fcount = (_maxBoundIndex - _minBoundIndex) + 1;
					if ( fcount > _maxPts )
					{
						// The input index is split into fcount/_maxPts equal buckets; e.g. fcount
						// 1000 and _maxPts 100 give index 3 the raw range 30..39.
						int minIndex = _minBoundIndex + (int)((double)index * (double)fcount / (double)_maxPts );
						int maxIndex = _minBoundIndex + (int)((double)(index + 1) * (double)fcount / (double)_maxPts ) - 1;

					    
					    double y1;
						if (minIndex >= _minBoundIndex)
						    y1 = _y[minIndex];
						else
							y1 = _y[_minBoundIndex];
					    
                        double y2;
						if (maxIndex <= _maxBoundIndex)
						    y2 = _y[maxIndex];
						else
							y2 = _y[_maxBoundIndex];

						// If every point in the bucket lies exactly on both ends, no diff beats
						// zero and the bucket's first point is returned.
						double diffMax = 0f;
						index = minIndex;
						for ( int i=minIndex; i <= maxIndex && i <= _maxBoundIndex; i++ )
						{
						    // The point kept is the one that strays furthest from both bucket ends
						    // together, so a spike inside a bucket survives thinning.
						    var diff = Math.Abs(_y[i] - y1) + Math.Abs(_y[i] - y2);
							if ( diff > diffMax )
							{
							    diffMax = diff;
								index = i;
							}
						}
					}
					else
						index = index + _minBoundIndex;

				}

			    double x;
                // An index outside the data yields double.MaxValue in place of an exception; Z
                // falls back the same way for points added without Z.
                if (index >= 0 && index < _x.Count)
                    x = _x[index];
                else
                    x = double.MaxValue;
			    double y;
                if (index >= 0 && index < _y.Count)
                    y = _y[index];
                else
                    y = double.MaxValue;
			    double z;
                if (index >= 0 && index < _z.Count)
                    z = _z[index];
                else
                    z = double.MaxValue;

                return new PointPair(x, y, z);
			}
			set
			{
				throw new Exception("The method or operation is not implemented.");
			}
		}

	    public void RemoveAt(int index)
	    {
            _x.RemoveAt(index);
            _y.RemoveAt(index);
            if (index < _z.Count)
                _z.RemoveAt(index);
	    }

	    private bool _upDown = false;
        private bool _isApplyHighLowLogic = true;
	    public bool IsApplyHighLowLogic
	    {
	        get { return _isApplyHighLowLogic; }
	        set { _isApplyHighLowLogic = value; }
	    }
	}
}
