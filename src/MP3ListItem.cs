using System;

namespace SYVILIA.TrackObjects
{
	/// <summary>
	/// One row of the track list: the full path of a track, shown by its file name.
	/// </summary>
	public class MP3ListItem
	{
		private readonly String _url;

		public MP3ListItem(String url)		{ _url = url; }

		public String URL					{ get => _url; }

		public override String ToString()	{ return System.IO.Path.GetFileName(_url); }
	}
}
