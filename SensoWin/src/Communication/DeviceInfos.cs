/*
 * Wraps whichever device-specific info a search produced in one DeviceInfo, and keeps and fills a
 * global list of them. Enumerate runs up to three separate searches: one through the device
 * library for SMC, SMCompact and SMP devices, one through the FTDI driver for SME and FCU devices,
 * and one through the SM3 driver for SMM devices. Each search is gated by a positive and a
 * negative DeviceType filter, and each device found is added as a DeviceInfo. Progress is reported
 * through Connection.OnlineStatusMessage and errors appear in message boxes. GetDeviceHandle looks
 * up a single device by a filter string. Enumerate does not store its result; a caller passes the
 * list to setDevices.
 */
using Seldelio.Comm;
using Seldelio.Comm.intern;
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using SensoWin.Utilities;
using SensoWin.ViewClasses;

namespace SensoWin.Communication
{
    /// <summary>
    /// Holds exactly one device-type-specific info; the filled-in field decides the device type.
    /// </summary>
    public class DeviceInfo
    {
        /// <summary>
        /// The members match the six info fields. unkown is returned when no field is set, and
        /// Enumerate treats it as "no restriction" when it is passed as pos_filter.
        /// </summary>
        public enum DeviceType
        {
            unkown,
            SME,
            SMP,
            SMC,
            SMM,
            FCU,
            SMCompact
        }
        
        /// <summary>
        /// Each constructor sets exactly one of these fields and the others stay null; there are no
        /// setters, so the device type is fixed once the object is built.
        /// </summary>
        private SMEDeviceInfo m_SMEDeviceInfo;
        private SMPDeviceInfo m_SMPDeviceInfo;
        private SMCDeviceInfo m_SMCDeviceInfo;
        private SMMDeviceInfo m_SMMDeviceInfo;
        private FCUDeviceInfo m_FCUDeviceInfo;
        private SMCompactDeviceInfo m_SMCompactDeviceInfo;

        /// <summary>
        /// Passing null here leaves every field null, so Device becomes unkown and
        /// GetIdentification returns an empty string.
        /// </summary>
        public DeviceInfo(SMEDeviceInfo deviceInfo)
        {
            m_SMEDeviceInfo = deviceInfo;
        }
        public DeviceInfo(SMPDeviceInfo deviceInfo)
        {
            m_SMPDeviceInfo = deviceInfo;
        }
        public DeviceInfo(SMCDeviceInfo deviceInfo)
        {
            m_SMCDeviceInfo = deviceInfo;
        }
        public DeviceInfo(SMCompactDeviceInfo deviceInfo)
        {
            m_SMCompactDeviceInfo = deviceInfo;
        }
        public DeviceInfo(SMMDeviceInfo deviceInfo)
        {
            m_SMMDeviceInfo = deviceInfo;
        }
        public DeviceInfo(FCUDeviceInfo deviceInfo)
        {
            m_FCUDeviceInfo = deviceInfo;
        }

