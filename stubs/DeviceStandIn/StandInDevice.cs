// Stands in for the SMC, SMCompact and SMP
// instruments, which this machine lacks: one instrument of the kind chosen at start, answering the
// CommandChannel protocol on 127.0.0.1 (over TCP, and over the WinUsbNet stand-in's loopback pipes).
// It keeps its files in a folder of its own, its parameters and clock in memory, and computes its
// online values from time.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using Dahomey.Cbor;
using Dahomey.Cbor.ObjectModel;
using Dahomey.Cbor.Util;
using Seldelio.Comm;
using Seldelio.Comm.intern;

namespace DeviceStandIn
{
    /// <summary>
    /// The instrument: identity, files, parameters, clock and its last long-running operation,
    /// shared by all connections; each connection is served by a StandInSession.
    /// </summary>
    public class StandInDevice
    {
        /// <summary>Space for files; a file that does not fit is refused with LIMIT_EXCEEDED.</summary>
        public const long CAPACITY_IN_BYTES = 64L * 1024 * 1024;
        /// <summary>Duration of a delete, during which the status queries answer busy.</summary>
        public const int OPERATION_TIME_IN_MILLISECONDS = 1000;
        /// <summary>Channels streamed in online mode and answered as display values (IN1..IN4).</summary>
        public const int CHANNELS = 4;
        /// <summary>Folder of the projects (SPCs), each with measurements, templates and media; the
        /// file manager lists it as "MEM:Projects/SD".</summary>
        public const string SPC_STORE = "Projects/SD";

        private readonly DeviceType m_kind;
        private readonly string m_directory;
        private readonly string m_serial;
        private readonly string m_firmware;
        private readonly object m_lock = new object();
        private readonly Dictionary<uint, string> m_parameters = new Dictionary<uint, string>();
        private readonly List<StandInSession> m_sessions = new List<StandInSession>();
        private readonly DateTime m_powerOn = DateTime.Now;
        private TimeSpan m_clockOffset = TimeSpan.Zero;
        private DateTime m_operationStart = DateTime.MinValue;
        private TcpListener m_listener;

        public StandInDevice(DeviceType kind, string directory, string serial, string firmware)
        {
            m_kind = kind;
            m_directory = directory;
            m_serial = serial;
            m_firmware = firmware;
            Directory.CreateDirectory(directory);
            factoryReset();
        }

        public DeviceType Kind
        {
            get { return m_kind; }
        }

        /// <summary>
        /// Listens on 127.0.0.1 at port (0: a free one) and returns the port.
        /// </summary>
        public int Start(int port)
        {
            m_listener = new TcpListener(IPAddress.Loopback, port);
            m_listener.Start();
            Thread accept = new Thread(acceptConnections);
            accept.IsBackground = true;
            accept.Start();
            return ((IPEndPoint)m_listener.LocalEndpoint).Port;
        }

        public void Stop()
        {
            m_listener.Stop();
            DropConnections();
        }

        /// <summary>
        /// Closes every connection, as a pulled cable does.
        /// </summary>
        public void DropConnections()
        {
            foreach (StandInSession session in sessions())
            {
                session.close();
            }
        }

        internal StandInSession[] sessions()
        {
            lock (m_sessions)
            {
                return m_sessions.ToArray();
            }
        }

        private void acceptConnections()
        {
            try
            {
                while (true)
                {
                    StandInSession session = new StandInSession(this, m_listener.AcceptTcpClient());
                    lock (m_sessions)
                    {
                        m_sessions.Add(session);
                    }
                    Thread thread = new Thread(session.run);
                    thread.IsBackground = true;
                    thread.Start();
                }
            }
            catch (System.Exception)
            {
                // the listener was stopped
            }
        }

        internal void remove(StandInSession session)
        {
            lock (m_sessions)
            {
                m_sessions.Remove(session);
            }
        }

        /// <summary>
        /// True while another connection streams online data.
        /// </summary>
        internal bool recordingElsewhere(StandInSession asking)
        {
            lock (m_sessions)
            {
                return m_sessions.Exists(s => s != asking && s.Streaming);
            }
        }

        #region parameters and clock

        /// <summary>
        /// Parameters by the sub-code of the get command (22); the set command (21) writes under its
        /// own sub-codes. 6 (date and time) and 7 (display value) are computed.
        /// </summary>
        private void factoryReset()
        {
            m_parameters.Clear();
            m_parameters[1] = m_serial;
            m_parameters[17] = m_firmware;
            m_parameters[35] = m_kind == DeviceType.SMCOMPACT ? "SMCompact" : m_kind.ToString();
            m_parameters[3] = "4.10";
            m_parameters[4] = "0";
            m_parameters[8] = "IN1 IN2";
            m_parameters[9] = "IN3 IN4";
            m_parameters[16] = "100";
            m_parameters[24] = "0";
            m_parameters[25] = "0";
            m_clockOffset = TimeSpan.Zero;
        }

