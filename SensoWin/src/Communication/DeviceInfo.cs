/*
 * Plain data holders, one per device kind. The SME and FCU holders each wrap an FTDIDeviceInfo
 * record, which holds the adapter's flags, type, ids, serial number and description (as bytes and
 * as text), and a native handle. The SMP and SMM holders carry a device object with an id or
 * serial string. The SMC and SMCompact classes add nothing to their shared base.
 */
using System;
using Seldelio.Comm;

namespace SensoWin.Communication
{
    public class SMEDeviceInfo
    {
        private FTDIDeviceInfo m_FTDIDeviceInfo;

        public SMEDeviceInfo(FTDIDeviceInfo ftdiDeviceInfo)
        {
            m_FTDIDeviceInfo = ftdiDeviceInfo;
        }
        public FTDIDeviceInfo FTDIDeviceInfo
        {
            get { return m_FTDIDeviceInfo; }
        }
    }
    public class FCUDeviceInfo
    {
        private FTDIDeviceInfo m_FTDIDeviceInfo;

        public FCUDeviceInfo(FTDIDeviceInfo ftdiDeviceInfo)
        {
            m_FTDIDeviceInfo = ftdiDeviceInfo;
        }

        public FTDIDeviceInfo FTDIDeviceInfo
        {
            get { return m_FTDIDeviceInfo; }
        }
    }
    public class FTDIDeviceInfo
    {
        public UInt32 flags;
        public UInt32 type;
        public UInt32 id;
        public UInt32 locId;
        /// <summary>
        /// FCUConnection pins this array and passes it to FT_OpenEx to open the adapter by serial
        /// number.
        /// </summary>
        public byte[] serialNumber;
        public string serialNumberStr;
        public byte[] description;
        public string descriptionStr;
        public UIntPtr handle;
    }
    public class SMPDeviceInfo
    {
        public ISeldelioDevice device;
        public string DeviceIDStr;
    }
    public class SMCDeviceInfo : SMDeviceInfoBase
    {
    }
    public class SMCompactDeviceInfo : SMDeviceInfoBase
    {
    }
    public class SMMDeviceInfo
    {
        public string serialNumberStr;
        public seldelio.sm3.ISM3Device sm3Device;
    }
}
