// Java-side replacement for the bound library's net.selrovio.androidtranscoder.engine.QueuedMuxer:
// samples written before the video and the audio output format are both known are copied and
// queued; once both are, the listener hears onDetermineOutputFormat, both tracks are added, the
// muxer starts and the queue is written in order.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Media;
using Java.Interop;
using Java.Lang;
using Java.Nio;

namespace net.selrovio.androidtranscoder.engine {
	public class QueuedMuxer {
		public interface Listener {
			void onDetermineOutputFormat ();
		}

		public sealed class SampleType {
			public static readonly SampleType VIDEO = new SampleType ("VIDEO");
			public static readonly SampleType AUDIO = new SampleType ("AUDIO");

			readonly string name;

			SampleType (string name)
			{
				this.name = name;
			}

			public static SampleType[] values () => new [] { VIDEO, AUDIO };

			public static SampleType valueOf (string name) =>
				values ().FirstOrDefault (v => v.name == name) ?? throw new IllegalArgumentException ($"No enum constant {typeof (SampleType).FullName}.{name}");

			public override string ToString () => name;
		}

		readonly MediaMuxer mMuxer;
		readonly object mListener;
		readonly List<(SampleType SampleType, ByteBuffer Buffer, MediaCodec.BufferInfo Info)> mSampleQueue = new List<(SampleType, ByteBuffer, MediaCodec.BufferInfo)> ();
		MediaFormat mVideoFormat;
		MediaFormat mAudioFormat;
		int mVideoTrackIndex;
		int mAudioTrackIndex;
		bool mStarted;

		public QueuedMuxer (MediaMuxer muxer, object listener)
		{
			mMuxer = muxer;
			mListener = listener;
		}

		public void setOutputFormat (SampleType sampleType, MediaFormat format)
		{
			if (sampleType == SampleType.VIDEO)
				mVideoFormat = format;
			else
				mAudioFormat = format;
			onSetOutputFormat ();
		}

		void onSetOutputFormat ()
		{
			if (mVideoFormat == null || mAudioFormat == null)
				return;
			Jvm.Call (mListener, "onDetermineOutputFormat", "()V");
			mVideoTrackIndex = mMuxer.AddTrack (mVideoFormat);
			mAudioTrackIndex = mMuxer.AddTrack (mAudioFormat);
			mMuxer.Start ();
			mStarted = true;
			foreach (var sample in mSampleQueue)
				mMuxer.WriteSampleData (getTrackIndexForSampleType (sample.SampleType), sample.Buffer, sample.Info);
			mSampleQueue.Clear ();
		}

		public void writeSampleData (SampleType sampleType, ByteBuffer byteBuf, MediaCodec.BufferInfo bufferInfo)
		{
			if (mStarted) {
				mMuxer.WriteSampleData (getTrackIndexForSampleType (sampleType), byteBuf, bufferInfo);
				return;
			}
			var copy = new MediaCodec.BufferInfo ();
			copy.Set (0, bufferInfo.Size, bufferInfo.PresentationTimeUs, bufferInfo.Flags);
			mSampleQueue.Add ((sampleType, ByteBuffer.Wrap (byteBuf.array.AsSpan (bufferInfo.Offset, bufferInfo.Size).ToArray ()), copy));
		}

		int getTrackIndexForSampleType (SampleType sampleType) => sampleType == SampleType.VIDEO ? mVideoTrackIndex : mAudioTrackIndex;
	}
}
