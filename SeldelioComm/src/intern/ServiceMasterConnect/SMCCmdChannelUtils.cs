using Seldelio.Comm.Exception;
using System;
using System.IO;
using System.Text;
using System.Threading;

namespace Seldelio.Comm.intern.ServiceMasterConnect
{
    /// <summary>
    /// Utilities for sending/receiving various data to/from the device.
    /// </summary>
    internal static class SMCCmdChannelUtils
    {
        /// <summary>
        /// Maximum value of a 32-bit unsigned integer / the maximum permitted file length.
        /// </summary>
        public const uint MAX_FILE_LENGTH = 0xFFFFFFFF;

        /// <summary>
        /// Writes to the console, not the log; the row label is (i + 1) / 16, so with i = 0 and i =
        /// 16 the rows show 00 and 01.
        /// </summary>
        private static void hexdump(byte[] byteArray, int offset, int length)
        {
            Console.WriteLine("Hexdump length: " + length);
            Console.Write("    ");
            for (int i = 0; i <= 15; ++i)
                Console.Write("{0:d02} ", i);
            Console.WriteLine("\r\n___________________________________________________");
            Console.Write("\r\n");
            for (int i = 0; i < length; ++i)
            {
                if (i % 16 == 0)
                    Console.Write("{0:d02}| ", (i + 1) / 16);
                Console.Write("{0:x02} ", byteArray[offset + i]);
                if ((i + 1) % 16 == 0)
                    Console.Write("\r\n");
            }
            Console.Write("\r\n");
        }

        /// <summary>
        /// Appends received data to a buffer, ensuring the announced total length is not exceeded.
        /// </summary>
        private static void appendData(MemoryStream target, byte[] chunk, int offset, long limit)
        {
            int count = chunk.Length - offset;
            // A negative count means the offset is past the chunk end; limit is compared with the
            // total so far, so a device sending more than it announced is stopped before the
            // buffer grows past the limit.
            if (count < 0 || target.Length + count > limit)
            {
                throw new InvalidDataException("received data exceeds announced length");
            }
            target.Write(chunk, offset, count);
        }

        /// <summary>
        /// Reads a file from the device.
        /// </summary>
        /// <param name="CmdChannel">Command Communication Channel</param>
        /// <param name="Path">file path</param>
        /// <returns>read byte[] array</returns>
        public static byte[] readFile(CommandChannel CmdChannel, string Path)
        {
            // Command 9 requests the file; the first reply starts with a 4-byte little-endian
            // length, then file data.
            CmdChannel.writeString(9, Path);
            uint filesize = 0;
            int datalength = 0;
            DateTime start = DateTime.Now;            

            // read first response to determine file length
            byte[] recieved_data;
            recieved_data = CmdChannel.readByteArray(16);
            // If the announced size is 0 the loop does not run and an empty array is returned,
            // unless the first reply already holds extra bytes, which appendData rejects.
            filesize = BitConverter.ToUInt32(recieved_data, 0);
            MemoryStream FILE = new MemoryStream();
            appendData(FILE, recieved_data, 4, filesize);
            datalength = recieved_data.Length - 4;

            // Reads chunks until the announced size is reached; datalength is an int, so it can
            // only count up to int.MaxValue even though the size is a uint.
            while (datalength < filesize)
            {
                recieved_data = null;
                try
                {
                    recieved_data = CmdChannel.readByteArray(17);
                }
                catch(System.Exception e)
                {
                    SimpleLogger.log.WriteLine(e);
                    // Rethrowing with "throw e" resets the stack trace to this line; the original
                    // trace is kept only in the log line above.
                    throw e;
                }
                appendData(FILE, recieved_data, 0, filesize);
                datalength += recieved_data.Length;
            }
            TimeSpan duration = DateTime.Now - start;
            // Rate in megabits per second, e.g. 2,000,000 bytes in 4 s gives 2,000,000 / 4 * 8 /
            // 1,000,000 = 4.
            SimpleLogger.log.WriteLine("Filesize: {0}, duration: {1}, transfer rate: {2}mbit/s ", filesize, duration.TotalSeconds, (((float)filesize / (float)duration.TotalSeconds)*8f) / 1000000f);

            return FILE.ToArray();
        }

