/*
 * Moves length-prefixed data between the host and a device over a CommandChannel. Each read sends
 * a request where needed and takes a first reply block whose first four bytes give the payload
 * length. It then keeps reading follow-up blocks and appending them through appendChunk until that
 * length is reached, and appendChunk rejects any block that would overrun it. Writes go the other
 * way: a header with the length and the UTF-8 path is sent and acknowledged, the data follows in
 * chunks of at most 65520 bytes, and a final acknowledgement closes the transfer. The progress
 * variants run the same exchanges and report a percentage after each follow-up block or chunk.
 */
using System;
using System.Text;
using System.IO;

namespace Seldelio.Comm.intern.ServiceMasterCompact
{
    internal static class SMCompactChannelUtils
    {
        /// <summary>
        /// Largest length a four-byte unsigned length prefix can hold; writeFile and
        /// writeFileWithProgress check data sizes against it.
        /// </summary>
        public const uint MAX_FILE_LENGTH = 0xFFFFFFFF;

        #region public methods
        /// <summary>
        /// Prints bytes offset to offset+length-1 to the console as hex, 16 per row, under a column
        /// header from 00 to 15. Each row starts with the label (i + 1) / 16, so rows starting at i
        /// = 0, 16 and 32 are labelled 0, 1 and 2.
        /// </summary>
        private static void hexdump(byte[] byteArray, int offset, int length)
        {
            Console.WriteLine("Hexdump length: " + length.ToString());
            Console.Write("    ");
            for (int i = 0; i <= 15; ++i)
            {
                Console.Write("{0:d02} ", i);
            }
            Console.WriteLine("\r\n___________________________________________________");
            Console.Write("\r\n");
            for (int i = 0; i < length; ++i)
            {
                if ((i % 16) == 0)
                {
                    Console.Write("{0:d02}" + "| ", (i + 1) / 16);
                }
                Console.Write("{0:x02} ", byteArray[offset + i]);
                if (((i + 1) % 16) == 0)
                {
                    Console.Write("\r\n");
                }
            }
            Console.Write("\r\n");
        }

        /// <summary>
        /// Appends data from offset onward to target and keeps target from growing past
        /// expectedLength. It throws InvalidDataException when offset lies beyond the block or when
        /// the append would overrun: with 10 bytes stored, an 8-byte block at offset 0 and
        /// expectedLength 16, 10 + 8 = 18 &gt; 16 throws. An offset equal to data.Length appends
        /// nothing.
        /// </summary>
        private static void appendChunk(MemoryStream target, byte[] data, int offset, long expectedLength)
        {
            if (data.Length < offset || target.Length + data.Length - offset > expectedLength)
            {
                throw new InvalidDataException();
            }
            target.Write(data, offset, data.Length - offset);
        }

        /// <summary>
        /// Flashfile is loaded from the device
        /// </summary>
        /// <returns>loaded Flashfile</returns>
        public static byte[] readFile(CommandChannel CmdChannel, String Path)
        {
            // Requests the file by sending the path (writeString with 9). The reply is one first
            // block (readByteArray with 16) followed by as many readByteArray(17) blocks as the
            // length prefix needs.
            CmdChannel.writeString(9, Path);

            uint fileLength = 0;
            int dataLength = 0;

            byte[] data;
            MemoryStream file = new MemoryStream();
            DateTime before = DateTime.Now;

            data = CmdChannel.readByteArray(16);

            // The first four bytes of the first block are the total payload length, read by
            // BitConverter in the machine's byte order, and the bytes after them are already
            // payload. A first block shorter than four bytes makes ToUInt32 throw.
            fileLength = BitConverter.ToUInt32(data, 0);
            appendChunk(file, data, 4, fileLength);
            dataLength = data.Length - 4;

            // dataLength is an int and fileLength a uint, so the comparison is done in long.
            // Example: fileLength 100 and a 40-byte first block give 36 bytes; one more 64-byte
            // block reaches 100 and ends the loop. A fileLength of 0 with a 4-byte first block
            // returns an empty array without further reads.
            while (dataLength < fileLength)
            {
                data = null;
                try
                {
                    data = CmdChannel.readByteArray(17);
                }
                catch (System.Exception e)
                {
                    // A failed read is logged and rethrown, so the caller gets the exception and
                    // no partial file.
                    SimpleLogger.log.WriteLine(e);
                    throw e;
                }

                appendChunk(file, data, 0, fileLength);
                dataLength += data.Length;
            }
            TimeSpan duration = DateTime.Now - before;
            // The rate is bytes / seconds * 8 / 1,000,000; for example, 1,000,000 bytes in 2 s
            // gives 4 mbit/s. The value only feeds the log.
            SimpleLogger.log.WriteLine("Filesize: " + "{0}" + ", duration: " + "{1}" + ", transfer rate: " + "{2}mbit/s ", fileLength, duration.TotalSeconds, ((float)fileLength / (float)duration.TotalSeconds) * 8 / 1000000);
            return file.ToArray();
        }

