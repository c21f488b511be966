/*
 * Carries out the device's parameter-mode file and command operations over one shared
 * CommandChannel. Each public method first checks the disposed flag. Most then map the caller's
 * path with seldelioCommToSMCPath in ParameterMode and hand the transfer to SMCCmdChannelUtils.
 * readDirectory adds its own decoding: it turns the returned UTF-8 listing into rows split on
 * newlines, each row holding four tab-separated columns (name, size, date, type). readCborFile
 * chooses between a device-memory parameter read and an ordinary file read, based on the
 * translated path.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using CommandList = Seldelio.Comm.intern.Command;

namespace Seldelio.Comm.intern.ServiceMasterConnect
{
    public class SMCParameterModeImpl : MarshalByRefObject, IParameterMode
    {

        #region Fields

        /// <summary>
        /// Every operation writes its command to this channel and reads the reply from it, so the
        /// writes and reads within a method must stay paired in the order shown.
        /// </summary>
        private CommandChannel m_CommandChannel;
        /// <summary>
        /// Set only by Dispose and never cleared. Once it is set, every public method throws
        /// InvalidOperationException before touching the channel.
        /// </summary>
        private bool m_disposed = false;

        
        #endregion

        #region Ctors

        public SMCParameterModeImpl(CommandChannel channel)
        {
            m_CommandChannel = channel;
        }
                     
        #endregion

        #region Methods

        /// <summary>
        /// Marks the object as unusable but leaves the command channel open.
        /// </summary>
        public void Dispose()
        {
            m_disposed = true;
        }

        public byte[] readBinaryFile(String path)
        {
            if (m_disposed)
            {
                throw new System.InvalidOperationException("parameter mode not active");
            }

            // The caller's path is translated for parameter mode before the read. The whole file
            // comes back as one byte array.
            return SMCCmdChannelUtils.readFile(m_CommandChannel, SMCCmdChannelUtils.seldelioCommToSMCPath(path, DeviceMode.ParameterMode));
        }

        public byte[] readBinaryFileWithProgress(String path, ProgressHandler callback)
        {
            if (m_disposed)
            {
                throw new System.InvalidOperationException("parameter mode not active");
            }

            // The progress callback is passed straight through to the utility read. Any reporting
            // happens there.
            return SMCCmdChannelUtils.readFileWithProgress(m_CommandChannel, SMCCmdChannelUtils.seldelioCommToSMCPath(path, DeviceMode.ParameterMode), callback);
        }


        public FileListProvider readDirectory(String path)
        {
            if (m_disposed)
            {
                throw new System.InvalidOperationException("parameter mode not active");
            }

            // Encode current directory path.
            UTF8Encoding encoding = new UTF8Encoding();
            string directoryListString;
            try
            {
                // A FileNotFoundException from the listing call is rethrown as
                // DirectoryNotFoundException, so callers see a missing directory. Other exceptions
                // propagate unchanged.
                directoryListString = encoding.GetString(SMCCmdChannelUtils.readDirectory(m_CommandChannel, SMCCmdChannelUtils.seldelioCommToSMCPath(path, DeviceMode.ParameterMode)));
            }
            catch (System.IO.FileNotFoundException)
            {
                throw new System.IO.DirectoryNotFoundException();
            }
            
            // Decode into a list of string (row by row)
            String[] rows = Regex.Split(directoryListString, @"\n");
            // The date column is parsed with German culture rules, so a day-first date with dot
            // separators is expected. Other layouts throw and are handled by the per-row catch.
            System.Globalization.CultureInfo culture = new System.Globalization.CultureInfo("de-DE");

            List<ParameterFileMetaData> completeList = new List<ParameterFileMetaData>();
            // Rows are parsed one at a time. If a row throws, the exception and then the raw row
            // text are logged, the row is skipped, and the remaining rows are still processed. For
            // example, a size column of "abc" makes Convert.ToUInt32 throw FormatException, and
            // only that entry is lost.
            foreach (string row in rows)
            {
                try
                {
                    // Decode informaiotn field in every row
                    string[] columnInfo = Regex.Split(row, "\t");
                    // Rows without exactly four columns, such as a trailing empty line, are
                    // skipped silently.
                    if (columnInfo.Length == 4)
                    {

                        ParameterFileMetaData rowListEntry = new ParameterFileMetaData();
                        rowListEntry.name = columnInfo[0];
                        rowListEntry.size = Convert.ToUInt32(columnInfo[1]);
                        rowListEntry.dateTime = DateTime.Parse(columnInfo[2], culture);
                        // Only the exact text "FILE" gives FileType.File; any other value in the
                        // fourth column becomes Directory.
                        rowListEntry.type = columnInfo[3] == "FILE" ? FileType.File : FileType.Directory;
                        
                        completeList.Add(rowListEntry);
                    }
                }
                catch(System.Exception e)
                {
                    SimpleLogger.log.WriteLine(e.ToString());
                    SimpleLogger.log.WriteLine(row);
                }
            }
            
            FileListProvider retSurface = new FileListProvider(completeList);
            // The raw listing text is kept alongside the parsed entries.
            retSurface.setXmlString(directoryListString);
            return retSurface;
        }

        public String readXMLFile(String path)
        {
            if (m_disposed)
            {
                throw new System.InvalidOperationException("parameter mode not active");
            }

            // The file is read in full, then decoded as UTF-8 into a single string.
            return new UTF8Encoding().GetString(SMCCmdChannelUtils.readFile(m_CommandChannel, SMCCmdChannelUtils.seldelioCommToSMCPath(path, DeviceMode.ParameterMode)));
        }

        public void deleteSPC(uint storageLocation, string spcName)
        {
            if (m_disposed)
            {
                throw new System.InvalidOperationException("parameter mode not active");
            }

            // The storage location and name are passed unchanged; no path translation applies to
            // this call.
            SMCCmdChannelUtils.deleteSPC(m_CommandChannel, storageLocation, spcName);
        }

        public void checkDeleteSpcOperationStatus()
        {
            if (m_disposed)
            {
                throw new System.InvalidOperationException("parameter mode not active");
            }

            // Nothing is returned here, so the outcome is whatever the utility call does or
            // throws.
            SMCCmdChannelUtils.deleteSpcOperationStatus(m_CommandChannel);
        }

        public void checkLastOperationStatus()
        {
            if (m_disposed)
            {
                throw new System.InvalidOperationException("parameter mode not active");
            }

            // Like checkDeleteSpcOperationStatus, this returns nothing and leaves the result to
            // the utility call.
            SMCCmdChannelUtils.lastOperationStatus(m_CommandChannel);
        }

        /// <summary>
        /// reads a parameter file, from the device memory if the path refers to it, otherwise from the file system
        /// </summary>
        /// <returns>The content of the file as an array of byte.</returns>
        public byte[] readCborFile(String path)
        {
            if (m_disposed)
            {
                throw new System.InvalidOperationException("parameter mode not active");
            }

            // Paths that translate to device memory ("MEM:") are read with the READ_PARAMETER
            // command. All other paths use the ordinary file transfer.
            if (SMCCmdChannelUtils.seldelioCommToSMCPath(path, DeviceMode.ParameterMode).Contains("MEM:"))
            {
                // Sends READ_PARAMETER with the translated path. The very next read on the channel
                // must be the parameter reply, which readParameterAsByteArray collects.
                m_CommandChannel.writeString((int)CommandList.READ_PARAMETER, SMCCmdChannelUtils.seldelioCommToSMCPath(path, DeviceMode.ParameterMode));

                return SMCCmdChannelUtils.readParameterAsByteArray(m_CommandChannel);
            }
            else
            {
                return SMCCmdChannelUtils.readFile(m_CommandChannel, SMCCmdChannelUtils.seldelioCommToSMCPath(path, DeviceMode.ParameterMode));
            }

            
        }

        public void SendDateTime()
        {
            if (m_disposed)
            {
                throw new System.InvalidOperationException("parameter mode not active");
            }

            // Local time as yyyy-MM-dd HH:mm:ss; a missing or failed acknowledgement is ignored.
            m_CommandChannel.writeString((int)CommandList.DATETIME, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            try
            {
                m_CommandChannel.readAck();
            }
            catch
            {
            }
        }

        public void restart()
        {
            if (m_disposed)
            {
                throw new System.InvalidOperationException("parameter mode not active");
            }

            // The RESTART command carries the argument 0.
            m_CommandChannel.writeInt((int)CommandList.RESTART, 0);
            // Blocks until the device acknowledges the restart command.
            m_CommandChannel.readAck();
        }

        public void writeBinaryFile(String path, byte[] data)
        {
            if (m_disposed)
            {
                throw new System.InvalidOperationException("parameter mode not active");
            }

            // The whole buffer is written in one transfer, with no progress reporting;
            // writeBinaryFileWithProgress is the variant that reports progress.
            SMCCmdChannelUtils.writeFile(m_CommandChannel, SMCCmdChannelUtils.seldelioCommToSMCPath(path, DeviceMode.ParameterMode), data);
        }

        public void writeXMLFile(String path, String XMLFile)
        {
            if (m_disposed)
            {
                throw new System.InvalidOperationException("parameter mode not active");
            }

            // Text is sent as UTF-8 bytes, matching the decoding used in readXMLFile.
            byte[] input_file = new UTF8Encoding().GetBytes(XMLFile);
            SMCCmdChannelUtils.writeFile(m_CommandChannel, SMCCmdChannelUtils.seldelioCommToSMCPath(path, DeviceMode.ParameterMode), input_file);
        }

        public void writeBinaryFileWithProgress(String path, byte[] data, ProgressHandler callback)
        {
            if (m_disposed)
            {
                throw new System.InvalidOperationException("parameter mode not active");
            }

            SMCCmdChannelUtils.writeFileWithProgress(m_CommandChannel, SMCCmdChannelUtils.seldelioCommToSMCPath(path, DeviceMode.ParameterMode), data, callback);
        }

        #endregion
    }
}
