/*
 * Contract for objects that store and return a ulong checksum value.
 */
namespace SensoWin.Utilities
{
	interface IChecksum
	{
		void SetCS(ulong cs);
		ulong GetCS();
	}
}
