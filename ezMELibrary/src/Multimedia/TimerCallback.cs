namespace Multimedia
{
	/// <summary>
	/// Callback method to be called when a timer event is fired.
	/// </summary>
	public delegate void TimerCallback(object state);

}
