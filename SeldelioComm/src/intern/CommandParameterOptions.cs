namespace Seldelio.Comm.intern
{
	/// <summary>
	/// Channel names of the SMC / SMCompact; the index of a name is the channel
	/// number sent to the device.
	/// </summary>
	public static class SMCCommandParameterOptions
	{
		public static string[] SMCChannelMap = channelMap(4);

		/// <summary>
		/// Pressure inputs IN1..INn, temperature inputs IN1T..INnT, then D-IN and D-OUT: the input
		/// names of the program's project descriptions.
		/// </summary>
		internal static string[] channelMap(int inputs)
		{
			string[] map = new string[2 * inputs + 2];
			for (int i = 0; i < inputs; i++)
			{
				map[i] = "IN" + (i + 1);
				map[inputs + i] = "IN" + (i + 1) + "T";
			}
			map[2 * inputs] = "D-IN";
			map[2 * inputs + 1] = "D-OUT";
			return map;
		}
	}

	/// <summary>
	/// Channel names of the SMP, one for each of its 54 channel numbers.
	/// </summary>
	public static class SMPCommandParameterOptions
	{
		public static string[] SMPChannelMap = SMCCommandParameterOptions.channelMap(26);
	}
}
