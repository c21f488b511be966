/*
 * Transport contract: open, close, read or write len bytes at offset in a caller array, flush, set
 * timeout.
 */
using System;

namespace Seldelio.Comm.intern
{
    public interface ICommunicationChannel
    {
        void open();
        void close();
        void read(Byte[] data, int offset, int len);
        void write(Byte[] data, int offset, int len);
        void flush();
        void setConnetionTimeoutInterval(uint timeoutInterval);
    }
}
