namespace Multimedia
{
	/// <summary>
	/// Timer type enumeration.
	/// </summary>
	public enum TimerMode
	{
		/// <summary>
		/// Timer event occurs once.
		/// </summary>
		OneShot = 0,

		/// <summary>
		/// Timer event occurs periodically.
		/// </summary>
		Periodic = 1
	}

}
