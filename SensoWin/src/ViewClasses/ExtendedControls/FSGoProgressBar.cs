namespace SensoWin.ViewClasses.ExtendedControls
{
	///<summary>
	/// The border style.
	///</summary>
	public enum BorderStyle
	{
		None		= 0,
		Single		= 1,
		Raised3D	= 2,
		Sunken3D	= 3,
		Shadow		= 4
	}

	///<summary>
	/// The orientation.
	///</summary>
	public enum Orientation
	{
		Horizontal	= 0,
		Vertical	= 1
	}

	/// <summary>
	/// The flood style.
	/// </summary>
	public enum ProgressFloodStyle
	{
		/// <summary>
		/// Standard progess bar,
		/// </summary>
		Standard = 0,

		/// <summary>
		/// Work bench style.
		/// </summary>
		Horizontal = 1
	}

	/// <summary>
	/// Selects whether the bar is drawn as dashes or as a solid fill.
	/// </summary>
	public enum ProgressStyle
	{
		Dashed = 0,
		Solid = 1
	}

	///<summary>
	/// The progess bar edge.
	///</summary>
	public enum ProgressBarEdge
	{
		None		= 0,
		Rectangle	= 1,
		Rounded		= 2
	}

	///<summary>
	/// The progess bar direction.
	///</summary>
	public enum ProgressBarDirection
	{
		Horizontal	= 0,
		Vertical	= 1
	}

	///<summary>
	/// The text display mode.
	///</summary>
	public enum ProgressCaptionMode
	{
		/// <summary>
		/// Custom shows caller-supplied text instead of a percent or a value.
		/// </summary>
		None		= 0,
		Percent		= 1,
		Value		= 2,
		Custom		= 3
	}
}