        /// <summary>
        /// Flashfile is loaded from the device with a progress call callback handler
        /// </summary>
        /// <returns>loaded Flashfile</returns>
        public static byte[] readFileWithProgress(CommandChannel CmdChannel, String Path, ProgressHandler callback)
        {
            // Same exchange as readFile; the only addition is the progress callback inside the
            // loop.
            CmdChannel.writeString(9, Path);

            uint fileLength = 0;
            int dataLength = 0;

            byte[] data;
            MemoryStream file = new MemoryStream();
            DateTime before = DateTime.Now;

            data = CmdChannel.readByteArray(16);

            fileLength = BitConverter.ToUInt32(data, 0);
            appendChunk(file, data, 4, fileLength);
            dataLength = data.Length - 4;

            while (dataLength < fileLength)
            {
                data = null;
                try
                {
                    data = CmdChannel.readByteArray(17);
                }
                catch (System.Exception e)
                {
                    SimpleLogger.log.WriteLine(e);
                    throw e;
                }

                appendChunk(file, data, 0, fileLength);
                dataLength += data.Length;
                // Percentage of the announced length received so far, truncated: 36 of 100 bytes
                // gives 36, and the last block gives 100. The callback is not called when the
                // first block already holds the whole file.
                int progress = (int)(100d * dataLength / fileLength);
                callback(progress);
            }
            TimeSpan duration = DateTime.Now - before;
            SimpleLogger.log.WriteLine("Filesize: " + "{0}" + ", duration: " + "{1}" + ", transfer rate: " + "{2}mbit/s ", fileLength, duration.TotalSeconds, ((float)fileLength / (float)duration.TotalSeconds) * 8 / 1000000);
            return file.ToArray();
        }
        /// <summary>
        /// Delete a SPC file in the sourcelocation storagelocation
        /// </summary>
        /// <param name="CmdChannel">communication channel</param>
        /// <param name="storageLocation">storage location</param>
        /// <param name="spcName">file name</param>
        public static void deleteSPC(CommandChannel CmdChannel, uint storageLocation, String spcName)
        {
            // Sends the storage location and the file name in one request, then waits for the
            // acknowledgement before logging success.
            CmdChannel.writeIntAndString(0x21, storageLocation, spcName);
            CmdChannel.readAck();
            SimpleLogger.log.WriteLine("SPC deleted");
        }

        public static void lastOperationStatus(CommandChannel CmdChannel)
        {
            // Sends 0x22 with a zero argument and waits for the acknowledgement; the method
            // returns nothing.
            CmdChannel.writeInt(0x22, 0);
            CmdChannel.readAck();
        }

        public static void deleteSpcOperationStatus(CommandChannel CmdChannel)
        {
            // Same request-and-acknowledge pattern as lastOperationStatus, using 0x23.
            CmdChannel.writeInt(0x23, 0);
            CmdChannel.readAck();
        }

