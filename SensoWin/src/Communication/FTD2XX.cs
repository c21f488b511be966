/*
 * Binds the FTDI D2XX driver DLL. It provides constants for open mode, purge masks, baud rate,
 * data format and flow control, plus extern entry points that each return an FT_STATUS.
 * FT_CreateDeviceInfoList and FT_GetDeviceInfoDetail enumerate devices. The configuration, purge,
 * queue, read, write and close calls take the handle from FT_OpenEx, so they need an open device.
 * Pointer parameters make several entry points unsafe, and the caller must keep those buffers
 * fixed for the whole call.
 */
using System;

using System.Runtime.InteropServices;

namespace SensoWin.Communication
{
	/// <summary>
	/// See https://www.ftdichip.com/Documents/ProgramGuides/D2XX_Programmer's_Guide(FT_000071).pdf.
	/// </summary>
	public static class FTD2XX
	{
		/// <summary>
		/// Every entry point resolves against this DLL name when first called. If the DLL is not on
		/// the search path, the failure appears at that call, not when the class loads.
		/// </summary>
		private const string FTDI_DLL_NAME = "FTD2XX.dll";

		public const uint FT_OPEN_BY_SERIAL_NUMBER = 1;

		/// <summary>
		/// RX and TX are separate bits; OR them (1 | 2 = 3) to clear both queues in one FT_Purge
		/// call.
		/// </summary>
		public const byte FT_PURGE_RX = 1;

		public const byte FT_PURGE_TX = 2;

		public const uint FT_BAUD_9600 = 9600;

		public const byte FT_BITS_8 = 8;

		public const byte FT_BITS_7 = 7;

		public const byte FT_BITS_6 = 6;

		public const byte FT_BITS_5 = 5;

		/// <summary>
		/// Stop-bit values are driver codes, not counts: one bit is 0, one and a half is 1.
		/// </summary>
		public const byte FT_STOP_BITS_1 = 0;

		public const byte FT_STOP_BITS_1_5 = 1;

		public const byte FT_STOP_BITS_2 = 2;

		public const byte FT_PARITY_NONE = 0;

		public const byte FT_PARITY_ODD = 1;

		public const byte FT_PARITY_EVEN = 2;

		public const byte FT_PARITY_MARK = 3;

		public const byte FT_PARITY_SPACE = 4;

		public const ushort FT_FLOW_NONE = 0x0000;

		public const ushort FT_FLOW_RTS_CTS = 0x0100;

		public const ushort FT_FLOW_DTR_DSR = 0x0200;

		public const ushort FT_FLOW_XON_XOFF = 0x0400;

		
		[DllImport(FTDI_DLL_NAME)]
		public static extern FT_STATUS FT_CreateDeviceInfoList(out UInt32 lpdwNumDevs);

		[DllImport(FTDI_DLL_NAME)]
		public static extern unsafe FT_STATUS FT_GetDeviceInfoDetail(UInt32 dwIndex, out UInt32 lpdwFlags, out UInt32 lpdwType, out UInt32 lpdwID, out UInt32 lpdwLocId, void* pcSerialNumber, void* pcDescription, out UIntPtr ftHandle);

		/// <summary>
		/// With FT_OPEN_BY_SERIAL_NUMBER, pvArg1 points to a null-terminated ASCII serial number.
		/// The handle returned stays valid until FT_Close.
		/// </summary>
		[DllImport(FTDI_DLL_NAME)]
		public static extern unsafe FT_STATUS FT_OpenEx(void* pvArg1, UInt32 dwFlags, out UIntPtr ftHandle);

		[DllImport(FTDI_DLL_NAME)]
		public static extern FT_STATUS FT_Close(UIntPtr ftHandle);

		/// <summary>
		/// A read can return FT_OK with fewer bytes than requested when the read timeout expires,
		/// so lpdwBytesReturned must be checked.
		/// </summary>
		[DllImport(FTDI_DLL_NAME)]
		public static extern unsafe FT_STATUS FT_Read(UIntPtr ftHandle, void* lpBuffer, UInt32 dwBytesToRead, out UInt32 lpdwBytesReturned);

		[DllImport(FTDI_DLL_NAME)]
		public static extern unsafe FT_STATUS FT_Write(UIntPtr ftHandle, void* lpBuffer, UInt32 dwBytesToWrite, out UInt32 lpdwBytesWritten);

		[DllImport(FTDI_DLL_NAME)]
		public static extern FT_STATUS FT_Purge(UIntPtr ftHandle, UInt32 dwMask);

		[DllImport(FTDI_DLL_NAME)]
		public static extern FT_STATUS FT_SetTimeouts(UIntPtr ftHandle, UInt32 dwReadTimeout, UInt32 dwWriteTimeout);

		[DllImport(FTDI_DLL_NAME)]
		public static extern FT_STATUS FT_GetQueueStatus(UIntPtr ftHandle, out UInt32 lpdwAmountInRxQueue);

		[DllImport(FTDI_DLL_NAME)]
		public static extern FT_STATUS FT_SetBaudRate(UIntPtr ftHandle, UInt32 dwBaudRate);

		[DllImport(FTDI_DLL_NAME)]
		public static extern FT_STATUS FT_SetDataCharacteristics(UIntPtr ftHandle, byte uWordLength, byte uStopBits, byte uParity);

		[DllImport(FTDI_DLL_NAME)]
		public static extern FT_STATUS FT_SetFlowControl(UIntPtr ftHandle, UInt16 usFlowControl, byte uXon, byte uXoff);
	}

	/// <summary>
	/// Members after FT_OK are numbered implicitly from 1, so their order must match the driver's
	/// status codes; reordering would misreport errors.
	/// </summary>
	public enum FT_STATUS
	{
		FT_OK = 0,
		FT_INVALID_HANDLE,
		FT_DEVICE_NOT_FOUND,
		FT_DEVICE_NOT_OPENED,
		FT_IO_ERROR,
		FT_INSUFFICIENT_RESOURCES,
		FT_INVALID_PARAMETER,
		FT_INVALID_BAUD_RATE,
		FT_DEVICE_NOT_OPENED_FOR_ERASE,
		FT_DEVICE_NOT_OPENED_FOR_WRITE,
		FT_FAILED_TO_WRITE_DEVICE,
		FT_EEPROM_READ_FAILED,
		FT_EEPROM_WRITE_FAILED,
		FT_EEPROM_ERASE_FAILED,
		FT_EEPROM_NOT_PRESENT,
		FT_EEPROM_NOT_PROGRAMMED,
		FT_INVALID_ARGS,
		FT_NOT_SUPPORTED,
		FT_OTHER_ERROR
	}
}
