/*
 * Detector contract taking an observer in Init, byte buffers with a length in DoIt, and a closing
 * Done call.
 */
namespace HomeBase.Utilities.FileEncoding
{
	public interface nsICharsetDetector
	{
		void Init(nsICharsetDetectionObserver observer);
		bool DoIt(byte[] aBuf, int aLen, bool oDontFeedMe);
		void Done();
	}
}
