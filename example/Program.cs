using System;
using System.Windows.Forms;
using SYVILIA.MediaPlayerControl;

namespace Example
{
	/// <summary>
	/// A host for uctMediaPlayer: lists the tracks given on the command line, and has buttons for
	/// the calls that the control leaves to its host.
	/// </summary>
	public class MainForm : Form
	{
		private uctMediaPlayer player = new uctMediaPlayer();
		private FlowLayoutPanel buttons = new FlowLayoutPanel();
		private Label currentTrack = new Label();

		public MainForm(string[] tracks)
		{
			Text = "MediaPlayerControl example";
			Size = new System.Drawing.Size(1024, 720);

			player.Dock = DockStyle.Fill;
			player.currentMediaTrack += delegate(object sender, CurrentMediaTrackEventArgs e) { currentTrack.Text = e.TrackName; };

			buttons.Dock = DockStyle.Top;
			buttons.Height = 32;
			AddButton("Play", player.cmdPLAY);
			AddButton("Stop", player.cmdSTOP);
			AddButton("Previous", player.cmdREW);
			AddButton("Next", player.cmdFF);
			AddButton("Clear", player.cmdCLEAR);
			currentTrack.AutoSize = true;
			buttons.Controls.Add(currentTrack);

			Controls.Add(player);
			Controls.Add(buttons);
			player.addFiles(tracks);
		}

		private void AddButton(string text, MethodInvoker command)
		{
			Button button = new Button();
			button.Text = text;
			button.Click += delegate { command(); };
			buttons.Controls.Add(button);
		}

		[STAThread]
		public static void Main(string[] args)
		{
			Application.Run(new MainForm(args));
		}
	}
}
