// Java-side replacement for the bound library's interface net.selrovio.androidtranscoder.engine.TrackTranscoder.
using Android.Media;

namespace net.selrovio.androidtranscoder.engine {
	public interface TrackTranscoder {
		void setup ();
		MediaFormat getDeterminedFormat ();
		bool stepPipeline ();
		long getWrittenPresentationTimeUs ();
		bool isFinished ();
		void release ();
	}
}
