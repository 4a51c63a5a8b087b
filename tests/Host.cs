using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AxWMPLib;
using SYVILIA.MediaPlayerControl;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MediaPlayerControl.Tests
{
	/// <summary>
	/// A shown form that docks a uctMediaPlayer, as the example host does, and a folder of tracks.
	/// </summary>
	sealed class Host : IDisposable
	{
		public readonly Form Form = new Form();
		public readonly uctMediaPlayer Player = new uctMediaPlayer();
		public readonly string Dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
		public readonly List<string> Played = new List<string>();
		/// <summary>
		/// The captions of the modal dialogs that were answered or closed.
		/// </summary>
		public readonly List<string> Messages = new List<string>();
		private readonly Timer dialogs = new Timer { Interval = 100 };

		public Host()
		{
			Directory.CreateDirectory(Dir);
			Player.Dock = DockStyle.Fill;
			Player.currentMediaTrack += (sender, e) => Played.Add(e.TrackName);
			Form.Controls.Add(Player);
			Form.Show();
			// Mono's file dialogs otherwise open the folder used last, which may be gone.
			((FileDialog)Field("oFileBrowser1")).InitialDirectory = Dir;
			((FileDialog)Field("oSaveFileBrowser1")).InitialDirectory = Dir;
			dialogs.Tick += answerDialog;
			dialogs.Start();
		}

		public T Get<T>(string name) where T : Control { return (T)Player.Controls.Find(name, true)[0]; }
		public ListBox List { get { return Get<ListBox>("oLstFiles"); } }
		public AxWindowsMediaPlayer Media { get { return Get<AxWindowsMediaPlayer>("oMMPlayer"); } }
		public int CurrentTrack { get { return (int)Field("CurrentTrack"); } }
		public string[] Names { get { return List.Items.Cast<object>().Select(i => i.ToString()).ToArray(); } }

		/// <summary>
		/// Writes a track; 16,000 bytes last one second in the stand-in player.
		/// </summary>
		public string Track(string name, int bytes = 1600)
		{
			string path = Path.Combine(Dir, name);
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			File.WriteAllBytes(path, new byte[bytes]);
			return path;
		}

		/// <summary>
		/// Adds tracks of the given names and returns their paths.
		/// </summary>
		public string[] Tracks(params string[] names)
		{
			string[] paths = names.Select(n => Track(n)).ToArray();
			Player.addFiles(paths);
			return paths;
		}

		public object Field(string name)
		{
			return typeof(uctMediaPlayer).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Player);
		}

		public void Call(string method, params object[] args)
		{
			typeof(uctMediaPlayer).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Player, args);
		}

		public void Select(params int[] rows)
		{
			List.ClearSelected();
			foreach (int row in rows) List.SetSelected(row, true);
		}

		/// <summary>
		/// Runs the message loop until done is true, or fails after the timeout.
		/// </summary>
		public static void Pump(Func<bool> done, double seconds = 5)
		{
			DateTime end = DateTime.Now.AddSeconds(seconds);
			while (!done())
			{
				Assert.True(DateTime.Now < end, "timed out");
				Application.DoEvents();
				System.Threading.Thread.Sleep(10);
			}
		}

		public static void Pump(double seconds)
		{
			DateTime end = DateTime.Now.AddSeconds(seconds);
			Pump(() => DateTime.Now >= end, seconds + 5);
		}

		/// <summary>
		/// Answers the next modal dialogs in turn: a button's text clicks that button; anything
		/// else is typed as a file dialog's file name and accepted. A dialog with no answer left
		/// is closed.
		/// </summary>
		public void Answer(params string[] answers)
		{
			foreach (string answer in answers) answerQueue.Enqueue(answer);
		}

		private readonly Queue<string> answerQueue = new Queue<string>();

		private void answerDialog(object sender, EventArgs e)
		{
			Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
			if (dialog == null) return;
			Messages.Add(dialog.Text);
			if (answerQueue.Count == 0) { dialog.Close(); return; }
			string answer = answerQueue.Dequeue();
			Button button = dialog.Controls.OfType<Button>().FirstOrDefault(b => b.Text == answer);
			if (button == null)
			{
				dialog.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = answer;
				button = (Button)dialog.AcceptButton;
			}
			button.PerformClick();
		}

		public void Dispose()
		{
			dialogs.Dispose();
			Form.Dispose();
			Directory.Delete(Dir, true);
		}
	}
}
