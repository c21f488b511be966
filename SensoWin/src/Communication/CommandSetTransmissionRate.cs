/*
 * Builds the command that sets the transmission rate: a fixed header followed by the rate as two
 * big-endian bytes.
 */
namespace SensoWin.Communication
{
    public class CommandSetTransmissionRate: SMECommand
    {
        public CommandSetTransmissionRate(int transmissionRate)
            :
            base(new byte[] { (byte)'A', 0, 0x03, (byte)'B' },
                 new SetResponseHandler()
                )
        {
            // For example, 500 is sent as 0x01, 0xF4. Bits above 16 are dropped.
            parameterData.Add((byte)((transmissionRate>>8)&0xff));
            parameterData.Add((byte)(transmissionRate & 0xff));

        }
    }
}
