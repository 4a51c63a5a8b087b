namespace SYVILIA.TrackObjects
{
	/// <summary>
	/// A track's own window. The media player control creates one and disposes it with itself.
	/// </summary>
	public class frmTrack : System.Windows.Forms.Form
	{
	}
}
