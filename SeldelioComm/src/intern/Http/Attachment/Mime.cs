/*
 * Splits a multipart body into parts and builds one from a part map, using the boundary string of
 * the document type. FromBytes derives three delimiters: opening, between-part and closing. It
 * cuts the buffer at each match and feeds every piece to a fresh HTTPReader that shares the
 * caller's receiver. ToBytes writes the same delimiters around each part's header bytes and
 * content.
 */
using Seldelio.Comm.intern.Http.Attachment;
using Seldelio.Comm.intern.Http.Element;
using System;
using System.Collections.Generic;
using System.Text;

namespace Seldelio.Comm.intern.Http.Attachment
{
	public class Mime
    {
        public const String SEQUENCE = "multipart/";

        private const byte BOUNDARY_CHARACTER = (byte)'-';
        private const byte CR_BYTE = (byte)'\r';
        private const byte LF_BYTE = (byte)'\n';
        private const long UNDEFINED_SOCKET_ID = -1;
		public void FromBytes(byte[] bytes, HTTPDocumentType mainType, IHTTPDocumentReceiver receiver)
        {
            //Concatenate Multipart seperator for searching partitions
            byte[] boundaryStr = Encoding.UTF8.GetBytes(mainType.GetBoundaryString());
            // Opening delimiter: two dashes, the boundary, CR LF; for boundary abc this is 7
            // bytes.
            byte[] partBoundarySeq = new byte[boundaryStr.Length + 4];
            partBoundarySeq[0] = BOUNDARY_CHARACTER;
            partBoundarySeq[1] = BOUNDARY_CHARACTER;
            Array.Copy(boundaryStr, 0, partBoundarySeq, 2, boundaryStr.Length);
            partBoundarySeq[boundaryStr.Length + 2] = CR_BYTE;
            partBoundarySeq[boundaryStr.Length + 3] = LF_BYTE;

            // Between-part delimiter: CR LF followed by the opening delimiter, 9 bytes for abc.
            byte[] partPreBoundarySeq = new byte[partBoundarySeq.Length + 2];
            Array.Copy(partBoundarySeq, 0, partPreBoundarySeq, 2, partBoundarySeq.Length);
            partPreBoundarySeq[0] = CR_BYTE;
            partPreBoundarySeq[1] = LF_BYTE;

            // Closing delimiter: the between-part one with its trailing CR LF overwritten by two
            // dashes, giving CR LF --abc--.
            byte[] fullBoundarySeq = new byte[partPreBoundarySeq.Length];
            Array.Copy(partPreBoundarySeq, 0, fullBoundarySeq, 0, fullBoundarySeq.Length);
            fullBoundarySeq[boundaryStr.Length + 4] = BOUNDARY_CHARACTER;
            fullBoundarySeq[boundaryStr.Length + 5] = BOUNDARY_CHARACTER;

            //Split document by partitions and feed reader
            ByteBuffer docBuffer = new ByteBuffer();
            docBuffer.SetBytes(bytes);

            // When the opening delimiter is missing, nothing is parsed and the receiver is never
            // reached.
            int i = GetIndexBehind(docBuffer.GetBytes(), partBoundarySeq);
            while (i > -1)
            {
                // Removes through the delimiter's last byte, so the buffer starts at the current
                // part's first byte.
                docBuffer.RemoveAnteriorBytes(i + 1);
                i = GetIndexBehind(docBuffer.GetBytes(), partPreBoundarySeq);
                if (i > -1)
                {
                    // Match end minus delimiter length plus one is where the delimiter starts,
                    // which equals the part length. For --abc CRLF A CRLF --abc CRLF B CRLF
                    // --abc--, after the opening cut the match ends at 9, so 9-9+1 = 1 byte: A.
                    int partLength = i - partPreBoundarySeq.Length + 1;
                    byte[] content = new byte[partLength];
                    Array.Copy(docBuffer.GetBytes(), 0, content, 0, partLength);
                    HTTPReader reader = new HTTPReader(null, receiver);
                    reader.ProcessBytesInternal(content);
                }
                else
                {
                    // Tried only when no between-part delimiter remains; in the example B is cut
                    // here the same way and parsing stops.
                    i = GetIndexBehind(docBuffer.GetBytes(), fullBoundarySeq);
                    if (i > -1)
                    {

                        int partLength = i - fullBoundarySeq.Length + 1;
                        byte[] content = new byte[partLength];
                        Array.Copy(docBuffer.GetBytes(), 0, content, 0, partLength);
                        HTTPReader reader = new HTTPReader(null, receiver);
                        reader.ProcessBytesInternal(content);

                        return; // Last instance was found --> Done
                    }
                    else
                    {
                        //Fallback: Feed whole file
                        HTTPReader reader = new HTTPReader(null, receiver);
                        // With neither delimiter found, the whole remainder, including any
                        // trailing bytes, is treated as the last part.
                        reader.ProcessBytesInternal(docBuffer.GetBytes());
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the index of the last byte of the first match, not its start. It returns -1 when
        /// either array is empty or the source is shorter. After a partial match breaks, scanning
        /// resumes at the breaking byte with the count reset.
        /// </summary>
        private int GetIndexBehind(byte[] source, byte[] str)
        {
            if (source.Length == 0
                || str.Length == 0)
                return -1;
            if (source.Length < str.Length)
                return -1;
            int cMatches = 0;
            for (int i = 0; i < source.Length; i++)
            {
                if (source[i] == str[cMatches])
                {
                    cMatches++;
                    if (cMatches == str.Length)
                    {
                        return i;
                    }
                }
                else
                {
                    if (cMatches > 0)
                    {
                        i--;
                        cMatches = 0;
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// Writes the opening delimiter even for an empty map. Before each entry except the first
        /// it writes a between-part delimiter, then the entry's header bytes and content. The
        /// closing delimiter follows only the last entry.
        /// </summary>
        public byte[] ToBytes(IDictionary<String, HTTPPart> data, HTTPDocumentType mainType)
        {
            ByteBuffer buffer = new ByteBuffer();
            byte[] boundaryStr = Encoding.UTF8.GetBytes(mainType.GetBoundaryString());

            byte[] partBoundarySeq = new byte[boundaryStr.Length + 4];
            partBoundarySeq[0] = BOUNDARY_CHARACTER;
            partBoundarySeq[1] = BOUNDARY_CHARACTER;
            Array.Copy(boundaryStr, 0, partBoundarySeq, 2, boundaryStr.Length);
            partBoundarySeq[boundaryStr.Length + 2] = CR_BYTE;
            partBoundarySeq[boundaryStr.Length + 3] = LF_BYTE;

            byte[] partPreBoundarySeq = new byte[partBoundarySeq.Length + 2];
            partPreBoundarySeq[0] = CR_BYTE;
            partPreBoundarySeq[1] = LF_BYTE;
            Array.Copy(partBoundarySeq, 0, partPreBoundarySeq, 2, partBoundarySeq.Length);

            byte[] fullBoundarySeq = new byte[partPreBoundarySeq.Length];
            Array.Copy(partPreBoundarySeq, 0, fullBoundarySeq, 0, partPreBoundarySeq.Length);
            fullBoundarySeq[boundaryStr.Length + 4] = BOUNDARY_CHARACTER;
            fullBoundarySeq[boundaryStr.Length + 5] = BOUNDARY_CHARACTER;
            
            int i = 0;
            int count = data.Count;
            buffer.AddBytes(partBoundarySeq);
            foreach (KeyValuePair<String, HTTPPart> entry in data)
            {
                if (i > 0)
                    buffer.AddBytes(partPreBoundarySeq);
                HTTPPart part = entry.Value;
                IDictionary<String, String> properties = part.GetProperties();
                // Writes the key into the part's own properties dictionary, so the caller's part
                // changes and any earlier id there is replaced.
                properties[HTTPAttribute.CONTENT_ID.GetAttribute()] = entry.Key;
                buffer.AddBytes(HTTPAttributeManager.ToBytes(properties));
                buffer.AddBytes(part.GetContent());
                i++;
                if (i == count)
                    buffer.AddBytes(fullBoundarySeq);
            };
            return buffer.GetBytes();
        }
	}
}
