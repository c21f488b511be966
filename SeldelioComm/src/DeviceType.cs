/*
 * Device families: members count up from 0 (SMC is 3), DUMMYDEVICE is fixed at 1234, and SMCompact
 * aliases SMCOMPACT (4).
 */
using Seldelio.Comm;

using Seldelio.Comm.Exception;
using Seldelio.Comm.intern;

using Seldelio.Comm.intern.DummyDevice;

namespace Seldelio.Comm
{
	public enum DeviceType 
    {
        SM3Analog,
        SM3CAN,
        SMP,
        SMC,
        DUMMYDEVICE = 1234,
        SMCOMPACT = 4,
        SMCompact = SMCOMPACT
	}



}