        /// <summary>
        /// Directory is loaded from the device
        /// </summary>
        /// <returns>requested directory as String ended with ;</returns>
        public static byte[] readDirectory(CommandChannel CmdChannel, String Path)
        {
            // Same length-prefixed exchange as readFile, using 6 for the request and 7 and 8 for
            // the first and follow-up blocks. The listing bytes are returned without decoding.
            CmdChannel.writeString(6, Path);

            uint listLength = 0;
            int dataLength = 0;
            byte[] data = CmdChannel.readByteArray(7);
           
            listLength = BitConverter.ToUInt32(data, 0);
            MemoryStream list = new MemoryStream();
            // Logs the announced size and how much of it the first block carries after the
            // four-byte prefix.
            SimpleLogger.log.WriteLine("Listsize: " + "{0}" + ", dataLength: " + "{1}", listLength, (data.Length - 4));


            appendChunk(list, data, 4, listLength);
            dataLength = data.Length - 4;

            while (dataLength < listLength)
            {
                data = CmdChannel.readByteArray(8);
                appendChunk(list, data, 0, listLength);
                dataLength += data.Length;
                // Logs received and announced byte counts together with the size of each follow-up
                // block.
                SimpleLogger.log.WriteLine("Listsize: " + "{0}" + "/" + "{1}" + ", dataLength: " + "{2}", dataLength, listLength, data.Length);
            }

            return list.ToArray();
        }

        /// <summary>
        /// the data [onlineMode] is loaded from the device
        /// </summary>
        /// <returns>byte[] online data</returns>
        public static byte[] readOnlineData(CommandChannel CmdChannel)
        {
            // Sends no request before reading, so the reply must already be expected on the
            // channel. A failure in either read is logged with a timestamp and turns into a null
            // return instead of an exception, so callers have to check for null.
            uint listLength = 0;
            int dataLength = 0;
            
            byte[] data, list;
            try
            {
                data = CmdChannel.readByteArray(25);
            }
            catch (System.Exception e)
            {
                SimpleLogger.log.WriteLine(DateTime.Now.ToString("dd.MM.yyyy-HH:mm:ss.ffff") + " CmdChannel packet Start Exception: " + e.ToString());
                return null;
            }

            listLength = BitConverter.ToUInt32(data, 0);
            // Computed in long so that a prefix of 0xFFFFFFFF plus 4 cannot wrap around as uint
            // arithmetic would.
            long totalLength = (long)listLength + 4;
            MemoryStream received = new MemoryStream();

            appendChunk(received, data, 4, totalLength);
            // The counter starts four below the number of bytes stored, so the loop ends only when
            // the stored bytes reach totalLength, which appendChunk also caps. Example: listLength
            // 20 and a 24-byte first block store 20 bytes with the counter at 16; a 4-byte block
            // brings the store to 24 and the counter to 20, ending the loop.
            dataLength = data.Length - 4 - 4;  
            
            while (dataLength < listLength)
            {
                try
                {
                    data = CmdChannel.readByteArray(32);
                }
                catch (System.Exception e)
                {
                    SimpleLogger.log.WriteLine(DateTime.Now.ToString("dd.MM.yyyy-HH:mm:ss.ffff") + " CmdChannel packet append Exception: " + e.ToString());
                    return null;
                }
                appendChunk(received, data, 0, totalLength);
                dataLength += data.Length;
            }
            byte[] body = received.ToArray();
            // The result is totalLength bytes long; body is copied to its start, and any bytes
            // body does not reach stay zero.
            list = new byte[totalLength];
            Array.Copy(body, 0, list, 0, body.Length);
            return list;
        }

