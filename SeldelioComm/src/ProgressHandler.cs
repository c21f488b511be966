namespace Seldelio.Comm
{
	/// <summary> Callback function providing status of progress on the seldelio device
	/// 
	/// </summary>
    public delegate void ProgressHandler(int progress);
}
