/*
 * Declares a cdecl native routine taking a file-name pointer and an open FTDI handle.
 */
using System;
using System.Runtime.InteropServices;

namespace SensoWin.Communication
{
	public static class LoadTxt
	{
		[DllImport("LoadTxt.dll", EntryPoint = "_ExecDLTexte", CallingConvention = CallingConvention.Cdecl)]
		public static extern unsafe Int32 ExecDLTexte(void* pFileName, UIntPtr ftHandle);
	}
}