        /// <summary>
        /// Reads a file from the device and update progress via callback
        /// </summary>
        /// <param name="CmdChannel">Command communication channel</param>
        /// <param name="Path">file path</param>
        /// <param name="callback">function called with progress in percent</param>
        /// <returns>read byte[] array</returns>
        public static byte[] readFileWithProgress(CommandChannel CmdChannel, string Path, ProgressHandler callback)
        {
            CmdChannel.writeString(9, Path);
            uint filesize = 0;
            int datalength = 0;
            DateTime start = DateTime.Now;

            // read first response to determine file length
            byte[] recieved_data;
            recieved_data = CmdChannel.readByteArray(16);
            filesize = BitConverter.ToUInt32(recieved_data, 0);
            MemoryStream FILE = new MemoryStream();
            appendData(FILE, recieved_data, 4, filesize);
            datalength = recieved_data.Length - 4;

            while (datalength < filesize)
            {
                recieved_data = null;
                try
                {
                    recieved_data = CmdChannel.readByteArray(17);
                }
                catch (System.Exception e)
                {
                    SimpleLogger.log.WriteLine(e);
                    throw e;
                }
                appendData(FILE, recieved_data, 0, filesize);
                datalength += recieved_data.Length;

                // Percent is taken from bytes received so far, e.g. 30,000 of 120,000 gives 25; it
                // is reported after each chunk, not after the first reply.
                int percent = (int)((100.0 * datalength) / filesize);
                callback(percent);
            }
            TimeSpan duration = DateTime.Now - start;
            SimpleLogger.log.WriteLine("Filesize: {0}, duration: {1}, transfer rate: {2}mbit/s ", filesize, duration.TotalSeconds, (((float)filesize / (float)duration.TotalSeconds) * 8f) / 1000000f);

            return FILE.ToArray();
        }


        /// <summary>
        /// Deletes a SPC from the device
        /// </summary>
        /// <param name="CmdChannel">Command communication channel</param>
        /// <param name="storageLocation">sorage location from tank device</param>
        /// <param name="spcName">spc name</param>
        public static void deleteSPC(CommandChannel CmdChannel, uint storageLocation, string spcName)
        {
            // send request
            CmdChannel.writeIntAndString(33, storageLocation, spcName);
            CmdChannel.readAck();

            SimpleLogger.log.WriteLine("SPC deleted");
        }

        /// <summary>
        /// Checks for last operation status
        /// </summary>
        /// <param name="CmdChannel">Command communication channel</param>
        public static void lastOperationStatus(CommandChannel CmdChannel)
        {
            CmdChannel.writeInt(34, 0);
            CmdChannel.readAck();
        }

        /// <summary>
        /// Checks for delete SPC operation status
        /// </summary>
        /// <param name="CmdChannel">Command communication channel</param>
        public static void deleteSpcOperationStatus(CommandChannel CmdChannel)
        {
            CmdChannel.writeInt(35, 0);
            CmdChannel.readAck();
        }

        /// <summary>
        /// Reads directory entries.
        /// </summary>
        /// <param name="CmdChannel">Command communication channel</param>
        /// <param name="Path">file path</param>
        /// <returns>read byte[] array</returns>
        public static byte[] readDirectory(CommandChannel CmdChannel, string Path)
        {
            // Send request
            CmdChannel.writeString(6, Path);

            uint listsize = 0;
            int datalength = 0;

            // read first response to determine list length
            byte[] recieved_data = CmdChannel.readByteArray(7);

            // Same length-prefixed layout as readFile, but with reply codes 7 for the first part
            // and 8 for the rest.
            listsize = BitConverter.ToUInt32(recieved_data, 0);
            MemoryStream DIRLIST = new MemoryStream();
            SimpleLogger.log.WriteLine("Listsize: {0}, dataLength: {1}", listsize, recieved_data.Length - 4);
            appendData(DIRLIST, recieved_data, 4, listsize);
            datalength = recieved_data.Length - 4;
            while (datalength < listsize)
            {
                recieved_data = CmdChannel.readByteArray(8);

                appendData(DIRLIST, recieved_data, 0, listsize);
                datalength += recieved_data.Length;
                SimpleLogger.log.WriteLine("Listsize: {0}/{1}, dataLength: {2}", datalength, listsize, recieved_data.Length);
            }
            return DIRLIST.ToArray();
        }