        /// <summary>
        /// content of requested parameter is loaded from the device
        /// </summary>
        /// <returns>as stored in device</returns>
        public static String readParameter(CommandChannel CmdChannel)
        {
            // Reads only the reply, so the caller must already have sent the parameter request.
            // Uses 23 for the first block and 24 for follow-ups, with the same length-prefix rule
            // as readFile.
            uint contentLength = 0;
            int dataLength = 0;

            byte[] data;
            MemoryStream content = new MemoryStream();

            data = CmdChannel.readByteArray(23);

            contentLength = BitConverter.ToUInt32(data, 0);
            appendChunk(content, data, 4, contentLength);
            dataLength = data.Length - 4;

            while (dataLength < contentLength)
            {
                data = CmdChannel.readByteArray(24);
                appendChunk(content, data, 0, contentLength);
                dataLength += data.Length;
            }

            // A UTF8Encoding built this way replaces invalid byte sequences with U+FFFD instead of
            // throwing.
            UTF8Encoding utf8Encoding = new UTF8Encoding();
            return utf8Encoding.GetString(content.ToArray());
        }

        /// <summary>
        /// content of requested parameter is loaded from the device as binaryData
        /// </summary>
        /// <returns>binaryData as Byte[]</returns>
        public static byte[] readParameterAsByteArray(CommandChannel CmdChannel)
        {
            // Same exchange as readParameter, but the payload bytes are returned without decoding.
            uint contentLength = 0;
            int dataLength = 0;

            byte[] data;
            MemoryStream content = new MemoryStream();

            data = CmdChannel.readByteArray(23);

            contentLength = BitConverter.ToUInt32(data, 0);
            appendChunk(content, data, 4, contentLength);
            dataLength = data.Length - 4;
        
            while (dataLength < contentLength)
            {
                data = CmdChannel.readByteArray(24);
                appendChunk(content, data, 0, contentLength);
                dataLength += data.Length;
            }

            return content.ToArray();
        }
        
        /// <summary>
        /// Program is uploaded to the device
        /// </summary>
        /// <param name="CmdChannel">communication channel</param>
        /// <param name="path">target path on the device</param>
        /// <param name="data">file content</param>
        public static void writeFile(CommandChannel CmdChannel, String path, byte[] data)
        {
            DateTime before = DateTime.Now;
            UTF8Encoding utf8Encoding = new UTF8Encoding();
            SimpleLogger.log.WriteLine("Sending File: " + path + " Length: {0}", data.Length);
            byte[] encodedPath = utf8Encoding.GetBytes(path);

            // The path limit keeps the header (4 + path bytes) at 65520 bytes or fewer, so its
            // length fits the ushort passed to writeByteArray. Either limit raises
            // ArgumentException before anything is sent.
            if (encodedPath.Length > 65516 || data.Length > MAX_FILE_LENGTH)
            {
                throw new ArgumentException();
            }

            // Header layout: bytes 0-3 hold data.Length in the machine's byte order, followed by
            // the UTF-8 path with no terminator.
            byte[] cmd = new byte[encodedPath.Length + 4];
            Array.Copy(BitConverter.GetBytes((uint)data.Length), cmd, 4);
            Array.Copy(encodedPath, 0, cmd, 4, encodedPath.Length);

            CmdChannel.writeByteArray(0x12, cmd, 0, (ushort)(cmd.Length));
            // The device must acknowledge the header before any data chunk is sent.
            CmdChannel.readAck();
            SimpleLogger.log.WriteLine("File accepted, starting transmission");
            int sent = 0;
            ushort len = 0;
            while ((data.Length - sent) > 0)
            {
                // Chunks are at most 65520 bytes, the same ceiling as the header: 150,000 bytes go
                // out as 65520, 65520 and 18960. Empty data skips the loop, so only the header and
                // the two acknowledgements are exchanged.
                if ((data.Length - sent) > 65520)
                {
                    len = 65520;
                }
                else
                {
                    len = (ushort)(data.Length - sent);
                }

                SimpleLogger.log.WriteLine("Sending bytes {0}/{1}", sent, data.Length);
                CmdChannel.writeByteArray(0x13, data, sent, len);
                System.Threading.Thread.Sleep(1);//gives the device time to flash
                sent += len;
            }
            SimpleLogger.log.WriteLine("Sent last packet bytes {0}/{1}", sent, data.Length);
            TimeSpan duration = DateTime.Now - before;
            SimpleLogger.log.WriteLine("Filesize: " + "{0}" + ", duration: " + "{1}" + ", transfer rate: " + "{2}mbit/s ", data.Length, duration.TotalSeconds, ((float)(data.Length) / (float)duration.TotalSeconds) * 8 / 1000000);
            SimpleLogger.log.WriteLine("Transmission complete.");
            // A second acknowledgement after the last chunk ends the transfer, and the method
            // returns only after it.
            CmdChannel.readAck();
        }

