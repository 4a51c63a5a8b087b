/*
 * Saves and loads track lists through the player's buttons, while Host answers the dialogs in
 * queued order and records their captions.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace MediaPlayerControl.Tests
{
	public class TrackListFileTests
	{
		[Fact]
		public void SavedListLoadsBackInOrderWithoutTracksThatAreGone()
		{
			using (Host host = new Host())
			{
				string[] paths = host.Tracks("c.mp3", "a.mp3", "b.mp3");
				string list = Path.Combine(host.Dir, "Tracklist.xml");
				host.Answer(list);
				host.Get<Button>("oBtnSaveTracklist").PerformClick();
				// Playing row 2 gives CurrentTrack a value that loading must reset to -1.
				host.Select(2);
				host.Player.cmdPLAY();

				// The answers serve the file dialog and then two message boxes.
				host.Answer(list, "Yes", "OK");
				host.Get<Button>("oBtnLoadTracklist").PerformClick();
				Assert.Equal(paths, host.Player.getTrackList());
				Assert.Equal(-1, host.CurrentTrack);

				// Reloading after a.mp3 is deleted drops its row and keeps the others in saved
				// order.
				File.Delete(paths[1]);
				host.Answer(list, "Yes", "OK");
				host.Get<Button>("oBtnLoadTracklist").PerformClick();
				Assert.Equal(new[] { paths[0], paths[2] }, host.Player.getTrackList());
			}
		}

		[Fact]
		public void SaveAndLoadRefuseWhatIsNotATrackList()
		{
			using (Host host = new Host())
			{
				// Saving an empty list only shows XML Tracklist Save ERROR, so no file dialog
				// opens.
				host.Get<Button>("oBtnSaveTracklist").PerformClick();
				string[] track = host.Tracks("a.mp3");
				host.Answer(Path.Combine(host.Dir, "list.txt"));
				host.Get<Button>("oBtnSaveTracklist").PerformClick();
				Assert.False(File.Exists(Path.Combine(host.Dir, "list.txt")));
				host.Answer(track[0]);
				host.Get<Button>("oBtnLoadTracklist").PerformClick();
				Assert.Equal(track, host.Player.getTrackList());

				string broken = Path.Combine(host.Dir, "broken.xml");
				File.WriteAllText(broken, "<TrackList><Track>");
				// The load box is answered Yes and the list ends empty, though ReadXMLTrackList
				// reports the unclosed XML and yields no paths; the last box closes unanswered.
				host.Answer(broken, "Yes");
				host.Get<Button>("oBtnLoadTracklist").PerformClick();
				Assert.Empty(host.Player.getTrackList());
				Assert.Equal(new[] { "XML Tracklist Save ERROR", "Please select where to save your track list to", "XML Tracklist Save ERROR",
					"Please select where to load the track list from", "XML Tracklist Load ERROR",
					"Please select where to load the track list from", "XML Tracklist Load", "XML Tracklist Load ERROR", "XML Tracklist Load" }, host.Messages);
			}
		}
	}
}
