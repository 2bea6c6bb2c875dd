/*
 * Receives the name of a detected character set through Notify.
 */
namespace HomeBase.Utilities.FileEncoding
{
	public interface nsICharsetDetectionObserver
	{
		void Notify(string charset);
	}
}
