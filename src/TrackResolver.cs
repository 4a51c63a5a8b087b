using System;

namespace SYVILIA.TrackObjects
{
	/// <summary>
	/// Finds out whether a track's file can be reached, and where it is.
	/// </summary>
	public class TrackResolver
	{
		/// <summary>
		/// True when the file exists and can be reached now. A file on a remote computer that is
		/// switched off, or a path that is not valid, is simply not there.
		/// </summary>
		public bool checkFileIsOnline(String path)
		{
			return System.IO.File.Exists(path);
		}

		/// <summary>
		/// The file's absolute path, so the track list holds the same path from any folder.
		/// </summary>
		public String getFullFilePath(String path)
		{
			return System.IO.Path.GetFullPath(path);
		}
	}
}