        internal string getParameter(uint subCode, uint channel)
        {
            lock (m_lock)
            {
                string value;
                if (subCode == 6)
                {
                    return (DateTime.Now + m_clockOffset).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
                }
                if (subCode == 7)
                {
                    if (channel >= CHANNELS)
                    {
                        throw new NackException(CommandChannel.NACK_NOT_FOUND, "no channel " + channel);
                    }
                    return reading(channel, (long)(DateTime.Now - m_powerOn).TotalMilliseconds).ToString(CultureInfo.InvariantCulture);
                }
                if (!m_parameters.TryGetValue(subCode, out value))
                {
                    throw new NackException(CommandChannel.NACK_PARAMETER_UNKNOWN, "parameter " + subCode);
                }
                return value;
            }
        }

        internal void setParameter(uint subCode, string value)
        {
            lock (m_lock)
            {
                switch (subCode)
                {
                    case 6:
                        setClock(value);
                        break;
                    case 32:
                        factoryReset();
                        break;
                    case 5:
                    case 18:
                    case 19:
                    case 20:
                    case 33:
                    case 34:
                        m_parameters[subCode] = value;
                        break;
                    default:
                        throw new NackException(CommandChannel.NACK_PARAMETER_UNKNOWN, "parameter " + subCode);
                }
            }
        }

        internal void setClock(string dateTime)
        {
            DateTime time;
            if (!DateTime.TryParse(dateTime, CultureInfo.InvariantCulture, DateTimeStyles.None, out time))
            {
                throw new NackException(CommandChannel.NACK_OPERATION_FAILED, "no date: " + dateTime);
            }
            lock (m_lock)
            {
                m_clockOffset = time - DateTime.Now;
            }
        }

        /// <summary>
        /// The reading of a channel at a time in ms: a sine of 10 s period on even channels, a
        /// ramp of 20 s on odd ones, each 100 higher per channel.
        /// </summary>
        internal static short reading(uint channel, long milliseconds)
        {
            double level = channel % 2 == 0
                ? 1000 * Math.Sin(2 * Math.PI * milliseconds / 10000.0)
                : milliseconds / 10 % 2000;
            return (short)(level + 100 * channel);
        }

        #endregion

        #region files

