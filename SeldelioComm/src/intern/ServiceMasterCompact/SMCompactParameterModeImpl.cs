using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Text;
using System.Globalization;
using System.IO;
using System.Net.Sockets;


namespace Seldelio.Comm.intern.ServiceMasterCompact
{
    // This class is a compaqt version of v1 impl because the compaqt doesn't support separata accses in parameter mode and online mode otherwise
    public class SMCompactParameterModeImpl : MarshalByRefObject, IParameterMode
    {

        private CommandChannel m_CommandChannel;
        private bool m_disposed = false;

        /// <summary>
        /// Default constructor
        /// </summary>
        /// <param name="channel">the command channel to the device</param>
        public SMCompactParameterModeImpl(CommandChannel channel)
        {
            m_CommandChannel = channel;
        }

        // Dispose the remote object
        public void Dispose()
        {
            m_disposed = true;
        }

        /// <summary>
        /// This function reads a binary file from the specified path
        /// </summary>
        /// <param name="path">The full path where the file is to be read from</param>
        /// <returns>The file as binary data</returns>
        public byte[] readBinaryFile(string path)
        {
            if (m_disposed)
            {
                throw new InvalidOperationException("parameter mode not active");
            }

            return SMCompactChannelUtils.readFile(m_CommandChannel, SMCompactChannelUtils.seldelioCommToSMCompactPath(path, DeviceMode.ParameterMode));
        }

        /// <summary>
        /// This function reads a binary file from the specified path and update the GUI with 3 progress bars -> see delegate documentation for more info
        /// </summary>
        /// <param name="path">The full path where the file is to be read from</param>
        /// <param name="callback">A delegate see delegate documentation for more info</param>
        /// <returns>The file as binary data</returns>
        public byte[] readBinaryFileWithProgress(string path, ProgressHandler callback)
        {
            if (m_disposed)
            {
                throw new InvalidOperationException("parameter mode not active");
            }

            return SMCompactChannelUtils.readFileWithProgress(m_CommandChannel, SMCompactChannelUtils.seldelioCommToSMCompactPath(path, DeviceMode.ParameterMode), callback);
        }

        /// <summary>
        /// This function reads a library directory from the specified path
        /// </summary>
        /// <param name="path">The full path where the library is to be read from</param>
        /// <returns>FileListProvider of the library</returns>
        public FileListProvider readDirectory(string path)
        {
            if (m_disposed)
            {
                throw new InvalidOperationException("parameter mode not active");
            }
            UTF8Encoding encoding = new UTF8Encoding();

            String data;
            try
            {
                // A missing file is reported to callers as a missing directory.
                data = encoding.GetString(SMCompactChannelUtils.readDirectory(m_CommandChannel, SMCompactChannelUtils.seldelioCommToSMCompactPath(path, DeviceMode.ParameterMode)));
            }
            catch (System.IO.FileNotFoundException)
            {
                throw new DirectoryNotFoundException();
            }

            // Split all entries
            string[] split_data = Regex.Split(data, "\n");

            // use german date format
            CultureInfo enCulture = new CultureInfo("de-DE");

            // Save all entries in FileList<FileEntry>
            List<ParameterFileMetaData> fileList = new List<ParameterFileMetaData>();
            foreach (string entry in split_data)
            {
                try
                {
                    string[] split = Regex.Split(entry, "\t");
                    // Lines without exactly four fields, including the empty line after a trailing
                    // newline, are skipped.
                    if (split.Length == 4)
                    {
                        ParameterFileMetaData l = new ParameterFileMetaData();
                        l.name = split[0];
                        l.size = Convert.ToUInt32(split[1]);
                        l.dateTime = System.DateTime.Parse(split[2], enCulture);
                        // Any type other than "FILE" is treated as a directory.
                        l.type = (split[3] == "FILE") ? FileType.File : FileType.Directory;
                        fileList.Add(l);
                    }
                    
                }
                catch (System.Exception e)
                {
                    SimpleLogger.log.WriteLine(e.ToString());
                    SimpleLogger.log.WriteLine(entry);
                }
            }

            // Return the new FileListProvider
            FileListProvider provider = new FileListProvider(fileList);
            // The raw listing text is kept alongside the parsed entries.
            provider.setXmlString(data);
            return provider;
        }

        /// <summary>
        /// This function reads a XML file from the specified path
        /// </summary>
        /// <param name="path">The full path where the file is to be read from</param>
        /// <returns>The file as a XML string</returns>
        public string readXMLFile(string path)
        {
            if (m_disposed)
            {
                throw new InvalidOperationException("parameter mode not active");
            }

            UTF8Encoding encoding = new UTF8Encoding();

            return encoding.GetString(SMCompactChannelUtils.readFile(m_CommandChannel, SMCompactChannelUtils.seldelioCommToSMCompactPath(path, DeviceMode.ParameterMode)));
        }

