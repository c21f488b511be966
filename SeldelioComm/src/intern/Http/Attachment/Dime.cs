/*
 * Converts between a part map and application/dime records, each a 12-byte header followed by id,
 * type and data sections padded to 4-byte multiples. FromBytes consumes records front to back and
 * joins chunked records into one part. It then hands every finished part, keyed by id, to the
 * receiver in one call. ToBytes writes one unchunked record per entry with the same big-endian
 * lengths and padding, so its output parses back through FromBytes.
 */
using Seldelio.Comm.intern.Http.Element;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Seldelio.Comm.intern.Http.Attachment
{
	public class Dime : IAttachment
    {
        public const String SEQUENCE = "application/dime";

        private const String STR_NOT_ENOUGH_BYTES = "Not enough bytes: ";
        private const int PARSER_VERSION = 1;
        private const long UNDEFINED_SOCKET_ID = -1;
		public void FromBytes(byte[] bytes, HTTPDocumentType mainType, IHTTPDocumentReceiver receiver)
        {
            IDictionary<String, HTTPPart> parts = new Dictionary<String, HTTPPart>();
            // Holds data from chunked records until the record that ends the chunk sequence
            // arrives.
            ByteBuffer tmpBuffer = new ByteBuffer();
            ByteBuffer buffer = new ByteBuffer();
            buffer.SetBytes(bytes);
            bool hasVersion = false;
            bool hasEnd = false;
            bool hasMetaData = false;
            String id = null;
            String type = null;
            byte[] bs;
            // Each pass removes one whole record; fewer than 12 remaining bytes end the loop, and
            // that remainder is dropped without error.
            while (true)
            {
                bs = buffer.GetBytes();
                if (bs.Length < 12)
                    break;
                // Flag byte: bits 7-3 go to control, bit 2 to me, bit 1 to cf and bit 0 to chunk;
                // only chunk steers parsing, and cf only feeds the error text.
                int b1 = 0xff & bs[0];
                int control = b1 >> 3 & 0xff;
                int me = (b1 >> 2) & 1;
                int cf = (b1 >> 1) & 1;
                int chunk = b1 & 1;
                if (me == 1)
                {
                    if (!hasVersion)
                    {
                        hasVersion = true;
                    }
                }
                if (cf == 1 && !hasEnd)
                    hasEnd = true;
                // Bytes 1-3 are skipped; 4-5 and 6-7 are 16-bit id and type lengths, and 8-11 is a
                // 32-bit data length that turns negative when its top bit is set.
                int idLength = (bs[4] & 0xff) << 8 | bs[5] & 0xff;
                int typeLength = (bs[6] & 0xff) << 8 | bs[7] & 0xff;
                int dataLength = (bs[8] & 0xff) << 24 | (bs[9] & 0xff) << 16 | (bs[10] & 0xff) << 8 | bs[11] & 0xff;
                // Pads up to the next multiple of 4: length 5 pads 3, length 8 pads 0.
                int idPadding = (4 - (idLength % 4)) % 4;
                int typePadding = (4 - (typeLength % 4)) % 4;
                int dataPadding = (4 - (dataLength % 4)) % 4;
                // Summed as long so large lengths cannot wrap; for id 5, type 10 and data 7 this
                // is 12+5+3+10+2+7+1 = 40.
                long recordLength = 12L + idLength + idPadding + typeLength + typePadding + (long)dataLength + dataPadding;
                // A negative data length or a record longer than the remaining bytes throws, so a
                // truncated stream fails instead of giving a partial part.
                if (dataLength >= 0 && bs.Length >= recordLength)
                {
                    int length = (int)recordLength;
                    // Id and type are read only from the record that starts a part; continuation
                    // records keep the first record's values.
                    if (!hasMetaData)
                    {
                        byte[] idBytes = new byte[idLength];
                        Array.Copy(bs, 12, idBytes, 0, idLength);
                        id = Encoding.UTF8.GetString(idBytes);
                        byte[] typeBytes = new byte[typeLength];
                        Array.Copy(bs, 12 + idLength + idPadding, typeBytes, 0, typeLength);
                        type = Encoding.UTF8.GetString(typeBytes);
                    }
                    byte[] data = new byte[dataLength];
                    // Data ends just before its padding: in the 40-byte example it starts at
                    // 40-7-1 = 32, which is 12+8+12.
                    Array.Copy(bs, length - dataLength - dataPadding, data, 0, dataLength);
                    buffer.RemoveAnteriorBytes(length);
                    if (chunk == 1)
                    {
                        tmpBuffer.AddBytes(data);
                        hasMetaData = true;
                    }
                    else
                    {
                        // An unchunked record after chunked ones closes the sequence: its data is
                        // appended, the joined bytes become the content and the accumulator is
                        // reset.
                        if (hasMetaData)
                        {
                            tmpBuffer.AddBytes(data);
                            data = tmpBuffer.GetBytes();
                            tmpBuffer.Clear();
                            hasMetaData = false;
                        }
                        HTTPPart part = new HTTPPart();
                        part.SetContent(data);
                        part.SetID(id);
                        IDictionary<String, String> properties = new Dictionary<String, String>();
                        properties[HTTPAttribute.CONTENT_ID.GetAttribute()] = id;
                        properties[HTTPAttribute.CONTENT_TYPE.GetAttribute()] = type;
                        part.SetProperties(properties);
                        // Keyed by id, so with duplicate ids only the last part is kept.
                        parts[id] = part;
                    }
                }
                else
                {
                    throw new IOException(STR_NOT_ENOUGH_BYTES + bs.Length + ", has end tag: " + hasEnd);
                }
            }

            // The receiver gets no client or header; the map is empty when no complete unchunked
            // record was seen.
            receiver.OnHTTPDocumentReceived(null, null, parts);
        }

		public byte[] ToBytes(IDictionary<String, HTTPPart> data, HTTPDocumentType mainType)
        {
            ByteBuffer buffer = new ByteBuffer();
            int i = 0;
            int count = data.Count;
            int v = 8;
            int b = 0;
            int e = 0;

            foreach (KeyValuePair<String, HTTPPart> entry in data)
            {
                // Flag byte is 8 plus 4 on the first record and 2 on the last: one entry gives 14,
                // three give 12, 8 and 10.
                b = (i == 0 ? 4 : 0);
                i++;
                e = (i == count ? 2 : 0);
                byte firstByte = (byte)(v | b | e);

                byte[] idBytes = Encoding.UTF8.GetBytes(entry.Key);
                int idLength = idBytes.Length;

                HTTPPart part = entry.Value;
                // Each part needs its content type property set, since the record's type section
                // is taken from it.
                byte[] typeBytes = Encoding.UTF8.GetBytes(part.GetProperties()[HTTPAttribute.CONTENT_TYPE.GetAttribute()]);
                int typeLength = typeBytes.Length;

                byte[] content = part.GetContent();
                int dataLength = content.Length;
                // Mirrors what FromBytes reads: three zero bytes, then big-endian id, type and
                // data lengths.
                buffer.AddBytes(new byte[] { firstByte, 0, 0, 0
                    ,(byte) (idLength >> 8),(byte) (idLength >> 0)
                    ,(byte) (typeLength >> 8),(byte) (typeLength >> 0)
                    ,(byte) (dataLength >> 24),(byte) (dataLength >> 16),(byte) (dataLength >> 8),(byte) (dataLength >> 0)
                });
                buffer.AddBytes(idBytes);
                buffer.AddBytes(new byte[(4 - (idBytes.Length % 4)) % 4]);
                buffer.AddBytes(typeBytes);
                buffer.AddBytes(new byte[(4 - (typeBytes.Length % 4)) % 4]);
                buffer.AddBytes(content);
                buffer.AddBytes(new byte[(4 - (content.Length % 4)) % 4]);
            }
            return buffer.GetBytes();
        }
	}
}
