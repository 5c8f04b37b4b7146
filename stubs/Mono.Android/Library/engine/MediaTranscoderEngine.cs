// Java-side replacement for the bound library's net.selrovio.androidtranscoder.engine.MediaTranscoderEngine:
// transcodes synchronously from the data source to outputPath through QueuedMuxer, a track
// transcoder for the first video and the first audio track, and the strategy's output formats.
using System.Threading;
using Android.Media;
using Java.Interop;
using Java.IO;
using Java.Lang;
using net.selrovio.androidtranscoder.utils;

namespace net.selrovio.androidtranscoder.engine {
	public class MediaTranscoderEngine {
		public interface ProgressCallback {
			void onProgress (double progress);
		}

		const string CreateOutputFormatSignature = "(Landroid/media/MediaFormat;)Landroid/media/MediaFormat;";

		FileDescriptor mInputFileDescriptor;
		TrackTranscoder mVideoTrackTranscoder;
		TrackTranscoder mAudioTrackTranscoder;
		MediaExtractor mExtractor;
		MediaMuxer mMuxer;
		volatile object mProgressCallback;
		double mProgress;
		long mDurationUs;

		public void setDataSource (FileDescriptor fileDescriptor) => mInputFileDescriptor = fileDescriptor;

		public object getProgressCallback () => mProgressCallback;

		public void setProgressCallback (object progressCallback) => mProgressCallback = progressCallback;

		public double getProgress () => mProgress;

		// Runs on the caller's thread; a Future.cancel(true) of the caller's run surfaces as
		// ThreadInterruptedException between two steps.
		public void transcodeVideo (string outputPath, object formatStrategy)
		{
			if (mInputFileDescriptor == null)
				throw new IllegalStateException ("Data source is not set.");
			try {
				mExtractor = new MediaExtractor ();
				mExtractor.SetDataSource (mInputFileDescriptor);
				mMuxer = new MediaMuxer (outputPath, MuxerOutputType.Mpeg4);
				setupTrackTranscoders (formatStrategy);
				runPipelines ();
				mMuxer.Stop ();
			} finally {
				mVideoTrackTranscoder?.release ();
				mAudioTrackTranscoder?.release ();
				mExtractor?.Release ();
				mMuxer?.Release ();
			}
		}

		void setupTrackTranscoders (object formatStrategy)
		{
			MediaExtractorUtils.TrackResult trackResult = MediaExtractorUtils.getFirstVideoAndAudioTrack (mExtractor);
			mDurationUs = trackResult.mVideoTrackFormat.GetLong (MediaFormat.KeyDuration);
			var videoOutputFormat = (MediaFormat) Jvm.Call (formatStrategy, "createVideoOutputFormat", CreateOutputFormatSignature, trackResult.mVideoTrackFormat);
			var audioOutputFormat = (MediaFormat) Jvm.Call (formatStrategy, "createAudioOutputFormat", CreateOutputFormatSignature, trackResult.mAudioTrackFormat);
			var queuedMuxer = new QueuedMuxer (mMuxer, new OutputFormatCheck (this));
			mVideoTrackTranscoder = new PassThroughTrackTranscoder (mExtractor, trackResult.mVideoTrackIndex, queuedMuxer, QueuedMuxer.SampleType.VIDEO, videoOutputFormat);
			mVideoTrackTranscoder.setup ();
			mAudioTrackTranscoder = new PassThroughTrackTranscoder (mExtractor, trackResult.mAudioTrackIndex, queuedMuxer, QueuedMuxer.SampleType.AUDIO, audioOutputFormat);
			mAudioTrackTranscoder.setup ();
		}

		// Hears QueuedMuxer's onDetermineOutputFormat: each track's format must be one the muxer takes.
		sealed class OutputFormatCheck : QueuedMuxer.Listener {
			readonly MediaTranscoderEngine engine;

			internal OutputFormatCheck (MediaTranscoderEngine engine)
			{
				this.engine = engine;
			}

			public void onDetermineOutputFormat ()
			{
				check (engine.mVideoTrackTranscoder.getDeterminedFormat (), "video/");
				check (engine.mAudioTrackTranscoder.getDeterminedFormat (), "audio/");
			}

			static void check (MediaFormat format, string mimePrefix)
			{
				string mime = format.GetString (MediaFormat.KeyMime);
				if (mime == null || !mime.StartsWith (mimePrefix))
					throw new InvalidOutputFormatException ($"Output format mime must start with {mimePrefix}, was {mime ?? "none"}.");
			}
		}

		void runPipelines ()
		{
			while (!(mVideoTrackTranscoder.isFinished () && mAudioTrackTranscoder.isFinished ())) {
				Thread.Sleep (0);
				mVideoTrackTranscoder.stepPipeline ();
				mAudioTrackTranscoder.stepPipeline ();
				double progress = (trackProgress (mVideoTrackTranscoder) + trackProgress (mAudioTrackTranscoder)) / 2;
				if (progress > mProgress) {
					mProgress = progress;
					if (mProgressCallback is object callback)
						Jvm.Call (callback, "onProgress", "(D)V", progress);
				}
			}
		}

		double trackProgress (TrackTranscoder transcoder) =>
			transcoder.isFinished () ? 1 : System.Math.Min (1, (double) transcoder.getWrittenPresentationTimeUs () / mDurationUs);
	}
}