        /// <summary>
        /// Delete SPC in storageLocation
        /// </summary>
        public void deleteSPC(uint storageLocation, string spcName)
        {
            if (m_disposed)
            {
                throw new InvalidOperationException("parameter mode not active");
            }

            SMCompactChannelUtils.deleteSPC(m_CommandChannel, storageLocation, spcName);
        }

        /// <summary>
        /// Check Delete SPC operation status
        /// </summary>
        public void checkDeleteSpcOperationStatus()
        {
            if (m_disposed)
            {
                throw new InvalidOperationException("parameter mode not active");
            }

            SMCompactChannelUtils.deleteSpcOperationStatus(m_CommandChannel);
        }

        /// <summary>
        /// Check last operation status
        /// </summary>
        public void checkLastOperationStatus()
        {
            if (m_disposed)
            {
                throw new InvalidOperationException("parameter mode not active");
            }

            SMCompactChannelUtils.lastOperationStatus(m_CommandChannel);
        }

        /// <summary>
        /// Sends the current date and time to the device
        /// </summary>
        public void SendDateTime()
        {
            if (m_disposed)
            {
                throw new InvalidOperationException("parameter mode not active");
            }

            // Local time is sent as yyyy-MM-dd HH:mm:ss, for example "2000-01-02 03:04:05".
            string actDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            m_CommandChannel.writeString((int)Command.DATETIME, actDateTime);
            // A missing or failed acknowledgement is ignored.
            try
            {
                m_CommandChannel.readAck();
            }
            catch
            {
            }
        }

    /// <summary>
    /// This function reads a CBOR file from the specified path
    /// </summary>
    /// <param name="path">The full path where the file is to be read from</param>
    /// <returns>The file as binary data</returns>
    public byte[] readCborFile(string path)
    {
        if (m_disposed)
        {
            throw new InvalidOperationException("parameter mode not active");
        }

	    // Paths that map to a "MEM:" location are read with PSREAD as a parameter; all others go
	    // through the file transfer.
	    if (SMCompactChannelUtils.seldelioCommToSMCompactPath(path, DeviceMode.ParameterMode).Contains ("MEM:")) 
	    {
		    m_CommandChannel.writeString ((int)Command.PSREAD, SMCompactChannelUtils.seldelioCommToSMCompactPath (path, DeviceMode.ParameterMode));
            return SMCompactChannelUtils.readParameterAsByteArray(m_CommandChannel);
	    }
	    return SMCompactChannelUtils.readFile(m_CommandChannel, SMCompactChannelUtils.seldelioCommToSMCompactPath(path, DeviceMode.ParameterMode));
    }


        /// <summary>
        /// Tells the device to restart
        /// <remarks>It is necessary to delay a few seconds and/or try multiple times to reconnect to the device after this operation, because the device needs some time
        /// to understand this command and shut down</remarks>
        /// </summary>
        public void restart()
        {
            if (m_disposed)
            {
                throw new InvalidOperationException("parameter mode not active");
            }

            m_CommandChannel.writeInt((int)Command.RESTART, 0);
            // Waits for the acknowledgement before returning.
            m_CommandChannel.readAck();
        }

        /// <summary>
        /// This function write a binary file to the specified path
        /// </summary>
        /// <param name="path">The full path where the file is to be writen to</param>
        /// <param name="data">The file as byte array</param>
        public void writeBinaryFile(string path, byte[] data)
        {
            if (m_disposed)
            {
                throw new InvalidOperationException("parameter mode not active");
            }

            SMCompactChannelUtils.writeFile(m_CommandChannel, SMCompactChannelUtils.seldelioCommToSMCompactPath(path, DeviceMode.ParameterMode), data);
        }

        /// <summary>
        /// This function writes a XML file to the specified path
        /// </summary>
        /// <param name="path">The full path where the file is to be writen to</param>
        /// <param name="XMLFile">A valid XML string</param>
        public void writeXMLFile(string path, string XMLFile)
        {
            if (m_disposed)
            {
                throw new InvalidOperationException("parameter mode not active");
            }

            byte[] data = new UTF8Encoding().GetBytes(XMLFile);
            SMCompactChannelUtils.writeFile(m_CommandChannel, SMCompactChannelUtils.seldelioCommToSMCompactPath(path, DeviceMode.ParameterMode), data);
        }

        /// <summary>
        /// This function writes a binary file to the specified path and update the GUI with 3 progress bars -> see delegate documentation for more info
        /// </summary>
        /// <param name="path">The full path where the file is to be writen to</param>
        /// <param name="data">The file as byte array</param>
        public void writeBinaryFileWithProgress(string path, byte[] data, ProgressHandler callback)
        {
            if (m_disposed)
            {
                throw new InvalidOperationException("parameter mode not active");
            }

            SMCompactChannelUtils.writeFileWithProgress(m_CommandChannel, SMCompactChannelUtils.seldelioCommToSMCompactPath(path, DeviceMode.ParameterMode), data, callback);
        }
    }

}
