/*
 * Implements ICommunicationChannel with empty bodies, so each method returns at once without
 * touching a device or the caller's buffer. read leaves the destination array as it was, and
 * timeouts have no effect.
 */
namespace Seldelio.Comm.intern.ServiceMan3
{
    public class SM3USBImpl: ICommunicationChannel
    {
        public SM3USBImpl()
        {
        }

        ~SM3USBImpl()
        {
        }

        public void open()
        {
        }

        public void close()
        {
        }

        public void read(byte[] data, int offset, int len)
        {
        }

        public void write(byte[] data, int offset, int len)
        {
        }

        public void flush()
        {
            //do nothing because send command goes directly to the device
        }

        public void setConnetionTimeoutInterval(uint timeoutInterval)
        {
        }
    }
}
