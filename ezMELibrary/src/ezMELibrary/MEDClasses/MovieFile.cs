/*
 * Loads and saves a MovieObject through a file: loading reads the first 17 bytes as ASCII and
 * hands the stream to the movie only when they equal one of its two tags, while saving creates or
 * overwrites the file and returns the movie's own write result.
 */
using System;
using System.Text;
using System.IO;
using System.ComponentModel;

namespace ezMELibrary.MEDClasses {
	public class MovieFile
	{
		public MovieObject movie = new MovieObject();

		public MovieFile()
		{
		}
		public bool LoadUncompressedMovie(string FileName)
		{
			bool Result = false;
			byte[] Buffer = new byte[17];
			FileStream fStream = new FileStream(FileName, FileMode.Open,FileAccess.Read,FileShare.Read) ;
			fStream.Read( Buffer, 0, 17);
			TypeConverter tpcv = TypeDescriptor.GetConverter(Buffer.GetType());
			string s = "";
			ASCIIEncoding ASCIIEnc = new ASCIIEncoding();
			s = ASCIIEnc.GetString(Buffer);
			// A non-matching header closes the file and returns false without touching the movie.
			if( s == movie.MovieTag2 || s == movie.MovieTag3)
			{
				// Rewinding lets the movie's loader read the tag itself from the start of the
				// file.
				fStream.Seek(0, SeekOrigin.Begin);
				movie.LoadFromStream(fStream);
				fStream.Close();
				Result = true;
			}
			else
				fStream.Close();
			return Result;
		}
		
		public bool Load(string FileName)
		{
			//moviefile has not been compressed in this application
			if(LoadUncompressedMovie(FileName)) return true;
			else return false;
		}

		public bool Save(string FileName)
		{
			//moviefile wiil not be compressed in this application
			bool Result = false;
			byte[] Buffer = new byte[17];
			Buffer.Initialize() ;
			FileStream fStream = new FileStream(FileName, FileMode.Create,FileAccess.Write,FileShare.None) ;
			fStream.Seek(0, SeekOrigin.Begin);
			Result = movie.WriteToStream(fStream);
			fStream.Close();		
			return Result;
		}
	}
}