        public DeviceType Device
        {
            // Checked in a fixed order; with the one-field constructors only one field is ever
            // set.
            get
            {
                if (m_SMEDeviceInfo != null)
                {
                    return DeviceType.SME;
                }
                else if (m_SMPDeviceInfo != null)
                {
                    return DeviceType.SMP;
                }
                else if (m_SMCDeviceInfo != null)
                {
                    return DeviceType.SMC;
                }
                else if (m_SMMDeviceInfo != null)
                {
                    return DeviceType.SMM;
                }
                else if (m_FCUDeviceInfo != null)
                {
                    return DeviceType.FCU;
                }
                else if (m_SMCompactDeviceInfo != null)
                {
                    return DeviceType.SMCompact;
                }
                else
                {
                    return DeviceType.unkown;
                }
            }
        }
        /// <summary>
        /// These getters return null for every type except the one reported by Device, so callers
        /// should check Device before they dereference the result.
        /// </summary>
        public SMEDeviceInfo SMEDeviceInfo
        {
            get{return m_SMEDeviceInfo;}
        }
        public SMPDeviceInfo SMPDeviceInfo
        {
            get{return m_SMPDeviceInfo;}
        }
        public SMCDeviceInfo SMCDeviceInfo
        {
            get { return m_SMCDeviceInfo; }
        }
        public SMCompactDeviceInfo SMCompactDeviceInfo
        {
            get { return m_SMCompactDeviceInfo; }
        }
        public SMMDeviceInfo SMMDeviceInfo
        {
            get{return m_SMMDeviceInfo;}
        }
        public FCUDeviceInfo FCUDeviceInfo
        {
            get{return m_FCUDeviceInfo;}
        }
        /// <summary>
        /// Builds the text shown for a device as name or description, then " / " and its
        /// identifier; empty if no info is set.
        /// </summary>
        public string GetIdentification()
        {
            string deviceItem = "";
            if (m_SMEDeviceInfo != null)
            {
                // SME and FCU entries take their name from the FTDI chip description. Enumerate
                // only accepts a description of exactly "SME" or "FCU", so these entries read "SME
                // / " or "FCU / " followed by the serial number.
                deviceItem = m_SMEDeviceInfo.FTDIDeviceInfo.descriptionStr + " / " +
                            m_SMEDeviceInfo.FTDIDeviceInfo.serialNumberStr;
            }
            else if (m_SMPDeviceInfo != null)
            {
                // The remaining types use a localized name looked up by key. SMP, SMC and
                // SMCompact append the device ID read during the search, while SMM appends the
                // serial number from the SM3 driver.
                deviceItem = StringLoader.getInstance().LoadString("KEY_SMP") + " / " +
                            m_SMPDeviceInfo.DeviceIDStr;
            }
            else if (m_SMCDeviceInfo != null)
            {
                deviceItem = StringLoader.getInstance().LoadString("KEY_SMC") + " / " +
                            m_SMCDeviceInfo.DeviceIDStr;
            }
            else if (m_SMMDeviceInfo != null)
            {
                deviceItem = StringLoader.getInstance().LoadString("KEY_SMM") + " / " +
                            m_SMMDeviceInfo.serialNumberStr;
            }
            else if (m_FCUDeviceInfo != null)
            {
                deviceItem = m_FCUDeviceInfo.FTDIDeviceInfo.descriptionStr + " / " +
                            m_FCUDeviceInfo.FTDIDeviceInfo.serialNumberStr;
            }
            else if (m_SMCompactDeviceInfo != null)
            {
                deviceItem = StringLoader.getInstance().LoadString("KEY_SMCO") + " / " +
                            m_SMCompactDeviceInfo.DeviceIDStr;
            }
            return deviceItem;
        }
    }
    
    /// <summary>
    /// Global device list and USB/Ethernet device discovery.
    /// </summary>
    public static class Devices
    {
        /// <summary>
        /// Stays null until setDevices is called; Enumerate builds its own list and never writes
        /// this field.
        /// </summary>
        private static List<DeviceInfo> m_devices;
        /// <summary>
        /// Returns the stored reference itself, so changes a caller makes to the list are seen by
        /// every other user of it.
        /// </summary>
        public static List<DeviceInfo> getDevices()
        {
            return m_devices;
        }
        public static void setDevices(List<DeviceInfo> devices)
        {
            m_devices = devices;
        }

