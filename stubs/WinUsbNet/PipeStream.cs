// Stands in for WinUsbNet's PipeStream (one bulk pipe of a WinUSB device): a pipe over the stream
// that the attached device provides.
using System;
using System.IO;

namespace WinUsbNet
{
    public class PipeStream : Stream
    {
        private readonly Stream m_stream;
        private readonly bool m_canRead;
        private readonly bool m_canWrite;
        private int m_readTimeout = -1;

        public PipeStream(byte pipeId, Stream stream, bool canRead, bool canWrite)
        {
            PipeId = pipeId;
            m_stream = stream;
            m_canRead = canRead;
            m_canWrite = canWrite;
        }

        public byte PipeId { get; private set; }

        /// <summary>Whether a short packet ends a read; the stream here has no packets.</summary>
        public bool ReadUseShortPacket { get; set; }

        /// <summary>Drops bytes received but not yet read; the pipe keeps no buffer of its own.</summary>
        public void ClearReadBuffer()
        {
        }

        public override int ReadTimeout
        {
            get { return m_readTimeout; }
            set
            {
                m_readTimeout = value;
                if (m_stream.CanTimeout)
                {
                    m_stream.ReadTimeout = value;
                }
            }
        }

        public override bool CanRead { get { return m_canRead; } }
        public override bool CanWrite { get { return m_canWrite; } }
        public override bool CanSeek { get { return false; } }
        public override bool CanTimeout { get { return true; } }
        public override long Length { get { throw new NotSupportedException(); } }
        public override long Position
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            if (!m_canRead)
            {
                throw new NotSupportedException();
            }
            return m_stream.Read(buffer, offset, count);
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            if (!m_canWrite)
            {
                throw new NotSupportedException();
            }
            m_stream.Write(buffer, offset, count);
        }

        public override void Flush()
        {
            m_stream.Flush();
        }

        public override long Seek(long offset, SeekOrigin origin)
        {
            throw new NotSupportedException();
        }

        public override void SetLength(long value)
        {
            throw new NotSupportedException();
        }
    }
}
