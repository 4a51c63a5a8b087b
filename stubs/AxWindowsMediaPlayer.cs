// Stand-in for the Windows Media Player ActiveX control (AxWMPLib.AxWindowsMediaPlayer): see
// README.md. It decodes nothing: a media's duration is its file length at 128 kbit/s, the position
// runs on in real time, and its events arrive through the message loop, as the real control's do.
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using WMPLib;

namespace AxWMPLib
{
	public delegate void _WMPOCXEvents_PlayStateChangeEventHandler(object sender, _WMPOCXEvents_PlayStateChangeEvent e);
	public delegate void _WMPOCXEvents_OpenStateChangeEventHandler(object sender, _WMPOCXEvents_OpenStateChangeEvent e);
	public delegate void _WMPOCXEvents_MediaErrorEventHandler(object sender, _WMPOCXEvents_MediaErrorEvent e);
	public delegate void _WMPOCXEvents_MediaChangeEventHandler(object sender, _WMPOCXEvents_MediaChangeEvent e);

	public class _WMPOCXEvents_PlayStateChangeEvent
	{
		public int newState;
		public _WMPOCXEvents_PlayStateChangeEvent(int newState) { this.newState = newState; }
	}

	public class _WMPOCXEvents_OpenStateChangeEvent { }

	public class _WMPOCXEvents_MediaChangeEvent { }

	public class _WMPOCXEvents_MediaErrorEvent
	{
		public object pMediaObject;
		public _WMPOCXEvents_MediaErrorEvent(object pMediaObject) { this.pMediaObject = pMediaObject; }
	}

	/// <summary>
	/// Every event is raised with BeginInvoke, so it arrives after the call that caused it has
	/// returned.
	/// </summary>
	public class AxWindowsMediaPlayer : Control, ISupportInitialize, IWMPControls
	{
		/// <summary>
		/// Bytes a second at 128 kbit/s: a file of this length lasts one second.
		/// </summary>
		private const double BytesPerSecond = 16000;

		private readonly Timer clock = new Timer();
		private string url = "";
		private Media media;
		private double position;
		private bool playing;
		private string mode = "full";

		public event _WMPOCXEvents_PlayStateChangeEventHandler PlayStateChange;
		public event _WMPOCXEvents_OpenStateChangeEventHandler OpenStateChange;
		public event _WMPOCXEvents_MediaErrorEventHandler MediaError;
		public event _WMPOCXEvents_MediaChangeEventHandler MediaChange;

		public AxWindowsMediaPlayer()
		{
			clock.Interval = 100;
			clock.Tick += new EventHandler(clock_Tick);
		}

		public ContainerControl ContainingControl { get; set; }

		public AxHost.State OcxState { get; set; }

		public string uiMode
		{
			get { return mode; }
			set { mode = value; Invalidate(); }
		}

		public IWMPControls Ctlcontrols { get { return this; } }

		public string URL
		{
			get { return url; }
			set
			{
				((IWMPControls)this).stop();
				url = value;
				FileInfo file = new FileInfo(value);
				if (file.Exists && file.Length > 0)
				{
					media = new Media(value, file.Length / BytesPerSecond, 0);
					BeginInvoke((MethodInvoker)delegate { MediaChange?.Invoke(this, new _WMPOCXEvents_MediaChangeEvent()); });
					BeginInvoke((MethodInvoker)delegate { OpenStateChange?.Invoke(this, new _WMPOCXEvents_OpenStateChangeEvent()); });
				}
				else
				{
					media = null;
					// The code only has to be non-zero: the control shows it in its message.
					Media failed = new Media(value, 0, 1);
					BeginInvoke((MethodInvoker)delegate { MediaError?.Invoke(this, new _WMPOCXEvents_MediaErrorEvent(failed)); });
				}
			}
		}

		double IWMPControls.currentPosition { get { return position; } }

		void IWMPControls.play()
		{
			if (playing || media == null) return;
			playing = true;
			clock.Start();
			RaisePlayState(WMPPlayState.wmppsPlaying);
		}

		/// <summary>
		/// Stopping a track that plays raises the Stopped state, whether the user stops it or it
		/// has ended.
		/// </summary>
		void IWMPControls.stop()
		{
			bool wasPlaying = playing;
			playing = false;
			clock.Stop();
			position = 0;
			Invalidate();
			if (wasPlaying) RaisePlayState(WMPPlayState.wmppsStopped);
		}

		void ISupportInitialize.BeginInit() { }

		void ISupportInitialize.EndInit() { }

		private void clock_Tick(object sender, EventArgs e)
		{
			position += clock.Interval / 1000.0;
			if (position >= media.duration)
			{
				RaisePlayState(WMPPlayState.wmppsMediaEnded);
				((IWMPControls)this).stop();
			}
		}

		private void RaisePlayState(WMPPlayState state)
		{
			Invalidate();
			BeginInvoke((MethodInvoker)delegate { PlayStateChange?.Invoke(this, new _WMPOCXEvents_PlayStateChangeEvent((int)state)); });
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing) clock.Dispose();
			base.Dispose(disposing);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			string state = playing ? "Playing" : "Stopped";
			e.Graphics.DrawString(state + " (uiMode " + uiMode + ")\r\n" + url, Font, Brushes.Black, 4, 4);
		}

		private class Media : IWMPMedia2, IWMPErrorItem
		{
			public Media(string url, double duration, int errorCode)
			{
				sourceURL = url;
				this.duration = duration;
				this.errorCode = errorCode;
			}

			public double duration { get; }
			public string sourceURL { get; }
			public int errorCode { get; }
			public IWMPErrorItem Error { get { return this; } }
		}
	}
}
