// Stands in for the SMC, SMCompact and SMP instruments (see StandInDevice.cs): starts one on
// 127.0.0.1 and runs until it is ended.
using System;
using System.IO;
using System.Threading;
using Seldelio.Comm;

namespace DeviceStandIn
{
    public static class Program
    {
        private const string USAGE = "usage: DeviceStandIn.exe [--kind SMC|SMCompact|SMP] [--port N] [--dir FOLDER] [--serial S] [--firmware F]";

        public static int Main(string[] args)
        {
            DeviceType kind = DeviceType.SMC;
            int port = DeviceManager.EthernetPort;
            string directory = Path.Combine(Path.GetTempPath(), "DeviceStandIn");
            string serial = "000001";
            string firmware = "1.0.0";
            // options come in pairs; a bad one makes the port invalid, which prints the usage
            if (args.Length % 2 != 0)
            {
                port = -1;
            }
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                string value = args[i + 1];
                switch (args[i])
                {
                    case "--kind":
                        kind = "SMC".Equals(value, StringComparison.OrdinalIgnoreCase) ? DeviceType.SMC
                            : "SMCompact".Equals(value, StringComparison.OrdinalIgnoreCase) ? DeviceType.SMCOMPACT
                            : "SMP".Equals(value, StringComparison.OrdinalIgnoreCase) ? DeviceType.SMP
                            : DeviceType.DUMMYDEVICE;
                        break;
                    case "--port":
                        port = int.TryParse(value, out port) ? port : -1;
                        break;
                    case "--dir":
                        directory = value;
                        break;
                    case "--serial":
                        serial = value;
                        break;
                    case "--firmware":
                        firmware = value;
                        break;
                    default:
                        port = -1;
                        break;
                }
            }
            if (kind == DeviceType.DUMMYDEVICE || port < 0 || port > 65535)
            {
                Console.Error.WriteLine(USAGE);
                return 1;
            }
            StandInDevice device = new StandInDevice(kind, directory, serial, firmware);
            port = device.Start(port);
            Console.WriteLine("{0} stand-in listening on 127.0.0.1:{1}, files in {2}", kind, port, directory);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
