using System.Runtime.InteropServices;

namespace Multimedia
{
	/// <summary>
	/// Timer device capabilities data structure.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct TimerCaps
	{        
		/// <summary>
		/// Minimum supported period in milliseconds.
		/// </summary>
		public int periodMin;
		/// <summary>
		/// Maximum supported period in milliseconds.
		/// </summary>
		public int periodMax;  
	}

}