        /// <summary>
        /// Program is uploaded to the device with a progress call callback handler
        /// </summary>
        /// <param name="CmdChannel">communication channel</param>
        /// <param name="path">target path on the device</param>
        /// <param name="data">file content</param>
        /// <param name="callback">progress handler</param>
        public static void writeFileWithProgress(CommandChannel CmdChannel, String path, byte[] data, ProgressHandler callback)
        {
            // Same exchange as writeFile, with a callback after each chunk.
            DateTime before = DateTime.Now;
            UTF8Encoding utf8Encoding = new UTF8Encoding();
            SimpleLogger.log.WriteLine("Sending File: " + path + " Length: {0}", data.Length);
            byte[] encodedPath = utf8Encoding.GetBytes(path);

            if (encodedPath.Length > 65516 || data.Length > MAX_FILE_LENGTH)
            {
                throw new ArgumentException();
            }

            byte[] cmd = new byte[encodedPath.Length + 4];
            Array.Copy(BitConverter.GetBytes((uint)data.Length), cmd, 4);
            Array.Copy(encodedPath, 0, cmd, 4, encodedPath.Length);
            
            CmdChannel.writeByteArray(0x12, cmd, 0, (ushort)(cmd.Length));
            CmdChannel.readAck();
            SimpleLogger.log.WriteLine("File accepted, starting transmission");
            int sent = 0;
            ushort len = 0;
            while ((data.Length - sent) > 0)
            {
                if ((data.Length - sent) > 65520)
                {
                    len = 65520;
                }
                else
                {
                    len = (ushort)(data.Length - sent);
                }

                SimpleLogger.log.WriteLine("Sending bytes {0}/{1}", sent, data.Length);
                CmdChannel.writeByteArray(0x13, data, sent, len);
                System.Threading.Thread.Sleep(1);//gives the device time to flash
                sent += len;
                // Percentage of the data sent so far, truncated: after the first 65520 of 150,000
                // bytes it is 43, and it ends at 100. Empty data skips the loop, so the callback
                // is not called and this division never runs.
                int progress = (int)(100d * sent / data.Length);
                callback(progress);
            }
            SimpleLogger.log.WriteLine("Sent last packet bytes {0}/{1}", sent, data.Length);
            TimeSpan duration = DateTime.Now - before;
            SimpleLogger.log.WriteLine("Filesize: " + "{0}" + ", duration: " + "{1}" + ", transfer rate: " + "{2}mbit/s ", data.Length, duration.TotalSeconds, ((float)(data.Length) / (float)duration.TotalSeconds) * 8 / 1000000);
            SimpleLogger.log.WriteLine("Transmission complete.");
            CmdChannel.readAck();
        }

        /// <summary>
        /// translates SeldelioComm path conventions to SMCompact path conventions
        /// as long as there are the same always the given value is taken
        /// </summary>
        /// <param name="seldelioCommPath">path given by the via parkercomm interface</param>
        /// <returns>according to device used path</returns>
        public static String seldelioCommToSMCompactPath(String seldelioCommPath, DeviceMode mode)
        {
            // Both branches return the given path unchanged, so the result is the same in every
            // mode. A null path throws NullReferenceException at the Split call.
            seldelioCommPath.Split('/');

            String smcPath = seldelioCommPath;

            if (DeviceMode.ProductionMode == mode)
            {
                return smcPath;
            }
            else
            {
                return smcPath;
            }
        }

        #endregion
    }
}
