using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;
using Seldelio.Comm.intern;
using Seldelio.Comm.intern.ServiceMasterCompact;
using Seldelio.Comm.intern.ServiceMasterConnect;
using Seldelio.Comm.intern.ServiceMasterPlus;
using Seldelio.Comm.intern.Ssdp;
using WinUsbNet;

namespace Seldelio.Comm
{
	/// <summary>
	/// Entry point of the library: finds the connected devices.
	/// </summary>
	public static class DeviceManager
	{
		/// <summary>
		/// TCP port of the devices on the network; the program sets it from its settings (its
		/// default there is the same).
		/// </summary>
		public static int EthernetPort = 12345;

		/// <summary>MX of the search (3 s) plus a margin for the answers to arrive</summary>
		private const int SSDP_SEARCH_TIME_IN_MILLISECONDS = 3500;
		private const int BACKGROUND_SCAN_INTERVAL_IN_MILLISECONDS = 10000;

		private static readonly object s_lock = new object();
		private static readonly HashSet<string> s_discovered = new HashSet<string>();
		private static SSDPServer s_ssdpServer;
		private static Thread s_backgroundScan;

		/// <summary>
		/// Returns the devices found, closed. Ethernet (IP): the device at the address in filter; USB:
		/// every USB device; All (None): every USB device plus the devices that answer an SSDP search
		/// on the network (or that the background scan found).
		/// </summary>
		public static ISeldelioDevice[] getConnectedDevices(CommunicationType type, string filter)
		{
			List<ISeldelioDevice> devices = new List<ISeldelioDevice>();
			if (type == CommunicationType.USB || type == CommunicationType.All)
			{
				foreach (UsbDevice usbDevice in UsbDevice.GetDevices())
				{
					addDevice(devices, new USBImpl(usbDevice));
				}
			}
			if (type == CommunicationType.Ethernet)
			{
				addDevice(devices, new EthernetImpl(filter, EthernetPort));
			}
			else if (type == CommunicationType.All)
			{
				foreach (string address in searchNetwork())
				{
					addDevice(devices, new EthernetImpl(address, EthernetPort));
				}
			}
			return devices.ToArray();
		}

		/// <summary>
		/// Keeps searching the network in the background, so getConnectedDevices(All) need not wait.
		/// </summary>
		public static void enableBackgroundScan()
		{
			lock (s_lock)
			{
				if (s_backgroundScan != null)
				{
					return;
				}
				startSsdp();
				s_backgroundScan = new Thread(backgroundScan);
				s_backgroundScan.Name = "DeviceManager background scan";
				s_backgroundScan.IsBackground = true;
				s_backgroundScan.Start();
			}
		}

		public static void disableBackgroundScan()
		{
			Thread thread;
			lock (s_lock)
			{
				thread = s_backgroundScan;
				s_backgroundScan = null;
			}
			if (thread != null)
			{
				thread.Interrupt();
				thread.Join();
			}
			lock (s_lock)
			{
				stopSsdp();
			}
		}

		/// <summary>
		/// Opens the channel, asks the device for its type and adds the matching device, closed; a
		/// channel without a known device is left out.
		/// </summary>
		private static void addDevice(List<ISeldelioDevice> devices, ICommunicationChannel channel)
		{
			CommandChannel commandChannel = new CommandChannel(channel);
			try
			{
				commandChannel.open();
			}
			catch (System.Exception e)
			{
				SimpleLogger.log.WriteLine("No device found: " + e.Message);
				return;
			}
			try
			{
				commandChannel.writeInt(22, 2);
				switch ((DeviceType)commandChannel.readInt())
				{
					case DeviceType.SMC:
						devices.Add(new SMCDeviceImpl(commandChannel));
						break;
					case DeviceType.SMCOMPACT:
						devices.Add(new SMCompactDeviceImpl(commandChannel));
						break;
					case DeviceType.SMP:
						devices.Add(new SMPDeviceImpl(commandChannel));
						break;
				}
			}
			catch (System.Exception e)
			{
				SimpleLogger.log.WriteLine("Device type unknown: " + e.Message);
			}
			finally
			{
				commandChannel.close();
			}
		}

		/// <summary>
		/// Addresses of the devices that answer an SSDP search; with the background scan running,
		/// those it found so far.
		/// </summary>
		private static List<string> searchNetwork()
		{
			lock (s_lock)
			{
				if (s_backgroundScan == null)
				{
					lock (s_discovered)
					{
						s_discovered.Clear();
					}
					try
					{
						startSsdp();
						s_ssdpServer.TriggerSearch(TargetType.SSDP_SELDELIO);
						Thread.Sleep(SSDP_SEARCH_TIME_IN_MILLISECONDS);
					}
					catch (IOException e)
					{
						SimpleLogger.log.WriteLine("No network search: " + e.Message);
					}
					finally
					{
						stopSsdp();
					}
				}
				lock (s_discovered)
				{
					return new List<string>(s_discovered);
				}
			}
		}

		private static void backgroundScan()
		{
			try
			{
				while (true)
				{
					lock (s_lock)
					{
						s_ssdpServer.TriggerSearch(TargetType.SSDP_SELDELIO);
					}
					Thread.Sleep(BACKGROUND_SCAN_INTERVAL_IN_MILLISECONDS);
				}
			}
			catch (ThreadInterruptedException)
			{
			}
		}

		private static void startSsdp()
		{
			if (s_ssdpServer == null)
			{
				SSDPServer server = new SSDPServer();
				server.Start(TargetType.SSDP_SELDELIO, onDiscover);
				s_ssdpServer = server;
			}
		}

		private static void stopSsdp()
		{
			if (s_ssdpServer != null)
			{
				s_ssdpServer.Stop();
				s_ssdpServer = null;
			}
		}

		private static void onDiscover(IPAddress address, IDictionary<string, string> properties)
		{
			lock (s_discovered)
			{
				s_discovered.Add(address.ToString());
			}
		}
	}
}
