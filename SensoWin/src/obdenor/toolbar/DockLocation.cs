/*
 * A single current dock position, numbered sequentially, so its values cannot be combined.
 */
namespace obdenor.toolbar
{
	public enum DockLocation : byte
	{
		Top = 1,
		Left = 2,
		Bottom = 3,
		Right = 4,
		Floating = 5
	}
}