        /// <summary>
        /// The SMP and SMC variants call the same background scan switch; errors are shown to the
        /// user and not rethrown.
        /// </summary>
        public static void EnableSMPBackgroundScan()
        {
            try
            {
                DeviceManager.enableBackgroundScan();
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }
        public static void DisableSMPBackgroundScan()
        {
            try
            {
                DeviceManager.disableBackgroundScan();
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }
        public static void EnableSMCBackgroundScan()
        {
            try
            {
                DeviceManager.enableBackgroundScan();
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }
        public static void DisableSMCBackgroundScan()
        {
            try
            {
                DeviceManager.disableBackgroundScan();
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }


        /// <summary>
        /// Fills the list with connected devices; returns true only if at least one was found. SMC,
        /// SMCompact and SMP devices are searched through the device library, SME and FCU through
        /// the FTDI driver, SMM through the SM3 driver.
        /// </summary>
        public static bool Enumerate(out List<DeviceInfo> devices, DeviceInfo.DeviceType pos_filter, DeviceInfo.DeviceType neg_filter)
        {
            // The settings singleton supplies the active interfaces, the Ethernet address and
            // port, and whether to ask for the address first.
            BasicSettings set = BasicSettings.getInstance();
            // Asks for the address first so the search below uses the address just entered.
            if (set.EthernetActive && set.EthernetAskAdr)
            {
                DlgCommunication dlg = new DlgCommunication();
                // The dialog result is not checked, so the search runs whether the dialog was
                // confirmed or closed.
                dlg.ShowDialog();
            }

            // Assigned before the try so the out parameter holds a list on every path, including
            // the early return false, which hands back an empty list.
            devices = new List<DeviceInfo>();
            try
            {
                // The status is also shown as progress to the user.
                Connection.OnlineStatusMessage(StringLoader.getInstance().LoadString("KEY_DEVICE_SCAN"));
                
                //search for SMC/SMCompact and SMP
                if (pos_filter == DeviceInfo.DeviceType.unkown || pos_filter == DeviceInfo.DeviceType.SMC || pos_filter == DeviceInfo.DeviceType.SMP)
                {
                    // A negative filter of SMC skips the whole library search, so SMP and
                    // SMCompact are skipped too. For example, pos_filter unkown with neg_filter
                    // SMC searches only SME, FCU and SMM.
                    if (neg_filter != DeviceInfo.DeviceType.SMC)
                    {
                        //search for smc devices
                        string communicationDeviceStr = set.EthernetIPAdr;
                        
                        // The library search type is chosen from the interface flags: USB only
                        // gives USB with the IP address string, Ethernet only gives IP with that
                        // address, and both give None with an empty string.
                        CommunicationType conType = CommunicationType.None;
                        // With both interfaces on, the search uses no type and no address.
                        if (set.USBActive && set.EthernetActive) 
                        {
                            conType = CommunicationType.None;
                            communicationDeviceStr = "";
                        
                        }
                        else if (set.USBActive)
                        {
                            conType = CommunicationType.USB;
                        }
                        else if (set.EthernetActive)
                        {
                            conType = CommunicationType.IP;
                        }
                        else
                        {
                            // No interface is active, so nothing can be searched; the finish
                            // status is not sent in this case.
                            return false;
                        }

                        //create enumerator
                        DeviceManager.EthernetPort = set.EthernetPort1;
                        // The port is set on the static DeviceManager before the query, so it
                        // applies to this search and stays set for later ones.
                        ISeldelioDevice[] enumerator = DeviceManager.getConnectedDevices(conType, communicationDeviceStr);

                        foreach (ISeldelioDevice device in enumerator)
                        {
                            if (device != null)
                            {
                                try
                                {
                                    // The device must be open to read its type (SMP) and identifier
                                    // and is closed again after, also when reading fails.
                                    device.open();
                                    // The unqualified DeviceType here is not the nested
                                    // DeviceInfo.DeviceType, since Devices is declared outside
                                    // DeviceInfo. It is the type returned by getDeviceType.
                                    DeviceType type = device.getDeviceType();
                                    SimpleLogger.log.WriteLine("ask for device information");
                                    // pos_filter SMP excludes the SMC and SMCompact branches, and
                                    // pos_filter SMC excludes the SMP branch. For example, with
                                    // pos_filter SMC an SMC and an SMCompact are added while an
                                    // SMP is opened, closed and left out. Devices of any other
                                    // type are also opened and closed without being added.
                                    if (type == DeviceType.SMC && pos_filter != DeviceInfo.DeviceType.SMP)
                                    {
                                        SMCDeviceInfo smcDevice = new SMCDeviceInfo();
                                        // The info keeps the library device object so a connection
                                        // can open it again later.
                                        smcDevice.device = device;
                                        smcDevice.DeviceIDStr = device.getDeviceID();
                                        devices.Add(new DeviceInfo(smcDevice));
                                    }
                                    else if (type == DeviceType.SMP && pos_filter != DeviceInfo.DeviceType.SMC)
                                    {
                                        SMPDeviceInfo smpDevice = new SMPDeviceInfo();
                                        smpDevice.device = device;
                                        smpDevice.DeviceIDStr = device.getDeviceID();
                                        devices.Add(new DeviceInfo(smpDevice));
                                    }
                                    else if (type == DeviceType.SMCompact && pos_filter != DeviceInfo.DeviceType.SMP)
                                    {
                                        SMCompactDeviceInfo smcDevice = new SMCompactDeviceInfo();
                                        smcDevice.device = device;
                                        smcDevice.DeviceIDStr = device.getDeviceID();
                                        devices.Add(new DeviceInfo(smcDevice));
                                    }
                                    // Closed after reading, so every listed device is returned
                                    // closed.
                                    device.close();
                                }
                                catch (Exception)
                                {
                                    // Only this device is skipped; the loop goes on with the next
                                    // one.
                                    SimpleLogger.log.WriteLine("can't get device information!");
                                    device.close();
                                }
                            }
                        }
                    }
                }

                //search for SME/FCU
                if (pos_filter == DeviceInfo.DeviceType.unkown || pos_filter == DeviceInfo.DeviceType.SME || pos_filter == DeviceInfo.DeviceType.FCU)
                {
                    UInt32 numDevs;
                    // If the driver cannot build its device list, the FTDI search is skipped with
                    // no message, and the other searches still run.
                    if (FTD2XX.FT_CreateDeviceInfoList(out numDevs) == FT_STATUS.FT_OK)
                    {
                        for (UInt32 i = 0; i < numDevs; i++)
                        {
                            // buffer sizes as the driver documents them
                            FTDIDeviceInfo ftdiDevice = new FTDIDeviceInfo();
                            ftdiDevice.serialNumber = new byte[16];
                            ftdiDevice.description = new byte[64];
                            FT_STATUS ret;
                            unsafe
                            {
                                // Pinning keeps the two arrays in place while the native call
                                // writes the serial number and description into them.
                                fixed (byte* sn = ftdiDevice.serialNumber, desc = ftdiDevice.description)
                                {
                                    ret = FTD2XX.FT_GetDeviceInfoDetail(i, out ftdiDevice.flags, out ftdiDevice.type, out ftdiDevice.id, out ftdiDevice.locId, sn, desc, out ftdiDevice.handle);
                                }
                            }
                            if (ret != FT_STATUS.FT_OK)
                            {
                                // An index whose details cannot be read is skipped, so numDevs is
                                // an upper bound on the devices added here.
                                continue;
                            }
                            // The fixed-size buffers are padded with NUL bytes; trimming them lets
                            // the description compare equal to "SME" or "FCU".
                            ftdiDevice.serialNumberStr = Encoding.ASCII.GetString(ftdiDevice.serialNumber).TrimEnd('\0');
                            ftdiDevice.descriptionStr = Encoding.ASCII.GetString(ftdiDevice.description).TrimEnd('\0');
                            // the chip's description names the instrument
                            if (ftdiDevice.descriptionStr == "SME" && neg_filter != DeviceInfo.DeviceType.SME && pos_filter != DeviceInfo.DeviceType.FCU)
                            {
                                // pos_filter FCU blocks this branch and pos_filter SME blocks the
                                // FCU branch. neg_filter is checked per branch here, not in the
                                // section condition as for SMM. Any other description is ignored.
                                devices.Add(new DeviceInfo(new SMEDeviceInfo(ftdiDevice)));
                            }
                            else if (ftdiDevice.descriptionStr == "FCU" && neg_filter != DeviceInfo.DeviceType.FCU && pos_filter != DeviceInfo.DeviceType.SME)
                            {
                                devices.Add(new DeviceInfo(new FCUDeviceInfo(ftdiDevice)));
                            }
                        }
                    }
                }

                //search for SMM
                if ((pos_filter == DeviceInfo.DeviceType.unkown || pos_filter == DeviceInfo.DeviceType.SMM) && neg_filter != DeviceInfo.DeviceType.SMM)
                {
                    // The SMM search ignores the USB and Ethernet settings. Each SM3 device is
                    // added with its serial number, and the device is not opened first.
                    foreach (seldelio.sm3.ISM3Device sm3Device in seldelio.sm3.SM3DeviceManager.getConnectedDevices())
                    {
                        SMMDeviceInfo smmDevice = new SMMDeviceInfo();
                        smmDevice.sm3Device = sm3Device;
                        smmDevice.serialNumberStr = sm3Device.getSerialNumber();
                        devices.Add(new DeviceInfo(smmDevice));
                    }
                }
            }
            catch (Exception e)
            {
                // A device that is not ready gets a localized message; other errors show their own
                // text.
                if (e is Seldelio.Comm.Exception.DeviceNotReadyException)
                {
                    // An exception that reaches this handler ends every search still pending; for
                    // example, a failing library query means the SME, FCU and SMM searches are not
                    // run.
                    MessageBox.Show(StringLoader.getInstance().LoadString("KEY_ERROR_DEVICE_NOT_READY"), StringLoader.getInstance().LoadString("KEY_APPLICATION_TITLE"));
                }
                else
                {
                    MessageBox.Show(e.Message, StringLoader.getInstance().LoadString("KEY_APPLICATION_TITLE"));
                }
            }

            //update status
            Connection.OnlineStatusMessage(String.Format(StringLoader.getInstance().LoadString("KEY_DEVICE_SCAN_FINISHED"), devices.Count));
            // Devices found before an error are still returned.
            return (devices.Count > 0);
        }

        /// <summary>
        /// Any filter containing "USB" searches over USB, otherwise over IP.
        /// </summary>
        internal static DeviceInfo GetDeviceHandle(string filter)
        {
            // filter must not be null. It chooses the search type and is also passed to the
            // library as the address string.
            CommunicationType conType;
            if (filter.Contains("USB"))
            {
                conType = CommunicationType.USB;
            }
            else
            {
                conType = CommunicationType.IP;
            }
            // The result is the first device the library lists for this filter.
            foreach (ISeldelioDevice dev in DeviceManager.getConnectedDevices(conType, filter))
            {
                try
                {
                    dev.open();
                    DeviceType type = dev.getDeviceType();
                    if (type == DeviceType.SMC)
                    {
                        SMCDeviceInfo smcDevice = new SMCDeviceInfo();
                        smcDevice.device = dev;
                        smcDevice.DeviceIDStr = dev.getDeviceID();
                        // The device is closed before the info is returned, so the caller must
                        // open it again through the stored object.
                        dev.close();
                        return new DeviceInfo(smcDevice);
                    }
                    else if (type == DeviceType.SMCompact)
                    {
                        SMCompactDeviceInfo smcoDevice = new SMCompactDeviceInfo();
                        smcoDevice.device = dev;
                        smcoDevice.DeviceIDStr = dev.getDeviceID();
                        dev.close();
                        return new DeviceInfo(smcoDevice);
                    }
                    else if (type == DeviceType.SMP)
                    {
                        SMPDeviceInfo smpDevice = new SMPDeviceInfo();
                        smpDevice.device = dev;
                        smpDevice.DeviceIDStr = dev.getDeviceID();
                        dev.close();
                        return new DeviceInfo(smpDevice);
                    }
                    dev.close();
                    // Only the first listed device is checked: an unsupported type or an error
                    // returns null without trying the rest.
                    return null;
                }
                catch (Exception)
                {
                    // Any failure while opening or reading the device returns null.
                    return null;
                }
            }
            // Reached only when the library lists no device for the filter.
            return null;
        }
    }
}
