using System;
using System.Runtime.CompilerServices;

namespace Seldelio.Comm.intern.Http
{
    /// <summary>
    /// Byte-Puffer.
    /// </summary>
    public class ByteBuffer
    {
        /// <summary>
        /// Lines end with CR followed by LF, as in HTTP headers.
        /// </summary>
        private const byte CR_BYTE = 0x0D; //Carriage Return, also '\r'
        private const byte LF_BYTE = 0x0A; //Line Feed		, also '\n'

        /// <summary>
        /// der byte[]-Puffer
        /// </summary>
        private byte[] m_buffer = new byte[0];

        /// <summary>
        /// Falls der Puffer nicht leer ist, wird er verworfen.<p/>
        /// Der neue Puffer enthält danach die angegebenen byte[].
        /// </summary>
        /// <param name="bytes">die byte[], die im neuen Puffer enthalten sein sollen</param>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void SetBytes(params byte[] bytes)
        {
            // Stores the caller's array without copying, so later changes to that array show up in
            // the buffer.
            m_buffer = bytes;
        }

        /// <summary>
        /// Hängt die angegebenen byte[] hinten an den Puffer an.
        /// </summary>
        /// <param name="bytes">die byte[], die hinten angehängt werden sollen</param>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void AddBytes(params byte[] bytes)
        {
            AddBytesCounted(bytes.Length, bytes);
        }

        /// <summary>
        /// Hängt von den angegebenen byte[] length Bytes hinten an den Puffer an.
        /// </summary>
        /// <param name="length">die Anzahl der byte[], die hinten angehängt werden sollen</param>
        /// <param name="bytes">die byte[], von denen length Bytes hinten angehängt werden sollen</param>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void AddBytesCounted(int length, params byte[] bytes)
        {
            AddBytesCounted(0, length, bytes);
        }

        /// <summary>
        /// Hängt ab der Position offset von den angegebenen byte[] length Bytes hinten an den Puffer an.
        /// </summary>
        /// <param name="offset">die Position, ab der von den byte[] die length Bytes hinten an den Puffer angehängt werden soll</param>
        /// <param name="length">die Anzahl der byte[], die hinten angehängt werden sollen</param>
        /// <param name="bytes">die byte[], von denen length Bytes hinten angehängt werden sollen</param>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void AddBytesCounted(int offset, int length, params byte[] bytes)
        {
            // A negative offset is treated as 0. A length longer than the remaining source is cut
            // down. Example: 10 bytes, offset 4, length 8 copies 6 bytes.
            if (offset < 0)
            {
                offset = 0;
            }

            int bytesLength = bytes.Length;

            if (bytesLength < (length + offset))
            {
                length = bytesLength - offset;

                // Only an offset past the end makes the length negative, and then nothing is
                // appended.
                if (length < 0)
                {
                    return;
                }
            }

            int bufferLength = m_buffer.Length;

            if (bufferLength == 0)
            {
                // The buffer is never null, so an empty buffer is simply replaced by a fresh array
                // of the new bytes.
                m_buffer = new byte[length];

                Array.Copy(bytes, offset, m_buffer, 0, length);
            }
            else
            {
                byte[] newBuffer = new byte[bufferLength + length];

                Array.Copy(m_buffer, 0, newBuffer, 0, bufferLength);
                Array.Copy(bytes, offset, newBuffer, bufferLength, length);

                m_buffer = newBuffer;
            }
        }

        /// <summary>
        /// Entfernt die angegebende Anzahl Bytes vorne im Puffer.
        /// </summary>
        /// <param name="count">die Anzahl der Bytes, die vorne entfernt werden sollen</param>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void RemoveAnteriorBytes(int count)
        {
            if (count <= 0)
            {
                return;
            }

            // Removing as many bytes as the buffer holds, or more, empties it instead of failing.
            if (count >= m_buffer.Length)
            {
                Clear();
            }
            else
            {
                byte[] bytes = new byte[m_buffer.Length - count];

                Array.Copy(m_buffer, count, bytes, 0, bytes.Length);

                m_buffer = bytes;
            }
        }

