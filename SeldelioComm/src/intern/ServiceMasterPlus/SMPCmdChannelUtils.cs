/*
 * Helpers that run the multi-packet transfers of the command channel. The readers take a first
 * packet whose leading four bytes, read with BitConverter in host byte order, announce the total
 * size, then append follow-up packets until that size is reached and reject any packet that would
 * overrun it. readFile, readDirectory and readParameter throw IOException on a bad packet, while
 * readOnlineData logs and returns null. The writers send a size-plus-path header, wait for an
 * acknowledgement, stream the data in chunks and wait for a final acknowledgement.
 * seldelioCommToSMPPath turns library-side paths into device paths for each device mode.
 */
using System.Text;
using System;
using System.IO;
using System.IO.Compression;
using Seldelio.Comm.intern.Http.Element;
using Seldelio.Comm.intern.Http;

namespace Seldelio.Comm.intern.ServiceMasterPlus
{
    static class SMPCmdChannelUtils
    {
        public const UInt32 MAX_FILE_LENGTH = uint.MaxValue;
        private static void hexdump(byte[] byteArray, int offset, int length)
        {
            System.Console.WriteLine("Hexdump length: " + length.ToString());
            System.Console.Write("    ");
            for (int i = 0; i <= 0x0f; i++)
            {
                System.Console.Write("{0:d02} ", i);
            }
            System.Console.WriteLine("\r\n___________________________________________________");
            System.Console.Write("\r\n");

            for (int i = 0; i < length; i++)
            {
                if ((i) % 16 == 0)
                {
                    System.Console.Write("{0:d02}| ", ((i + 1) / 16));
                }
                System.Console.Write("{0:x02} ", byteArray[offset + i]);
                if ((i + 1) % 16 == 0)
                {
                    System.Console.Write("\r\n");
                }
            }
            System.Console.Write("\r\n");
        }

        /// <summary>
        /// Sends the path with code 9, then reads the first packet with code 16 and follow-ups with
        /// code 17. Example: an announced size of 10000 with 4000 data bytes in the first packet
        /// leaves readBytes at 4000, and the loop runs until follow-up packets supply the other
        /// 6000; a follow-up longer than what remains throws.
        /// </summary>
        public static byte[] readFile(CommandChannel CmdChannel, string Path)
        {
            CmdChannel.writeString(9, Path);

            UInt32 fileSize = 0, readBytes = 0;
            byte[] uncheckedData = CmdChannel.readByteArray(16);
            if (uncheckedData == null || uncheckedData.Length < 4)
                throw new IOException();
            fileSize = BitConverter.ToUInt32(uncheckedData, 0);
            // The first packet may not carry more data than announced. A size of zero with only
            // the four size bytes yields an empty array and skips the loop.
            if (uncheckedData.Length - 4 > fileSize)
                throw new IOException();
            byte[] packageData = new byte[fileSize];
            SimpleLogger.log.WriteLine("Filesize: {0}, dataLength: {1}", fileSize, uncheckedData.Length - 4);
            Array.Copy(uncheckedData, 4, packageData, 0, uncheckedData.Length - 4);
            readBytes = (uint)(uncheckedData.Length - 4);

            while (readBytes < fileSize)
            {
                uncheckedData = null;
                try
                {
                    uncheckedData = CmdChannel.readByteArray(17);
                }
                catch (System.Exception ex)
                {
                    SimpleLogger.log.WriteLine(ex);
                    throw ex;
                }

                // fileSize - readBytes is the remaining count; readBytes never exceeds fileSize
                // inside the loop, so the unsigned subtraction cannot wrap.
                if (uncheckedData == null || uncheckedData.Length > fileSize - readBytes)
                    throw new IOException();
                Array.Copy(uncheckedData, 0, packageData, readBytes, uncheckedData.Length);
                readBytes += (uint)uncheckedData.Length;
                SimpleLogger.log.WriteLine("Filesize: {0}/{1}, dataLength: {2}", readBytes, fileSize, uncheckedData.Length);
            }

            return packageData;
        }

