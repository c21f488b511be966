/*
 * Bit flags for border sides; All (15) combines Top, Left, Bottom and Right.
 */
using System;

namespace obdenor.toolbar
{
	[Flags]
	public enum AllowedBorders
	{
		None = 0,
		Top = 1,
		Left = 2,
		Bottom = 4,
		Right = 8,
		All = 15
	}
}
