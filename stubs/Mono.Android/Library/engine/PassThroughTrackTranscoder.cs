// Java-side replacement for the bound library's net.selrovio.androidtranscoder.engine.PassThroughTrackTranscoder:
// each step moves one sample of its track from the extractor to the muxer. Given an output format,
// it also stands in for the codec round trip of a transcoded track (VideoTrackTranscoder and
// AudioTrackTranscoder on a device): the samples pass unchanged under that format.
using Android.Media;
using Java.Nio;

namespace net.selrovio.androidtranscoder.engine {
	public class PassThroughTrackTranscoder : TrackTranscoder {
		readonly MediaExtractor mExtractor;
		readonly int mTrackIndex;
		readonly QueuedMuxer mMuxer;
		readonly QueuedMuxer.SampleType mSampleType;
		readonly MediaCodec.BufferInfo mBufferInfo = new MediaCodec.BufferInfo ();
		MediaFormat mActualOutputFormat;
		bool mIsEOS;
		long mWrittenPresentationTimeUs;

		public PassThroughTrackTranscoder (MediaExtractor extractor, int trackIndex, QueuedMuxer muxer, QueuedMuxer.SampleType sampleType)
			: this (extractor, trackIndex, muxer, sampleType, null)
		{
		}

		// outputFormat null: the track is passed through under its own format.
		internal PassThroughTrackTranscoder (MediaExtractor extractor, int trackIndex, QueuedMuxer muxer, QueuedMuxer.SampleType sampleType, MediaFormat outputFormat)
		{
			mExtractor = extractor;
			mTrackIndex = trackIndex;
			mMuxer = muxer;
			mSampleType = sampleType;
			mActualOutputFormat = outputFormat;
		}

		public void setup ()
		{
			mExtractor.SelectTrack (mTrackIndex);
			mActualOutputFormat ??= mExtractor.GetTrackFormat (mTrackIndex);
			mMuxer.setOutputFormat (mSampleType, mActualOutputFormat);
		}

		public MediaFormat getDeterminedFormat () => mActualOutputFormat;

		public bool stepPipeline ()
		{
			if (mIsEOS)
				return false;
			int trackIndex = mExtractor.SampleTrackIndex;
			if (trackIndex < 0) {
				mIsEOS = true;
				return true;
			}
			if (trackIndex != mTrackIndex)
				return false;
			ByteBuffer buffer = ByteBuffer.Allocate ((int) mExtractor.SampleSize);
			int sampleSize = mExtractor.ReadSampleData (buffer, 0);
			mBufferInfo.Set (0, sampleSize, mExtractor.SampleTime, (MediaCodecBufferFlags) (int) mExtractor.SampleFlags);
			mMuxer.writeSampleData (mSampleType, buffer, mBufferInfo);
			mWrittenPresentationTimeUs = mBufferInfo.PresentationTimeUs;
			mExtractor.Advance ();
			return true;
		}

		public long getWrittenPresentationTimeUs () => mWrittenPresentationTimeUs;

		public bool isFinished () => mIsEOS;

		public void release ()
		{
			// Nothing of its own to free: the extractor and the muxer belong to the caller.
		}
	}
}
