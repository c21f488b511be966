/*
 * Same signature as the SM handler, for the SMP variant.
 */
namespace SensoWin.Communication
{
	public delegate DataInterpretationResult OnlineSMPMeasurementDataHandler(string file);
}
