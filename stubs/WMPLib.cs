// Stand-in for the Windows Media Player type library (WMPLib): see README.md. It holds only the
// types and members that uctMediaPlayer calls, and plays nothing.
namespace WMPLib
{
	public enum WMPPlayState
	{
		wmppsStopped = 1,
		wmppsPlaying = 3,
		wmppsMediaEnded = 8
	}

	public interface IWMPControls
	{
		double currentPosition { get; }
		void play();
		void stop();
	}

	public interface IWMPMedia
	{
		string sourceURL { get; }
	}

	public interface IWMPMedia2 : IWMPMedia
	{
		IWMPErrorItem Error { get; }
	}

	public interface IWMPErrorItem
	{
		int errorCode { get; }
	}
}
