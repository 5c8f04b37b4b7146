// Java-side replacement for the bound library's interface net.selrovio.androidtranscoder.format.MediaFormatStrategy:
// an output format for each track, or null to pass the track through.
using Android.Media;

namespace net.selrovio.androidtranscoder.format {
	public interface MediaFormatStrategy {
		MediaFormat createVideoOutputFormat (MediaFormat inputFormat);
		MediaFormat createAudioOutputFormat (MediaFormat inputFormat);
	}
}