        /// <summary>
        /// The local path of a device path: its parts between '/', '\' and ':' below the folder.
        /// "MEM:" names the device memory, the one store the stand-in has.
        /// </summary>
        private string localPath(string devicePath)
        {
            if (devicePath.StartsWith("MEM:"))
            {
                devicePath = devicePath.Substring(4);
            }
            string path = m_directory;
            foreach (string part in devicePath.Split(new char[] { '/', '\\', ':' }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (part != "." && part != "..")
                {
                    path = Path.Combine(path, part);
                }
            }
            return path;
        }

        /// <summary>
        /// The file manager names its files "location:type:folder:name[:method]" (type SPC, MES, TEM
        /// or MED); an SPC is a folder of the store, sent as a 7z archive of its content. Returns the
        /// path below the folder, or null for other paths.
        /// </summary>
        private static string spcPath(string devicePath, out bool isSpc)
        {
            string[] fields = devicePath.Split(':');
            isSpc = fields.Length >= 4 && fields[1] == "SPC";
            if (fields.Length < 4 || Array.IndexOf(new[] { "SPC", "MES", "TEM", "MED" }, fields[1]) < 0)
            {
                return null;
            }
            return (isSpc ? SPC_STORE : fields[2]) + "/" + fields[3];
        }

        internal byte[] readFile(string devicePath)
        {
            bool isSpc;
            string path = localPath(spcPath(devicePath, out isSpc) ?? devicePath);
            if (isSpc && Directory.Exists(path))
            {
                string archive = Path.GetTempFileName();
                try
                {
                    new SevenZip.SevenZipCompressor().CompressDirectory(path, archive);
                    return File.ReadAllBytes(archive);
                }
                finally
                {
                    File.Delete(archive);
                }
            }
            if (!File.Exists(path))
            {
                throw new NackException(CommandChannel.NACK_NOT_FOUND, devicePath);
            }
            return File.ReadAllBytes(path);
        }

        /// <summary>
        /// A file read as the device's CBOR project (PSREAD). The instrument answers that from its one
        /// current project, so a project the properties dialog wrote as XML is answered in CBOR form.
        /// </summary>
        internal byte[] readCborFile(string devicePath)
        {
            byte[] data = readFile(devicePath);
            if (data.Length == 0 || data[0] != '<')
            {
                return data;
            }
            XElement xml = XElement.Parse(Encoding.UTF8.GetString(data));
            CborObject project = new CborObject();
            copy(xml, project, "author=Author comment=Comment startMeasDateTime=Date device=Device fwVersion=FwVersion hwVersion=HwVersion id=Id name=Name", v => v);
            copy(xml, project, "duration=Duration", v => (long)(double.Parse(v, CultureInfo.InvariantCulture) * 1000));
            copy(xml, project, "startTimestamp=StartTimestamp", v => long.Parse(v));
            copy(xml, project, "methodType=RecProject", v => Array.IndexOf(new[] { "NoMeasurement", "StartStop", "DataLogger", "Point", "Trigger", "TriggerLogic", "Fast" }, v));
            CborArray channels = new CborArray();
            foreach (XElement input in xml.Element("InputDescriptions").Elements())
            {
                CborObject channel = new CborObject();
                copy(input, channel, "customUnit=CustomUnit descriptor=Descriptor fwVersion=FwVersion hwVersion=HwVersion name=inputType description=Name", v => v);
                copy(input, channel, "active=Active cloudDataActive=CloudDataActive filterActive=FilterActive freqInvertDirection=InvertDirection", v => v == "true");
                copy(input, channel, "chandle=Chandle cloudInterval=CloudInterval decimalPlaces=DecimalPlaces filterConstant=FilterConstant filterType=FilterType module=Module quantity=Quantity unitType=UnitType currentUnitType=CurrentUnitType", v => long.Parse(v));
                copy(input, channel, "fullScale=FullScale maxAlarm=Alarm maxWarning=Attention minRange=LowerRange maxRange=UpperRange offset=Offset samplingPeriod=SamplingPeriod factor=Factor configSamplingPeriod=ConfigSamplingPeriod", v => double.Parse(v, CultureInfo.InvariantCulture));
                copy(input, channel, "type=channelType", v => Array.IndexOf(new[] { "Seldelio", "Generic", "Frequency", "Digital", "Calc", "Count", "NoChannel" }, v));
                copy(input, channel, "valuetype=ValueType", v => Array.IndexOf(new[] { "SignedInteger", "UnsignedInteger", "FloatingPoint" }, v));
                // the XML holds only an index into the program's palette
                channel.Add("color", "#0000FF");
                channels.Add(channel);
            }
            project.Add("channels", channels);
            ByteBufferWriter buffer = new ByteBufferWriter();
            Cbor.Serialize<CborObject>(project, buffer);
            return buffer.WrittenSpan.ToArray();
        }

        /// <summary>Adds each "cborKey=XmlElement" of fields, its text converted (a missing one as "").</summary>
        private static void copy(XElement xml, CborObject target, string fields, Func<string, CborValue> convert)
        {
            foreach (string[] names in fields.Split(' ').Select(field => field.Split('=')))
            {
                target.Add(names[0], convert((string)xml.Element(names[1]) ?? ""));
            }
        }

        /// <summary>
        /// One line per entry: name, size, date (dd.MM.yyyy HH:mm:ss) and DIR or FILE, tab separated.
        /// </summary>
        internal byte[] listDirectory(string devicePath)
        {
            if (devicePath.StartsWith("MEM:Projects"))
            {
                return Encoding.UTF8.GetBytes(listProjects());
            }
            string path = localPath(devicePath);
            if (!Directory.Exists(path))
            {
                throw new NackException(CommandChannel.NACK_NOT_FOUND, devicePath);
            }
            StringBuilder list = new StringBuilder();
            foreach (string directory in Directory.GetDirectories(path))
            {
                list.Append(Path.GetFileName(directory) + "\t0\t" + date(Directory.GetLastWriteTime(directory)) + "\tDIR\n");
            }
            foreach (string file in Directory.GetFiles(path))
            {
                list.Append(Path.GetFileName(file) + "\t" + new FileInfo(file).Length + "\t" + date(File.GetLastWriteTime(file)) + "\tFILE\n");
            }
            return Encoding.UTF8.GetBytes(list.ToString());
        }

        /// <summary>
        /// The project store as the file manager reads it: DeviceMemory, in it one SPC element per
        /// project (Name, SPCPath, Date) with Measurements, Templates and Media, and in these one
        /// element per file (Name, Date dd.MM.yyyy, Size); the index and preview files that go with
        /// a measurement are not listed.
        /// </summary>
        private string listProjects()
        {
            XElement memory = new XElement("DeviceMemory");
            string store = localPath(SPC_STORE);
            foreach (string project in Directory.Exists(store) ? Directory.GetDirectories(store) : new string[0])
            {
                string name = Path.GetFileName(project);
                XElement spc = new XElement("SPC", new XAttribute("Name", name), new XAttribute("SPCPath", SPC_STORE + "/" + name),
                    new XAttribute("Date", Directory.GetLastWriteTime(project).ToString("dd.MM.yyyy", CultureInfo.InvariantCulture)));
                foreach (string[] kind in new[] { new[] { "Measurements", "Measurement" }, new[] { "Templates", "Template" }, new[] { "Media", "Media" } })
                {
                    XElement folder = new XElement(kind[0]);
                    string files = Path.Combine(project, kind[0].ToLower());
                    foreach (string file in Directory.Exists(files) ? Directory.GetFiles(files) : new string[0])
                    {
                        if (!file.EndsWith(".index") && !file.EndsWith(".preview"))
                        {
                            folder.Add(new XElement(kind[1], new XAttribute("Name", Path.GetFileName(file)),
                                new XAttribute("Date", File.GetLastWriteTime(file).ToString("dd.MM.yyyy", CultureInfo.InvariantCulture)),
                                new XAttribute("Size", new FileInfo(file).Length)));
                        }
                    }
                    spc.Add(folder);
                }
                memory.Add(spc);
            }
            return new XElement("Projects", memory).ToString();
        }

        private static string date(DateTime time)
        {
            return time.ToString("dd.MM.yyyy HH:mm:ss", CultureInfo.InvariantCulture);
        }

        internal void checkSpace(uint length)
        {
            long used = 0;
            foreach (string file in Directory.GetFiles(m_directory, "*", SearchOption.AllDirectories))
            {
                used += new FileInfo(file).Length;
            }
            if (used + length > CAPACITY_IN_BYTES)
            {
                throw new NackException(CommandChannel.NACK_LIMIT_EXCEEDED, "no space for " + length + " bytes");
            }
        }

        /// <summary>
        /// Stores a file; an SPC archive is unpacked into its project, which then counts as running
        /// for a while.
        /// </summary>
        internal void writeFile(string devicePath, byte[] data)
        {
            bool isSpc;
            string path = localPath(spcPath(devicePath, out isSpc) ?? devicePath);
            if (isSpc)
            {
                string archive = Path.GetTempFileName();
                try
                {
                    File.WriteAllBytes(archive, data);
                    new SevenZip.SevenZipExtractor(archive).ExtractArchive(path);
                }
                finally
                {
                    File.Delete(archive);
                }
                lock (m_lock)
                {
                    m_operationStart = DateTime.Now;
                }
                return;
            }
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllBytes(path, data);
        }

        /// <summary>
        /// Deletes a file or folder; the delete then counts as running for a while.
        /// </summary>
        internal void delete(string devicePath)
        {
            // the file manager names a project "SPC:name" and a file of one "type:spc:file:path"
            string[] fields = devicePath.Split(':');
            string path = localPath(fields.Length == 2 ? SPC_STORE + "/" + fields[1] : fields.Length == 4 ? fields[3] : devicePath);
            if (File.Exists(path))
            {
                File.Delete(path);
                // with the index and preview files of a measurement
                foreach (string companion in new[] { ".index", ".preview", ".preview.index" })
                {
                    File.Delete(path + companion);
                }
            }
            else if (Directory.Exists(path) && path != m_directory)
            {
                Directory.Delete(path, true);
            }
            else
            {
                throw new NackException(CommandChannel.NACK_NOT_FOUND, devicePath);
            }
            lock (m_lock)
            {
                m_operationStart = DateTime.Now;
            }
        }

        /// <summary>
        /// Throws BUSY with the progress in percent while the last operation runs.
        /// </summary>
        internal void checkOperation()
        {
            int percent;
            lock (m_lock)
            {
                percent = (int)((DateTime.Now - m_operationStart).TotalMilliseconds * 100 / OPERATION_TIME_IN_MILLISECONDS);
            }
            if (percent < 100)
            {
                throw new NackException(CommandChannel.NACK_BUSY, percent.ToString(CultureInfo.InvariantCulture));
            }
        }

        #endregion
    }

    /// <summary>
    /// A negative acknowledgement to send instead of the reply.
    /// </summary>
    internal class NackException : System.Exception
    {
        public NackException(ushort code, string message) : base(message)
        {
            Code = code;
        }

        public ushort Code { get; private set; }
    }
}
