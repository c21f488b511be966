// Stand-in for Dahomey.Cbor's entry points used by SensoWin's CborHelper: Cbor.Serialize/Deserialize of
// the object model and Dahomey.Cbor.Util.ByteBufferWriter. The bytes are written and read by
// System.Formats.Cbor.
using System;
using System.Buffers;
using System.Formats.Cbor;
using Dahomey.Cbor.ObjectModel;

namespace Dahomey.Cbor
{
    public static class Cbor
    {
        /// <summary>
        /// Only CborValue trees are accepted, and they are written with System.Formats.Cbor in lax
        /// mode, whereas Dahomey.Cbor serializes any type through its converters.
        /// </summary>
        public static void Serialize<T>(T input, IBufferWriter<byte> buffer) where T : CborValue
        {
            CborWriter writer = new CborWriter(CborConformanceMode.Lax);
            input.WriteTo(writer);
            byte[] encoded = writer.Encode();
            encoded.CopyTo(buffer.GetSpan(encoded.Length));
            buffer.Advance(encoded.Length);
        }

        public static T Deserialize<T>(ReadOnlySpan<byte> buffer) where T : CborValue
        {
            CborReader reader = new CborReader(buffer.ToArray(), CborConformanceMode.Lax);
            return (T)CborValue.ReadFrom(reader);
        }
    }
}

namespace Dahomey.Cbor.Util
{
    /// <summary>
    /// Growing byte buffer; WrittenSpan holds everything written so far.
    /// </summary>
    public sealed class ByteBufferWriter : IBufferWriter<byte>
    {
        private byte[] m_buffer = new byte[256];
        private int m_written;

        public ReadOnlySpan<byte> WrittenSpan => new ReadOnlySpan<byte>(m_buffer, 0, m_written);

        public void Advance(int count)
        {
            m_written += count;
        }

        public Memory<byte> GetMemory(int sizeHint = 0)
        {
            int needed = Math.Max(sizeHint, 1);
            if (m_buffer.Length - m_written < needed)
            {
                Array.Resize(ref m_buffer, Math.Max(m_buffer.Length * 2, m_written + needed));
            }
            return new Memory<byte>(m_buffer, m_written, m_buffer.Length - m_written);
        }

        public Span<byte> GetSpan(int sizeHint = 0)
        {
            return GetMemory(sizeHint).Span;
        }
    }
}
