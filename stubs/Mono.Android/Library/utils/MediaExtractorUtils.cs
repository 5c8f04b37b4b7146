// Java-side replacement for the bound library's net.selrovio.androidtranscoder.utils.MediaExtractorUtils.
using Android.Media;

namespace net.selrovio.androidtranscoder.utils {
	public class MediaExtractorUtils {
		public class TrackResult {
			public int mVideoTrackIndex = -1;
			public string mVideoTrackMime;
			public MediaFormat mVideoTrackFormat;
			public int mAudioTrackIndex = -1;
			public string mAudioTrackMime;
			public MediaFormat mAudioTrackFormat;
		}

		// The first video and the first audio track; an index stays -1 where there is none.
		public static TrackResult getFirstVideoAndAudioTrack (MediaExtractor extractor)
		{
			var trackResult = new TrackResult ();
			for (int i = 0; i < extractor.TrackCount; i++) {
				MediaFormat format = extractor.GetTrackFormat (i);
				string mime = format.GetString (MediaFormat.KeyMime);
				if (trackResult.mVideoTrackIndex < 0 && mime.StartsWith ("video/")) {
					trackResult.mVideoTrackIndex = i;
					trackResult.mVideoTrackMime = mime;
					trackResult.mVideoTrackFormat = format;
				} else if (trackResult.mAudioTrackIndex < 0 && mime.StartsWith ("audio/")) {
					trackResult.mAudioTrackIndex = i;
					trackResult.mAudioTrackMime = mime;
					trackResult.mAudioTrackFormat = format;
				}
			}
			return trackResult;
		}
	}
}
