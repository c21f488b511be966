namespace Seldelio.Comm.intern
{
	/// <summary>
	/// Command codes of the SMC / SMCompact command set (the codes the classes name;
	/// the others are written as literals). The SMC classes know this table as CommandList, with
	/// their own names for the same codes. Start, end, restart and stop measurement are the codes the
	/// SMP sends as literals; PSREAD and DATETIME are this library's choice of codes
	/// no other command uses.
	/// </summary>
	public enum Command
	{
		MEAS_IO_START = 1,
		ONLINEMODE_MEASUREMENT_START = MEAS_IO_START,
		MEAS_IO_STOP = 5,
		ONLINEMODE_ENDE = MEAS_IO_STOP,
		RESTART = 20,
		STOPMEAS = 37,
		STOP_MEASUREMENT = STOPMEAS,
		PSREAD = 38,
		READ_PARAMETER = PSREAD,
		DATETIME = 39
	}
}