        /// <summary>
        /// Same framing as readFile, with code 6 for the request and codes 7 and 8 for the first
        /// and following packets; the listing is returned as raw bytes, undecoded.
        /// </summary>
        public static byte[] readDirectory(CommandChannel CmdChannel, string Path)
        {
            CmdChannel.writeString(6, Path);

            UInt32 listSize = 0, readBytes = 0;
            byte[] uncheckedData = CmdChannel.readByteArray(7);
            if (uncheckedData == null || uncheckedData.Length < 4)
                throw new IOException();
            listSize = BitConverter.ToUInt32(uncheckedData, 0);
            if (uncheckedData.Length - 4 > listSize)
                throw new IOException();
            byte[] packageData = new byte[listSize];
            SimpleLogger.log.WriteLine("Listsize: {0}, dataLength: {1}", listSize, uncheckedData.Length - 4);

            Array.Copy(uncheckedData, 4, packageData, 0, uncheckedData.Length - 4);
            readBytes = (uint)(uncheckedData.Length - 4);

            while (readBytes < listSize)
            {
                uncheckedData = CmdChannel.readByteArray(8);
                if (uncheckedData == null || uncheckedData.Length > listSize - readBytes)
                    throw new IOException();
                Array.Copy(uncheckedData, 0, packageData, readBytes, uncheckedData.Length);
                readBytes += (uint)uncheckedData.Length;
                SimpleLogger.log.WriteLine("Listsize: {0}/{1}, dataLength: {2}", readBytes, listSize, uncheckedData.Length);
            }

            return packageData;
        }

        /// <summary>
        /// Writes no request; it reads a first packet with code 25 and follow-ups with code 32.
        /// Unlike the other readers, every failure is logged and reported as null, and the buffer
        /// is four bytes longer than the announced size.
        /// </summary>
        public static byte[] readOnlineData(CommandChannel CmdChannel)
        {
            UInt32 listSize = 0, readBytes = 0;
            byte[] uncheckedData, packageData;
            try
            {
                uncheckedData = CmdChannel.readByteArray(25);
            }
            catch (System.Exception e)
            {
                SimpleLogger.log.WriteLine(System.DateTime.Now.ToString("dd.MM.yyyy-HH:mm:ss.ffff") + " CmdChannel packet Start Exception: " + e.ToString());
                return null;
            }

            if (uncheckedData == null || uncheckedData.Length < 4)
            {
                SimpleLogger.log.WriteLine(System.DateTime.Now.ToString("dd.MM.yyyy-HH:mm:ss.ffff") + " CmdChannel packet Start has invalid length");
                return null;
            }
            listSize = BitConverter.ToUInt32(uncheckedData, 0);
            // Rejects a size that would overflow listSize + 4, and a first packet holding more
            // than the listSize + 4 byte buffer can take.
            if (listSize > uint.MaxValue - 4 || uncheckedData.Length - 4 > (long)listSize + 4)
            {
                SimpleLogger.log.WriteLine(System.DateTime.Now.ToString("dd.MM.yyyy-HH:mm:ss.ffff") + " CmdChannel packet Start has invalid size");
                return null;
            }
            packageData = new byte[listSize + 4];
            Array.Copy(uncheckedData, 4, packageData, 0, uncheckedData.Length - 4);
            // All bytes after the size field land at the start of the buffer, but readBytes counts
            // four fewer, so the announced size leaves out those first four payload bytes.
            // Example: listSize 100 and a 28-byte first packet copy 24 bytes and set readBytes to
            // 20, and the next chunk lands at offset 24.
            readBytes = (uint)(uncheckedData.Length - 4 - 4);

            while (readBytes < listSize)
            {

                try
                {
                    uncheckedData = CmdChannel.readByteArray(32);
                }
                catch (System.Exception e)
                {
                    SimpleLogger.log.WriteLine(System.DateTime.Now.ToString("dd.MM.yyyy-HH:mm:ss.ffff") + " CmdChannel packet append Exception: " + e.ToString());
                    return null;
                }

                if (uncheckedData == null || uncheckedData.Length > listSize - readBytes)
                {
                    SimpleLogger.log.WriteLine(System.DateTime.Now.ToString("dd.MM.yyyy-HH:mm:ss.ffff") + " CmdChannel packet append exceeds announced size");
                    return null;
                }
                // The +4 places follow-up data behind the four uncounted leading bytes.
                Array.Copy(uncheckedData, 0, packageData, readBytes + 4, uncheckedData.Length);
                readBytes += (uint)uncheckedData.Length;
            }

            return packageData;
        }

