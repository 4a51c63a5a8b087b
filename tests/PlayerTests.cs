/*
 * Checks playback, error handling, layout and menu sizing of a uctMediaPlayer in a shown Host. The
 * player's events come through the message loop, and a track lasts one second per 16,000 bytes, so
 * tests pump messages and size their files to control timing.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace MediaPlayerControl.Tests
{
	public class PlayerTests
	{
		[Fact]
		public void TheEndOfATrackPlaysTheNextOnceUntilTheLast()
		{
			using (Host host = new Host())
			{
				string[] paths = host.Tracks("a.mp3", "b.mp3");
				host.Player.cmdPLAY();
				// A 1600-byte track ends on the first 100 ms tick; the extra second shows that
				// nothing plays after the last track.
				Host.Pump(() => host.Played.Count == 2);
				Host.Pump(1);
				Assert.Equal(paths, host.Played);
				Assert.Equal(1, host.CurrentTrack);
			}
		}

		[Fact]
		public void StopEndsPlaybackAndNothingAdvances()
		{
			using (Host host = new Host())
			{
				string[] paths = { host.Track("a.mp3", 8000), host.Track("b.mp3") };
				host.Player.addFiles(paths);
				host.Player.cmdPLAY();
				// Stopping at 0.2 s, before the 0.5 s end of a.mp3, raises Stopped but never
				// MediaEnded.
				Host.Pump(0.2);
				host.Player.cmdSTOP();
				Host.Pump(1);
				Assert.Equal(new[] { paths[0] }, host.Played);
			}
		}

		[Fact]
		public void AMediaErrorIsShownAndTheNextTrackPlays()
		{
			using (Host host = new Host())
			{
				string empty = host.Track("empty.mp3", 0), b = host.Track("b.mp3", 16000);
				host.Player.addFiles(new[] { empty, b });
				host.Player.cmdPLAY();
				Host.Pump(() => host.Played.Count == 2);
				// The zero-length file makes the URL setter raise MediaError; Host closes the
				// unanswered box and records its caption.
				Assert.Equal(new[] { "Media Control ERROR" }, host.Messages);
				Assert.Equal(b, host.Media.URL);
			}
		}

		[Fact]
		public void TheUiComboSetsThePlayersUiMode()
		{
			using (Host host = new Host())
			{
				host.Get<ComboBox>("oCmbMmGui").SelectedIndex = 1;
				Assert.Equal("mini", host.Media.uiMode);
			}
		}

		[Fact]
		public void ThePlayersPanelTakesSixtyPercentOfTheWidth()
		{
			using (Host host = new Host())
			{
				host.Form.Width = 1200;
				int both = host.Media.Width + host.List.Width;
				host.Call("uctMediaPlayer_Resize", host.Player, System.EventArgs.Empty);
				// Integer division truncates unless the sum is a multiple of 100: 1157 * 60 / 100
				// gives 694.
				Assert.NotEqual(0, both % 100);
				Assert.Equal(both * 60 / 100, host.Get<Panel>("oPnlMainL").Width);
			}
		}

		[Fact]
		public void TheAddMenuItemsHaveRoomForIconAndText()
		{
			using (Host host = new Host())
			using (Graphics graphics = host.Form.CreateGraphics())
			{
				MenuItem item = (MenuItem)host.Field("oMnuAddFiles");
				MeasureItemEventArgs size = new MeasureItemEventArgs(graphics, item.Index);
				// This runs MenuIcons.item_MeasureItem, which adds the image width, the gap and
				// the rounded-up text width.
				typeof(MenuItem).GetMethod("OnMeasureItem", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(item, new object[] { size });
				SizeF text = graphics.MeasureString(item.Text, SystemInformation.MenuFont);
				Assert.True(size.ItemWidth >= 17 + text.Width, size.ItemWidth + " for " + text.Width);
				Assert.True(size.ItemHeight >= 18, size.ItemHeight.ToString());
			}
		}
	}
}
