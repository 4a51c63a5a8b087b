/*
 * Checks how uctMediaPlayer builds, plays through, reorders and shrinks its track list. Private
 * handlers are driven through Host.Call, and the tests read CurrentTrack, the shown names and the
 * full paths from getTrackList. Answers are queued before any call that opens a modal dialog,
 * since Host's timer answers the dialog while the call waits.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace MediaPlayerControl.Tests
{
	public class TrackListTests
	{
		[Fact]
		public void AddFilesKeepsSupportedReachableFilesAndWalksFolders()
		{
			using (Host host = new Host())
			{
				string a = host.Track("a.mp3"), wav = host.Track("B.WAV");
				host.Track("x.txt");
				host.Track("folder/deeper/c.wma");
				host.Track(".hidden/d.mp3");
				host.Track("rel.mp3");
				string cwd = Environment.CurrentDirectory;
				// The relative rel.mp3 resolves against the current folder, which is restored at
				// once so other tests are unaffected.
				Environment.CurrentDirectory = host.Dir;
				host.Player.addFiles(new[] { a, wav, Path.Combine(host.Dir, "x.txt"), Path.Combine(host.Dir, "gone.mp3"),
					Path.Combine(host.Dir, "folder"), Path.Combine(host.Dir, ".hidden"), "rel.mp3" });
				Environment.CurrentDirectory = cwd;

				// B.WAV shows that extensions match regardless of case. x.txt and the missing
				// gone.mp3 are left out, and folders, a dot-named one too, are walked into their
				// subfolders.
				Assert.Equal(new[] { "a.mp3", "B.WAV", "c.wma", "d.mp3", "rel.mp3" }, host.Names);
				Assert.Equal(new[] { a, wav, Path.Combine(host.Dir, "folder/deeper/c.wma"), Path.Combine(host.Dir, ".hidden/d.mp3"),
					Path.Combine(host.Dir, "rel.mp3") }, host.Player.getTrackList());
			}
		}

		[Fact]
		public void DroppedFilesAndMenuChosenFilesAreAdded()
		{
			using (Host host = new Host())
			{
				string a = host.Track("a.mp3"), b = host.Track("b.mp3");
				host.Track("folder/c.mp3");
				DataObject drop = new DataObject(DataFormats.FileDrop, new[] { a });
				// A FileDrop DataObject carries the paths as a dragged file list does.
				host.Call("oLstFiles_DragDrop", host.List, new DragEventArgs(drop, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));

				host.Answer(b);
				host.Call("oMnuAddFiles_Click", null, EventArgs.Empty);
				// The folder browser takes the path set on it, and OK accepts it.
				host.Answer("OK");
				((FolderBrowserDialog)host.Field("oFldrBrowser1")).SelectedPath = Path.Combine(host.Dir, "folder");
				host.Call("oMnuAddFolder_Click", null, EventArgs.Empty);

				Assert.Equal(new[] { "a.mp3", "b.mp3", "c.mp3" }, host.Names);
			}
		}

		[Fact]
		public void PlayPlaysTheSelectedOrFirstRow()
		{
			using (Host host = new Host())
			{
				string[] paths = host.Tracks("a.mp3", "b.mp3", "c.mp3");

				// With no row selected, play starts the first row.
				host.Player.cmdPLAY();
				Assert.Equal(paths[0], host.Media.URL);
				Assert.Equal(0, host.CurrentTrack);

				host.Select(2);
				host.Call("oLstFiles_DoubleClick", host.List, EventArgs.Empty);
				Assert.Equal(paths[2], host.Media.URL);
				Assert.Equal(2, host.CurrentTrack);
				Assert.Equal(new[] { paths[0], paths[2] }, host.Played);
			}
		}

		[Fact]
		public void NextAndPreviousStepFromTheCurrentTrack()
		{
			using (Host host = new Host())
			{
				string[] paths = host.Tracks("a.mp3", "b.mp3", "c.mp3");
				host.Select(2);
				host.Player.cmdREW();   // nothing played yet: no row before it
				Assert.Empty(host.Played);

				host.Player.cmdPLAY();
				host.Select(0);
				host.Player.cmdFF();    // the last row plays: no row after it
				Assert.Equal(paths[2], host.Media.URL);

				// Steps count from the playing row, not the selection: two steps back from c.mp3
				// reach a.mp3.
				host.Player.cmdREW();
				host.Player.cmdREW();
				Assert.Equal(paths[0], host.Media.URL);
				host.Player.cmdFF();
				Assert.Equal(paths[1], host.Media.URL);
				Assert.Equal(1, host.CurrentTrack);
				// Next on the last row announces nothing, so c.mp3 appears once.
				Assert.Equal(new[] { paths[2], paths[1], paths[0], paths[1] }, host.Played);
			}
		}

		[Fact]
		public void TrackWhoseFileIsGoneIsSkipped()
		{
			using (Host host = new Host())
			{
				string[] paths = host.Tracks("a.mp3", "b.mp3", "c.mp3", "d.mp3");
				host.Player.cmdPLAY();
				File.Delete(paths[2]);
				host.Select(2);
				// Row 2's file is gone, so playback moves on to row 3 without a message.
				host.Call("oLstFiles_DoubleClick", host.List, EventArgs.Empty);
				Assert.Equal(paths[3], host.Media.URL);
				Assert.Equal(3, host.CurrentTrack);

				File.Delete(paths[0]);
				host.Select(0);
				host.Call("oLstFiles_DoubleClick", host.List, EventArgs.Empty);
				// a.mp3 is listed once, from the first play; with its file gone, row 0 gives way
				// to b.mp3.
				Assert.Equal(new[] { paths[0], paths[3], paths[1] }, host.Played);
				Assert.Empty(host.Messages);
			}
		}

		[Fact]
		public void ClearButtonEmptiesTheList()
		{
			using (Host host = new Host())
			{
				host.Tracks("a.mp3", "b.mp3");
				host.Player.cmdPLAY();
				host.Get<Button>("oBtnClear").PerformClick();
				Assert.Empty(host.Player.getTrackList());
				// Clearing while a track plays also resets CurrentTrack to -1.
				Assert.Equal(-1, host.CurrentTrack);
			}
		}

		[Fact]
		public void UpAndDownMoveTheSelectedRowsAndTheCurrentTrack()
		{
			using (Host host = new Host())
			{
				host.Tracks("a.mp3", "b.mp3", "c.mp3", "d.mp3", "e.mp3");
				host.Player.cmdPLAY();
				Button up = host.Get<Button>("oBtnUp"), down = host.Get<Button>("oBtnDown");

				host.Select(2);
				// c.mp3 moves up past b.mp3, and its selection follows it to row 1.
				up.PerformClick();
				Assert.Equal("acbde", Order(host));
				Assert.Equal(new[] { 1 }, host.List.SelectedIndices.Cast<int>());

				host.Select(1, 2);
				up.PerformClick();
				Assert.Equal("cbade", Order(host));
				Assert.Equal(new[] { 0, 1 }, host.List.SelectedIndices.Cast<int>());

				host.Select(0, 2);
				// Each selected row moves one place: a passes d and c passes b, so cbade becomes
				// bcdae.
				down.PerformClick();
				Assert.Equal("bcdae", Order(host));

				host.Select(1, 3);
				up.PerformClick();
				Assert.Equal("cbade", Order(host));
				// The current track follows a.mp3 through each move and ends at row 2.
				Assert.Equal(new[] { 0, 2 }, host.List.SelectedIndices.Cast<int>());
				Assert.Equal("a.mp3", host.Names[host.CurrentTrack]);
			}
		}

		[Fact]
		public void DeleteKeyRemovesTheSelectedRowsAndPlaysTheFirst()
		{
			using (Host host = new Host())
			{
				string[] paths = host.Tracks("a.mp3", "b.mp3", "c.mp3", "d.mp3");
				host.Select(3);
				host.Player.cmdPLAY();
				host.Select(1, 2);
				host.Call("oLstFiles_KeyDown", host.List, new KeyEventArgs(Keys.Delete));
				Assert.Equal(new[] { paths[0], paths[3] }, host.Player.getTrackList());
				// Deleting rows plays the first remaining row, even though d.mp3 was playing.
				Assert.Equal(paths[0], host.Media.URL);
				Assert.Equal(0, host.CurrentTrack);

				Application.DoEvents();   // the player's events for a.mp3 arrive before the rows go
				host.Select(0, 1);
				host.Call("oLstFiles_KeyDown", host.List, new KeyEventArgs(Keys.Delete));
				Assert.Empty(host.Player.getTrackList());
				Assert.Equal(-1, host.CurrentTrack);
			}
		}

		/// <summary>
		/// Spells the list as the first letters of its names, e.g. cbade.
		/// </summary>
		private static string Order(Host host)
		{
			return string.Concat(host.Names.Select(n => n[0]));
		}
	}
}