        /// <summary>
        /// Reads a UTF-8 string in the same framing, with code 23 for the first packet and 24 for
        /// follow-ups; it writes no request itself.
        /// </summary>
        public static string readParameter(CommandChannel CmdChannel)
        {
            UInt32 listSize = 0, readBytes = 0;
            byte[] uncheckedData = CmdChannel.readByteArray(23);
            if (uncheckedData == null || uncheckedData.Length < 4)
                throw new IOException();
            listSize = BitConverter.ToUInt32(uncheckedData, 0);
            if (uncheckedData.Length - 4 > listSize)
                throw new IOException();
            byte[] packageData = new byte[listSize];
            Array.Copy(uncheckedData, 4, packageData, 0, uncheckedData.Length - 4);
            readBytes = (uint)(uncheckedData.Length - 4);

            while (readBytes < listSize)
            {
                uncheckedData = CmdChannel.readByteArray(24);
                if (uncheckedData == null || uncheckedData.Length > listSize - readBytes)
                    throw new IOException();
                Array.Copy(uncheckedData, 0, packageData, readBytes, uncheckedData.Length);
                readBytes += (uint)uncheckedData.Length;
            }

            return new UTF8Encoding().GetString(packageData);
        }

        /// <summary>
        /// Uploads data to path in three phases: a header with code 18, the content in chunks with
        /// code 19, then a final acknowledgement. A refused header makes readAck throw before any
        /// content is sent.
        /// </summary>
        public static void writeFile(CommandChannel CmdChannel, string path, byte[] data)
        {
            UTF8Encoding Utf8Enc = new UTF8Encoding();
            SimpleLogger.log.WriteLine("Sending File: "+path+" Length: {0}", data.Length);

            Byte[] encData = Utf8Enc.GetBytes(path);
            // The header is the four-byte length plus the UTF-8 path. Capping the path at 0xFFF0 -
            // 4 bytes keeps the header within 0xFFF0 bytes, which also fits the ushort length
            // passed to writeByteArray.
            if (encData.Length > 0xFFF0 - 4 || data.Length > uint.MaxValue)
                throw new ArgumentException();
            Byte[] mainBuf = new byte[encData.Length + 4];

            // Header layout: bytes 0-3 hold the content length in host byte order, and the path
            // follows from byte 4 with no terminator.
            Array.Copy(BitConverter.GetBytes((UInt32)data.Length), mainBuf, 4);
            Array.Copy(encData, 0, mainBuf, 4, encData.Length);

            CmdChannel.writeByteArray(18, mainBuf, 0, (ushort)mainBuf.Length);
            CmdChannel.readAck();
            SimpleLogger.log.WriteLine("File accepted, starting transmission");

            int bytesSent = 0;
            UInt16 bytesToSend = 0;
            while ((data.Length - bytesSent) > 0)
            {
                // Chunks are at most 0xFFF0 (65520) bytes. Example: 150000 bytes go out as 65520,
                // 65520 and 18960. Empty data sends no chunk but still waits for the final
                // acknowledgement.
                bytesToSend = (data.Length - bytesSent) > 0xFFF0 ? (UInt16)0xFFF0 : (UInt16)(data.Length - bytesSent);
                SimpleLogger.log.WriteLine("Sending bytes {0}/{1}", bytesSent, data.Length);
                CmdChannel.writeByteArray(19, data, bytesSent, bytesToSend);
                bytesSent += bytesToSend;
            }
            SimpleLogger.log.WriteLine("Transmission complete.");

            CmdChannel.readAck();
        }

