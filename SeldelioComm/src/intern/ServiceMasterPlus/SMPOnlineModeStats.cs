/*
 * Public mutable online-mode statistics: running time as a TimeSpan plus unsigned 32-bit lengths,
 * rates, times, counters and interval limits.
 */
using System;

namespace Seldelio.Comm.intern.ServiceMasterPlus
{
	public struct SMPOnlineModeStats
	{
		public TimeSpan runningTime;
		public UInt32 dataLength;
		public UInt32 dataRate;
		public UInt32 averageDataRate;
		public UInt32 maxDataRate;
		public UInt32 deltaTime;
		public UInt32 maxTime;
		public UInt32 channelCounter;
        public UInt32 measurementsCounter;
		public UInt32 minInterval;
		public UInt32 maxInterval;
	}
}