        /// <summary>
        /// Reads data in online mode.
        /// </summary>
        /// <param name="CmdChannel">Command communication channel</param>
        /// <returns>read byte[] array</returns>
        public static byte[] readOnlineData(CommandChannel CmdChannel)
        {
            uint datasize = 0;
            int datalength = 0;
            byte[] recieved_data;
            MemoryStream ONLINEDATA;
            // Read first response to determine file length
            try
            {
                // Failures here are logged and turned into a null return instead of an exception,
                // so callers must check for null.
                recieved_data = CmdChannel.readByteArray(25);
            }
            catch (System.Exception e)
            {                
                SimpleLogger.log.WriteLine(DateTime.Now.ToString("dd.MM.yyyy-HH:mm:ss.ffff") + " CmdChannel packet Start Exception: " + e.ToString());
                return null;
            }

            datasize = BitConverter.ToUInt32(recieved_data, 0);
            ONLINEDATA = new MemoryStream();
            // Unlike the other reads, the limit is datasize + 4 and the count starts at length
            // minus 8, so this reply is taken to carry a second 4-byte field after the length,
            // which is kept in the returned data.
            appendData(ONLINEDATA, recieved_data, 4, (long)datasize + 4);
            datalength = recieved_data.Length - 4 - 4;

            while (datalength < datasize)
            {
                try
                {
                    recieved_data = CmdChannel.readByteArray(32);
                }
                catch (System.Exception e)
                {
                    SimpleLogger.log.WriteLine(DateTime.Now.ToString("dd.MM.yyyy-HH:mm:ss.ffff") + " CmdChannel packet append Exception: " + e.ToString());
                    return null;
                }
                // A read failure part way returns null and drops what was already collected.
                appendData(ONLINEDATA, recieved_data, 0, (long)datasize + 4);
                datalength += recieved_data.Length;
            }
            return ONLINEDATA.ToArray();
        }

        /// <summary>
        /// Reads a device parameter.
        /// </summary>
        /// <param name="CmdChannel">Command communication channel</param>
        /// <returns>read device parameter</returns>
        public static string readParameter(CommandChannel CmdChannel)
        {
            uint listsize = 0;
            int datalength = 0;

            // read first response to determine parameter length
            byte[] recieved_data = CmdChannel.readByteArray(23);

            // Parameter replies use 23 for the first part and 24 for the rest; the text is decoded
            // only after all parts have arrived.
            listsize = BitConverter.ToUInt32(recieved_data, 0);
            MemoryStream PARALIST = new MemoryStream();
            appendData(PARALIST, recieved_data, 4, listsize);
            datalength = recieved_data.Length - 4;

            while (datalength < listsize)
            {
                recieved_data = CmdChannel.readByteArray(24);
                appendData(PARALIST, recieved_data, 0, listsize);
                datalength += recieved_data.Length;
            }
            UTF8Encoding encoding = new UTF8Encoding();
            return encoding.GetString(PARALIST.ToArray());
        }

        /// <summary>
        /// Reads a device parameter
        /// </summary>
        /// <param name="CmdChannel">Command communication channel</param>
        /// <returns>read device parameter as byte[] array without conversion</returns>
        public static byte[] readParameterAsByteArray(CommandChannel CmdChannel)
        {
            uint listsize = 0;
            int datalength = 0;

            // read first response to determine parameter length
            byte[] recieved_data = CmdChannel.readByteArray(23);

            listsize = BitConverter.ToUInt32(recieved_data, 0);
            MemoryStream PARALIST = new MemoryStream();
            appendData(PARALIST, recieved_data, 4, listsize);
            datalength = recieved_data.Length - 4;

            while (datalength < listsize)
            {
                recieved_data = CmdChannel.readByteArray(24);
                appendData(PARALIST, recieved_data, 0, listsize);
                datalength += recieved_data.Length;
            }
            return PARALIST.ToArray();
        }

