/*
 * Requests a range of pages. The constructor appends the first and last page numbers after the
 * fixed send sequence, and the handler reads a hex length from the first reply, then copies that
 * many bytes of the second reply into pageData.
 */
using System;
using System.Text;

namespace SensoWin.Communication
{
    public class CommandGetPages : SMECommand
    {
        private class InternalResponseHandler : GetResponseHandler
        {
            public byte[] m_pageData;
            
            private uint m_secondSeqLen;

            public InternalResponseHandler()
                : base(14)
            {}

            public override ConnectionStatus HandleFirstSeq(byte[] seq)
            {
                ConnectionStatus status = base.HandleFirstSeq(seq);
                if (status != ConnectionStatus.OK)
                {
                    return status;
                }

                // Bytes 4 and 5 must be the characters '9' and 'X'; any other reply is a
                // connection error.
                if ((seq[4] != (byte)'9') || (seq[5] != (byte)'X'))
                {
                    return ConnectionStatus.CONNECTION_ERROR;
                }

                // Bytes 6 to 13 hold the second sequence length as eight ASCII hex digits, so
                // "00000400" gives 1024.
                if (!UInt32.TryParse(Encoding.ASCII.GetString(seq, 6, 8), System.Globalization.NumberStyles.HexNumber, System.Globalization.NumberFormatInfo.CurrentInfo, out m_secondSeqLen))
                {
                    return ConnectionStatus.CONNECTION_ERROR;
                }

                return ConnectionStatus.OK;
            }

            public override uint GetSecondSeqLen()
            {
                return m_secondSeqLen;
            }

            /// <summary>
            /// Needs the length set by HandleFirstSeq; seq must hold at least that many bytes or
            /// Array.Copy throws.
            /// </summary>
            public override ConnectionStatus HandleSecondSeq(byte[] seq)
            {
                m_pageData = new byte[GetSecondSeqLen()];
                Array.Copy(seq, 0, m_pageData, 0, GetSecondSeqLen());
                return ConnectionStatus.OK;
            }
        }

        public CommandGetPages(int firstPage, int lastPage)
            : base(new byte[] { 0x41, 0x00, 0x05, 0x48 }, new InternalResponseHandler())
        {
            // Each page number is sent as two bytes, high byte first, and bits above 16 are
            // dropped; page 300 (0x012C) becomes 0x01, 0x2C.
            parameterData.Add((byte)((firstPage >> 8) & 0xFF));
            parameterData.Add((byte)(firstPage & 0xFF));
            parameterData.Add((byte)((lastPage >> 8) & 0xFF));
            parameterData.Add((byte)(lastPage & 0xFF));
        }

        public byte[] pageData
        {
            get { return ((InternalResponseHandler)responseHandler).m_pageData; }
        }
    }
}
