namespace AviFile 
{
	/// <summary>
	/// A subset of OpenFile flags.
	/// </summary>
	public enum FileOpenFlags
	{
		/// <summary>
		/// Open for reading only (default). 
		/// </summary>
		OF_READ				= 0x00000000,
		/// <summary>
		/// Open for reading and writing. 
		/// </summary>
		OF_READWRITE		= 0x00000002, 
		/// <summary>
		/// Open for writing only. 
		/// </summary>
		OF_WRITE			= 0x00000001, 
		/// <summary>
		/// Opens with unlimited sharing, no need to specify manually. 
		/// </summary>
		OF_SHARE_COMPAT		= 0x00000000, 
		/// <summary>
		/// Opens without denying other processes read or write access to the file.
		/// </summary>
		OF_SHARE_DENY_NONE	= 0x00000040, 
		/// <summary>
		/// Opens and denies other processes read access to the file.
		/// </summary>
		OF_SHARE_DENY_READ	= 0x00000030, 
		/// <summary>
		/// Opens and denies other processes write access to the file.
		/// </summary>
		OF_SHARE_DENY_WRITE	= 0x00000020, 
		/// <summary>
		/// Opens without letting other processes open the file.
		/// </summary>
		OF_SHARE_EXCLUSIVE  = 0x00000010, 
		/// <summary>
		/// Dialog cancelled or file not found.
		/// </summary>
		OF_CANCEL			= 0x00000800,
		/// <summary>
		/// Creates a new file. If file exists, it is truncated to zero length. 
		/// </summary>
		OF_CREATE			= 0x00001000,
		/// <summary>
		/// Deletes the file. 
		/// </summary>
		OF_DELETE			= 0x00000200,
		/// <summary>
		/// File exists. 
		/// </summary>
		OF_EXIST			= 0x00004000,
		/// <summary>
		/// Fills out the OFSTRUCT structure, but does not open the file. 
		/// </summary>
		OF_PARSE			= 0x00000100,
		/// <summary>
		/// Displays a dialog box if a requested file does not exist
		/// </summary>
		OF_PROMPT			= 0x00002000,
		/// <summary>
		/// Opens and reopens file for both reading and writing.
		/// </summary>
		OF_REOPEN			= 0x00008000, 
		/// <summary>
		/// Verifies that the date and time of the file are the same as when it was opened previously.
		/// </summary>
		OF_VERIFY			= 0x00000400, 
	}
}