        /// <summary>
        /// Writes a file to the device.
        /// </summary>
        /// <param name="CmdChannel">Command communication channel</param>
        /// <param name="path">file path</param>
        /// <param name="data">data to write as byte[] array</param>
        public static void writeFile(CommandChannel CmdChannel, string path, byte[] data)
        {
            DateTime start = DateTime.Now;

            UTF8Encoding encoding = new UTF8Encoding();
            SimpleLogger.log.WriteLine("Sending File: " + path + " Length: {0}", data.Length);
            byte[] bytepath = encoding.GetBytes(path);
            // 65516 plus the 4-byte length prefix is 65520, the largest packet used here, so the
            // header still fits one packet. data.Length is an int, so the length check can never
            // fail.
            if (bytepath.Length > 65516 || data.Length > MAX_FILE_LENGTH)
            {
                throw new ArgumentException();
            }

            byte[] senddata = new byte[bytepath.Length + 4];
            Array.Copy(BitConverter.GetBytes((uint)data.Length), senddata, 4);
            Array.Copy(bytepath, 0, senddata, 4, bytepath.Length);
            // The header is the file length as 4 little-endian bytes followed by the UTF-8 path;
            // the device must acknowledge before any data is sent.
            CmdChannel.writeByteArray(18, senddata, 0, (ushort)senddata.Length);
            CmdChannel.readAck();

            SimpleLogger.log.WriteLine("File accepted, starting transmission");

            int sendPos = 0;
            ushort packetLength = 0;
            while ((data.Length - sendPos) > 0)
            {
                // Data goes in packets of at most 65520 bytes, e.g. 150,000 bytes go as 65520,
                // 65520 and 18960.
                packetLength = (data.Length - sendPos) > 65520 ? (ushort)65520 : (ushort)(data.Length - sendPos);
                SimpleLogger.log.WriteLine("Sending bytes {0}/{1}", sendPos, data.Length);
                CmdChannel.writeByteArray(19, data, sendPos, packetLength);
                // give pump a litte bit time to store data, because there is a high chance that
                // data is transfered faster as the UsbChannels or the pump it self can handle.
                Thread.Sleep(1);
                sendPos += packetLength;
            }
            SimpleLogger.log.WriteLine("Sent last packet bytes {0}/{1}", sendPos, data.Length);

            TimeSpan duration = DateTime.Now - start;
            SimpleLogger.log.WriteLine("Filesize: {0}, duration: {1}, transfer rate: {2}mbit/s ",data.Length, duration.TotalSeconds, ((data.Length / (float)duration.TotalSeconds) * 8f) / 1000000f);
            SimpleLogger.log.WriteLine("Transmission complete.");
            // The last acknowledge confirms the whole file; it is awaited only after all packets
            // are sent, none are acknowledged one by one.
            CmdChannel.readAck();
        }

        /// <summary>
        /// Writes a file to the device.
        /// </summary>
        /// <param name="CmdChannel">Command communication channel</param>
        /// <param name="path">file path</param>
        /// <param name="data">data to write as byte[] array</param>
        /// <param name="callback">function called with progress in percent</param>
        public static void writeFileWithProgress(CommandChannel CmdChannel, string path, byte[] data, ProgressHandler callback)
        {
            DateTime start = DateTime.Now;

            UTF8Encoding encoding = new UTF8Encoding();
            SimpleLogger.log.WriteLine("Sending File: " + path + " Length: {0}", data.Length);
            byte[] bytepath = encoding.GetBytes(path);

            // for the USB-command set this is the only possible restriction
            if (bytepath.Length > 65516 || data.Length > MAX_FILE_LENGTH) {
                throw new ArgumentException();
            }

            byte[] senddata = new byte[bytepath.Length + 4];
            Array.Copy(BitConverter.GetBytes((uint)data.Length), senddata, 4);
            Array.Copy(bytepath, 0, senddata, 4, bytepath.Length);
            CmdChannel.writeByteArray(18, senddata, 0, (ushort)senddata.Length);
            CmdChannel.readAck();

            SimpleLogger.log.WriteLine("File accepted, starting transmission");

            int sendPos = 0;
            ushort packetLength = 0;
            while ((data.Length - sendPos) > 0)
            {
                packetLength = (data.Length - sendPos) > 65520 ? (ushort)65520 : (ushort)(data.Length - sendPos);
                SimpleLogger.log.WriteLine("Sending bytes {0}/{1}", sendPos, data.Length);
                CmdChannel.writeByteArray(19, data, sendPos, packetLength);
                // give pump a litte bit time to store data, because there is a high chance that
                // data is transfered faster as the UsbChannels or the pump it self can handle.
                Thread.Sleep(1);
                sendPos += packetLength;
                // Percent from bytes sent, e.g. after the first of three packets of a 150,000-byte
                // file it is 43; an empty file sends no packets and never calls the callback.
                int percent = (int)((100.0 * sendPos) / data.Length);
                callback(percent);
            }
            SimpleLogger.log.WriteLine("Sent last packet bytes {0}/{1}", sendPos, data.Length);

            TimeSpan duration = DateTime.Now - start;
            SimpleLogger.log.WriteLine("Filesize: {0}, duration: {1}, transfer rate: {2}mbit/s ", data.Length, duration.TotalSeconds, ((data.Length / (float)duration.TotalSeconds) * 8f) / 1000000f);
            SimpleLogger.log.WriteLine("Transmission complete.");
            CmdChannel.readAck();
        }

        public static string seldelioCommToSMCPath(string seldelioCommPath, DeviceMode mode)
        {
            // The path is returned unchanged for every mode; the split result is not used.
            string[] words = seldelioCommPath.Split('/');
            string correctedPath = seldelioCommPath;

            return correctedPath;
        }
    }
}
