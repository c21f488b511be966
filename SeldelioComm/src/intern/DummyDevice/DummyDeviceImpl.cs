/*
 * Simulates a device without hardware. open and close only flip a flag, and mode changes throw in
 * every case. Type and ID queries answer only while the device is opened. Each construction bumps
 * a shared static counter to give the instance its own number and serial.
 */
using System;
using Seldelio.Comm.intern;
using Seldelio.Comm.Exception;

namespace Seldelio.Comm.intern.DummyDevice
{
	public class DummyDeviceImpl : SeldelioDevice
	{

		private static int deviceCounter = 0;
		
		private int mySerial = 100000;
		private int myNumber;
		private bool opened;
		
		/// <summary>
		/// The first instance gets myNumber 1 and serial 100001, the second 2 and 100002, and so on
		/// for the process lifetime.
		/// </summary>
		public DummyDeviceImpl(CommandChannel channel) : base(channel) {
			deviceCounter++;
			this.myNumber = deviceCounter;
			mySerial = mySerial + deviceCounter;
		}
		
		
		~DummyDeviceImpl() {
		}
		
		
		public override void open(){
			opened = true;
		}
		
		
		public override void close(){
			opened = false;
		}
		
		
		/// <summary>
		/// Throws in both branches: DeviceDisconnectedException before open(),
		/// DeviceIncompatibleException after it.
		/// </summary>
		public override IDeviceMode enterMode(DeviceMode mode){
			if(!opened) {
				throw new Seldelio.Comm.Exception.DeviceDisconnectedException();
			} else {
				throw new Seldelio.Comm.Exception.DeviceIncompatibleException("Operation not supported");
			}
		}
		
		
		public override void exitMode(){
			if(!opened) {
				throw new Seldelio.Comm.Exception.DeviceDisconnectedException();
			} else {
				throw new Seldelio.Comm.Exception.DeviceIncompatibleException("Operation not supported");
			}
		}
		
		public override DeviceType getDeviceType() {
			if(!opened)
				throw new Seldelio.Comm.Exception.DeviceDisconnectedException();
			else
				return DeviceType.DUMMYDEVICE;
		}
		
		/// <summary>
		/// For the first instance, once opened, this returns 100001;USB1;DummyDevice1.
		/// </summary>
		public override string getDeviceID() {
			if(!opened)
				throw new Seldelio.Comm.Exception.DeviceDisconnectedException();
			else
				return mySerial + ";USB" + myNumber + ";DummyDevice" + myNumber;
		}
	}
}
