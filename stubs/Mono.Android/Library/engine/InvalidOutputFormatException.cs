// Java-side replacement for the bound library's net.selrovio.androidtranscoder.engine.InvalidOutputFormatException
// (a java.lang.RuntimeException).
namespace net.selrovio.androidtranscoder.engine {
	public class InvalidOutputFormatException : System.Exception {
		public InvalidOutputFormatException (string detailMessage) : base (detailMessage)
		{
		}
	}
}
