namespace SensoWin.Utilities
{
	/// <summary>
	/// Running CRC-32 (IEEE 802.3, reflected polynomial 0xEDB88320) over the chunks of a CBOR
	/// measurement file.
	/// </summary>
	public static class CryptoUtils
	{
		private static readonly uint[] m_table = createTable();

		private static uint[] createTable()
		{
			uint[] table = new uint[256];
			for (uint n = 0; n < 256; n++)
			{
				uint c = n;
				for (int k = 0; k < 8; k++)
				{
					c = ((c & 1) != 0) ? (0xEDB88320 ^ (c >> 1)) : (c >> 1);
				}
				table[n] = c;
			}
			return table;
		}

		/// <summary>
		/// Continues crc over the first len bytes of buf. Start with crc 0; the result of one call
		/// is the crc passed to the next, so chunk by chunk gives the CRC of all bytes in a row.
		/// </summary>
		public static uint update32(uint crc, byte[] buf, int len)
		{
			uint c = crc ^ 0xFFFFFFFF;
			for (int i = 0; i < len; i++)
			{
				c = m_table[(c ^ buf[i]) & 0xFF] ^ (c >> 8);
			}
			return c ^ 0xFFFFFFFF;
		}
	}
}
