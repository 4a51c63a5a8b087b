using System;
using System.Collections;
using System.Windows.Forms;
using System.Xml;

namespace SYVILIA.TrackObjects
{
	/// <summary>
	/// Saves and loads a track list as XML: &lt;TrackList&gt;&lt;Track&gt;path&lt;/Track&gt;…&lt;/TrackList&gt;
	/// </summary>
	public class XMLReadWrite
	{
		private System.String[] readFiles = new System.String[0];

		/// <summary>
		/// The paths that ReadXMLTrackList read, in their order in the file.
		/// </summary>
		public System.String[] getXMLReadFiles		{ get => readFiles; }

		/// <summary>
		/// Writes the URL of each MP3ListItem that items yields, in order.
		/// </summary>
		public void WriteXMLTrackList(String fileName, IEnumerator items)
		{
			XmlDocument doc = new XmlDocument();
			XmlElement trackList = doc.CreateElement("TrackList");
			doc.AppendChild(trackList);

			while(items.MoveNext())
			{
				XmlElement track = doc.CreateElement("Track");
				track.InnerText = ((MP3ListItem)items.Current).URL;
				trackList.AppendChild(track);
			}
			doc.Save(fileName);
		}

		/// <summary>
		/// Reads a file that WriteXMLTrackList wrote. A file that is not such a track list is
		/// reported, and then no paths are read.
		/// </summary>
		public void ReadXMLTrackList(String fileName)
		{
			readFiles = new System.String[0];
			try
			{
				XmlDocument doc = new XmlDocument();
				doc.Load(fileName);
				if(doc.DocumentElement.Name != "TrackList") throw new XmlException("The file is not a track list");

				XmlNodeList tracks = doc.DocumentElement.SelectNodes("Track");
				System.String[] paths = new System.String[tracks.Count];
				for(int t=0;t<tracks.Count;t++) paths[t] = tracks[t].InnerText;
				readFiles = paths;
			}
			catch(Exception Exp)
			{
				MessageBox.Show("Problem with XMLReadWrite ReadXMLTrackList \r\n\r\n\r\n" + Exp.Message,"XML Tracklist Load ERROR",
					MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}
	}
}
