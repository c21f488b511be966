/*
 * Pairs a Seldelio communication device handle with its identification string.
 */
using Seldelio.Comm;

namespace SensoWin.Communication
{
    public class SMDeviceInfoBase
    {
        public ISeldelioDevice device;
		public string DeviceIDStr;
    }
}
