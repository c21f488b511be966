/*
 * Callback that receives a raw byte stream plus a start index.
 */
namespace SensoWin.Communication
{
	public delegate ConnectionStatus OnlineMeasurementDataHandler(byte[] stream, int index);
}