        /// <summary>
        /// Ersetzt im Puffer count Bytes ab offset mit den angegebenen byte[].
        /// </summary>
        /// <param name="offset">die Positon im Puffer ab der die Bytes ersetzt werden sollen</param>
        /// <param name="count">die Anzahl der Bytes, die ersetzt werden sollen</param>
        /// <param name="bytes">die byte[], mit denen ersetzt werden sollen</param>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void ReplaceBytes(int offset, int count, params byte[] bytes)
        {
            int bytesLength = bytes.Length;
            int bufferLength = m_buffer.Length;

            // When the replacement has the same length it is written in place, and the buffer
            // grows if the range runs past the end. Example: a buffer of 4 bytes, offset 3 and 2
            // new bytes gives 5 bytes.
            if (count == bytesLength)
            {
                if (bufferLength >= (offset + bytesLength))
                {
                    Array.Copy(bytes, 0, m_buffer, offset, bytesLength);
                }
                else
                {
                    byte[] newBuffer = new byte[offset + bytesLength];

                    Array.Copy(m_buffer, 0, newBuffer, 0, offset);
                    Array.Copy(bytes, 0, newBuffer, offset, bytesLength);

                    m_buffer = newBuffer;
                }
            }
            else
            {
                // Different lengths rebuild the buffer as prefix + bytes + suffix. Example: a
                // buffer of 10, offset 2, count 3 and 1 new byte gives 8 bytes.
                byte[] temporaryBuffer = new byte[bufferLength - count + bytesLength];

                Array.Copy(m_buffer, 0, temporaryBuffer, 0, offset);
                Array.Copy(bytes, 0, temporaryBuffer, offset, bytesLength);
                Array.Copy(m_buffer, offset + count,
                    temporaryBuffer, offset + bytesLength, (m_buffer.Length - offset - count));

                m_buffer = temporaryBuffer;
            }
        }

        /// <summary>
        /// Entfernt alle Bytes im Puffer.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void Clear()
        {
            m_buffer = new byte[0];
        }

        /// <returns>alle Bytes im Puffer</returns>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public byte[] GetBytes()
        {
            // Returns the internal array itself, not a copy.
            return m_buffer;
        }

        /// <returns>ob es Bytes im Puffer gibt</returns>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool HasBytes()
        {
            return (m_buffer.Length != 0);
        }

        /// <returns>den Index des angegebenen Bytes im Buffer bzw. -1 falls nicht vorhanden</returns>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public int IndexOf(byte testByte)
        {
            int length = m_buffer.Length;

            for (int i = 0; i < length; i++)
            {
                if (m_buffer[i] == testByte)
                {
                    return i;
                }
            }

            return -1;
        }

        /// <returns>die erste Zeile Bytes vorne im Puffer (Zeile endet mit CR_BYTE + LF_BYTE) bzw. null, falls es diese nicht gibt</returns>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public byte[] ReadLine()
        {
            // Stops one byte early so that i + 1 stays in range. A lone CR at the very end is not
            // treated as a line end.
            int endIndex = m_buffer.Length - 1;

            for (int i = 0; i < endIndex; i++)
            {
                if ((m_buffer[i] == CR_BYTE) && (m_buffer[i + 1] == LF_BYTE))
                {
                    if (i == 0)
                    {
                        // An empty line returns an empty array, not null. null means no complete
                        // line yet.
                        RemoveAnteriorBytes(2);

                        return new byte[0];
                    }
                    else
                    {
                        byte[] bytes = new byte[i];

                        Array.Copy(m_buffer, 0, bytes, 0, i);

                        RemoveAnteriorBytes(i + 2);

                        return bytes;
                    }
                }
            }

            return null;
        }

        /// <returns>die erste Zeile Bytes vorne im Puffer (Zeile endet mit CR_BYTE + LF_BYTE) bzw. null, falls es diese nicht gibt</returns>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public byte[] ShowLine()
        {
            // Same search as ReadLine but leaves the buffer unchanged.
            int endIndex = m_buffer.Length - 1;

            for (int i = 0; i < endIndex; i++)
            {
                if ((m_buffer[i] == CR_BYTE) && (m_buffer[i + 1] == LF_BYTE))
                {
                    if (i == 0)
                    {
                        return new byte[0];
                    }
                    else
                    {
                        byte[] bytes = new byte[i];

                        Array.Copy(m_buffer, 0, bytes, 0, i);

                        return bytes;
                    }
                }
            }

            return null;
        }
    }
}