        /// <summary>
        /// Same protocol and chunking as writeFile, and it also reports progress to callback after
        /// each chunk.
        /// </summary>
        public static void writeFileWithProgress(CommandChannel CmdChannel, String path, byte[] data, ProgressHandler callback)
        {
            UTF8Encoding Utf8Enc = new UTF8Encoding();
            SimpleLogger.log.WriteLine("Sending File: " + path + " Length: {0}", data.Length);

            Byte[] encData = Utf8Enc.GetBytes(path);
            if (encData.Length > 0xFFF0 - 4 || data.Length > uint.MaxValue)
                throw new ArgumentException();
            Byte[] mainBuf = new byte[encData.Length + 4];

            Array.Copy(BitConverter.GetBytes((UInt32)data.Length), mainBuf, 4);
            Array.Copy(encData, 0, mainBuf, 4, encData.Length);

            CmdChannel.writeByteArray(18, mainBuf, 0, (ushort)mainBuf.Length);
            CmdChannel.readAck();
            SimpleLogger.log.WriteLine("File accepted, starting transmission");

            int bytesSent = 0;
            UInt16 bytesToSend = 0;
            while ((data.Length - bytesSent) > 0)
            {
                bytesToSend = (data.Length - bytesSent) > 0xFFF0 ? (UInt16)0xFFF0 : (UInt16)(data.Length - bytesSent);
                SimpleLogger.log.WriteLine("Sending bytes {0}/{1}", bytesSent, data.Length);
                CmdChannel.writeByteArray(19, data, bytesSent, bytesToSend);
                bytesSent += bytesToSend;
                // Truncated share of bytes sent. Example: for 150000 bytes the callback receives
                // 43, 87 and 100. For empty data the loop never runs, so neither the callback nor
                // the division is reached.
                Int32 percentage = (Int32)(100.0 * bytesSent / data.Length);
                callback(percentage);
            }
            SimpleLogger.log.WriteLine("Transmission complete.");

            CmdChannel.readAck();
        }

        /// <summary>
        /// Splits the path on '/' and uses the first two segments together as the key; an unknown
        /// pair throws DirectoryNotFoundException. Production mode ignores any further segments,
        /// parameter mode appends them, and any other mode returns an empty string.
        /// </summary>
        public static string seldelioCommToSMPPath(string seldelioCommPath, DeviceMode mode)
        {
            String[] commPath = seldelioCommPath.Split('/');
            String retPath = "";

            // A single segment such as "Settings" cannot form a key.
            if (commPath.Length < 2)
                throw new DirectoryNotFoundException();

            switch (mode)
            {
                case DeviceMode.ProductionMode:
                    if (commPath.Length > 1)
                    {
                        switch (commPath[0] + "/" + commPath[1])
                        {
                            case "Production/DefaultSettings.xml": retPath = "smp://default_settings"; break;
                            case "Production/PrivateLanguage.xml": retPath = "smp://privlanguage"; break;
                            case "SensorList/SensorList.xml": retPath = "smp://sensorlist"; break;
                            case "Production/PrivateSettings.xml": retPath = "smp://privsettings"; break;

                            case "Production/Production.xml": retPath = "smp://private/Production"; break;
                            case "Production/AppManager.jpg": retPath = "smp://private/AppManager.jpg"; break;
                            case "Production/AppManagerUpd.jpg": retPath = "smp://private/AppManagerUpd.jpg"; break;
                            case "Production/splash.jpg": retPath = "smp://private/splash.jpg"; break;


                            default: throw new DirectoryNotFoundException();
                        }
                        
                    }
                    break;
                case DeviceMode.ParameterMode:
                    if (commPath.Length > 1)
                    {
                        switch (commPath[0] + "/" + commPath[1])
                        {
                            case "Projects/Current": retPath = "smp://currentproject"; break;
                            case "Projects/SD": retPath = "smp://projects_sd"; break;
                            case "Measurements/SD": retPath = "smp://measurements_sd"; break;
                            case "Pictures/SD": retPath = "smp://picture_sd"; break;
                            case "Projects/USB": retPath = "smp://projects_usb"; break;
                            case "Measurements/USB": retPath = "smp://measurements_usb"; break;
                            case "Pictures/USB": retPath = "smp://picture_usb"; break;
                            case "Projects/FLASH": retPath = "smp://projects_flash"; break;
                            case "Measurements/FLASH": retPath = "smp://measurements_flash"; break;
                            case "Pictures/FLASH": retPath = "smp://picture_flash"; break;
                            case "Language/Language.xml": retPath = "smp://language"; break;
                            case "Settings/Settings.xml": retPath = "smp://settings"; break;
                            case "Firmware/ApplicationCab.cab": retPath = "file://ApplicationCab.cab"; break;
                            case "Firmware/LpcCab.cab": retPath = "file://LpcCab.cab"; break;
                            case "Firmware/OsCab.cab": retPath = "file://OsCab.cab"; break;
                            default: throw new DirectoryNotFoundException();
                        }
                    }
                    if (commPath.Length > 2)
                    {
                        if (commPath[2] == "Project.xml")
                            return retPath;
                        for (int i = 2; i < commPath.Length; i++)
                        {
                            retPath += "/" + commPath[i];
                        }
                    }
                    break;
            }
            return retPath;
        }
    }
}
