/*
 * Parameterless callback delegate with no return value.
 */
namespace SensoWin
{
	public delegate void UpdateAsync();
}
