/*
 * Byte-sized bit flags for permitted dock sides and floating, combinable with OR.
 */
using System;

namespace obdenor.toolbar
{
	[Flags]
	public enum AllowedDockLocation : byte
	{
		Top = 1,
		Left = 2,
		Bottom = 4,
		Right = 8,
		Floating = 16
	}
}
