/*
 * Gives access to a device's files over a CommandChannel in parameter mode. Each working operation
 * checks the disposed flag, maps the caller's path with seldelioCommToSMPPath and hands the
 * transfer to SMPCmdChannelUtils. readDirectory also parses the returned listing into
 * ParameterFileMetaData entries. Dispose only sets the flag, after which the checked methods throw
 * InvalidOperationException.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Win32;
using Microsoft.Win32.SafeHandles;
using System.Text;
using System.Security.Permissions;


namespace Seldelio.Comm.intern.ServiceMasterPlus
{
    public class SMPParameterModeImpl : MarshalByRefObject, IParameterMode, IDeviceMode, IDisposable
    {
        #region "Constructor"
        public SMPParameterModeImpl(CommandChannel channel)
        {
            m_CommandChannel = channel;
        }
        #endregion

        #region IDisposable Members

        private CommandChannel m_CommandChannel;
        private bool m_disposed;

        public void Dispose()
        {
            m_disposed = true;
        }
        #endregion

        //read/write binary files
        public byte[] readBinaryFile(String path)
        {
            if (m_disposed)
            {
                throw new InvalidOperationException("parameter mode not active");
            }
            // The device-side path is derived for parameter mode; reading and any error come from
            // the helper.
            return SMPCmdChannelUtils.readFile(m_CommandChannel, SMPCmdChannelUtils.seldelioCommToSMPPath(path, DeviceMode.ParameterMode));
        }


        public void deleteSPC(uint storageLocation, String spcName)
        {
        }

        public void checkLastOperationStatus()
        {
        }

        public void checkDeleteSpcOperationStatus()
        {
        }


        public byte[] readCborFile(String path)
        {
            return new byte[0];
        }

        //read a directory
        public FileListProvider readDirectory(String path)
        {
            if (m_disposed)
            {
                throw new InvalidOperationException("parameter mode not active");
            }
            // The listing is decoded as UTF-8 text with one entry per line and four tab-separated
            // fields: name, size, date and type. The date is parsed with German culture rules, and
            // any type other than "FILE" counts as a directory.
            UTF8Encoding enco = new UTF8Encoding();
            string smpFileList;
            try
            {
                smpFileList = enco.GetString(SMPCmdChannelUtils.readDirectory(m_CommandChannel, SMPCmdChannelUtils.seldelioCommToSMPPath(path, DeviceMode.ParameterMode)));
            }
            catch (FileNotFoundException)
            {
                // A missing path reaches callers as DirectoryNotFoundException, matching the kind
                // of request.
                throw new DirectoryNotFoundException();
            }
            string[] fileListEntries = System.Text.RegularExpressions.Regex.Split(smpFileList, "\n");
            System.Globalization.CultureInfo cultureProvider = new System.Globalization.CultureInfo("de-DE");
            List<ParameterFileMetaData> list = new List<ParameterFileMetaData>();
            foreach (string file in fileListEntries)
            {
                try
                {
                    string[] singleEntry = System.Text.RegularExpressions.Regex.Split(file, "\t");

                    // Lines with another field count, such as an empty trailing line, are skipped
                    // silently; lines whose size or date fail to convert are logged with their
                    // text and skipped by the catch.
                    if (singleEntry.Length == 4)
                    {
                        ParameterFileMetaData ent = new ParameterFileMetaData();
                        ent.name = singleEntry[0];
                        ent.size = Convert.ToUInt32(singleEntry[1]);
                        ent.dateTime = DateTime.Parse(singleEntry[2], cultureProvider);
                        ent.type = singleEntry[3] == "FILE" ? FileType.File : FileType.Directory;
                        list.Add(ent);
                    }
                }
                catch (System.Exception ex)
                {
                    SimpleLogger.log.WriteLine(ex.ToString());
                    SimpleLogger.log.WriteLine(file);
                }
            }
            return new FileListProvider(list);
        }

        //read/write xml files
        public String readXMLFile(String path)
        {
            if (m_disposed)
            {
                throw new InvalidOperationException("parameter mode not active");
            }
            UTF8Encoding enco = new UTF8Encoding();
            if (SMPCmdChannelUtils.seldelioCommToSMPPath(path, DeviceMode.ParameterMode) == "smp://currentproject")
            {
                m_CommandChannel.writeString(9, SMPCmdChannelUtils.seldelioCommToSMPPath(path, DeviceMode.ParameterMode));
                return SMPCmdChannelUtils.readParameter(m_CommandChannel);
            }
            else
            {
                return enco.GetString(SMPCmdChannelUtils.readFile(m_CommandChannel, SMPCmdChannelUtils.seldelioCommToSMPPath(path, DeviceMode.ParameterMode)));
            }

        }

        //restart the device
        public void restart()
        {
            if (m_disposed)
            {
                throw new InvalidOperationException("parameter mode not active");
            }

            // Command 20 is followed by readAck, so the call returns only after the device
            // acknowledges.
            m_CommandChannel.writeInt(20, 0);
            m_CommandChannel.readAck();
        }

        //read/write binary files
        public void writeBinaryFile(String path, Byte[] data)
        {
            if (m_disposed)
            {
                throw new InvalidOperationException("parameter mode not active");
            }
            SMPCmdChannelUtils.writeFile(m_CommandChannel, SMPCmdChannelUtils.seldelioCommToSMPPath(path, DeviceMode.ParameterMode), data);
        }
        public void writeBinaryFileWithProgress(String path, Byte[] data, ProgressHandler callback)
        {
            if (m_disposed)
            {
                throw new InvalidOperationException("parameter mode not active");
            }
            // Same transfer as writeBinaryFile, with callback handed to the helper for progress
            // reports.
            SMPCmdChannelUtils.writeFileWithProgress(m_CommandChannel, SMPCmdChannelUtils.seldelioCommToSMPPath(path, DeviceMode.ParameterMode), data, callback);
        }
        public void writeXMLFile(String path, String XMLFile)
        {
            if (m_disposed)
            {
                throw new InvalidOperationException("parameter mode not active");
            }
            // The text is UTF-8 encoded and stored with the same writeFile call used for binary
            // data; readXMLFile's UTF-8 decoding reverses it.
            UTF8Encoding enco = new UTF8Encoding();
            Byte[] xmlFileData = enco.GetBytes(XMLFile);
            SMPCmdChannelUtils.writeFile(m_CommandChannel, SMPCmdChannelUtils.seldelioCommToSMPPath(path, DeviceMode.ParameterMode), xmlFileData);
        }

        public byte[] readBinaryFileWithProgress(String path, ProgressHandler callback)
        {
            throw new NotSupportedException();
        }
        
        public void SendDateTime()
        {
            throw new NotSupportedException();
        }
    }
}
