// Java-side replacement for the bound library's net.selrovio.androidtranscoder.MediaTranscoder: one
// instance, whose transcodeVideo runs a MediaTranscoderEngine on a worker thread and returns its
// Future. The listener hears onTranscodeProgress as the engine reports it, then
// onTranscodeCompleted; onTranscodeFailed with the exception when the run throws; and
// onTranscodeCanceled when the Future is cancelled during the run.
// The deprecated overload without a strategy uses DefaultStrategy: video to video/avc at the input's
// width and height, audio passed through.
using System;
using System.Threading;
using Android.Media;
using Java.Interop;
using Java.IO;
using Java.Util.Concurrent;
using net.selrovio.androidtranscoder.engine;
using net.selrovio.androidtranscoder.format;

namespace net.selrovio.androidtranscoder {
	public class MediaTranscoder {
		static readonly MediaTranscoder sMediaTranscoder = new MediaTranscoder ();

		public static MediaTranscoder getInstance () => sMediaTranscoder;

		public FutureTask transcodeVideo (FileDescriptor inFileDescriptor, string outPath, object listener) =>
			transcodeVideo (inFileDescriptor, outPath, new DefaultStrategy (), listener);

		public FutureTask transcodeVideo (string inPath, string outPath, object outFormatStrategy, object listener)
		{
			var input = new FileInputStream (inPath);
			return start (input.FD, outPath, outFormatStrategy, listener, input.Close);
		}

		public FutureTask transcodeVideo (FileDescriptor inFileDescriptor, string outPath, object outFormatStrategy, object listener) =>
			start (inFileDescriptor, outPath, outFormatStrategy, listener, () => {});

		static FutureTask start (FileDescriptor inFileDescriptor, string outPath, object outFormatStrategy, object listener, Action closeInput) =>
			new FutureTask (() => {
				try {
					var engine = new MediaTranscoderEngine ();
					engine.setProgressCallback (new ProgressToListener (listener));
					engine.setDataSource (inFileDescriptor);
					engine.transcodeVideo (outPath, outFormatStrategy);
					Jvm.Call (listener, "onTranscodeCompleted", "()V");
				} catch (ThreadInterruptedException) {
					Jvm.Call (listener, "onTranscodeCanceled", "()V");
				} catch (System.Exception e) {
					Jvm.Call (listener, "onTranscodeFailed", "(Ljava/lang/Exception;)V", e);
				} finally {
					closeInput ();
				}
			});

		sealed class ProgressToListener : MediaTranscoderEngine.ProgressCallback {
			readonly object listener;

			internal ProgressToListener (object listener)
			{
				this.listener = listener;
			}

			public void onProgress (double progress) => Jvm.Call (listener, "onTranscodeProgress", "(D)V", progress);
		}

		sealed class DefaultStrategy : MediaFormatStrategy {
			public MediaFormat createVideoOutputFormat (MediaFormat inputFormat) =>
				MediaFormat.CreateVideoFormat ("video/avc", inputFormat.GetInteger (MediaFormat.KeyWidth), inputFormat.GetInteger (MediaFormat.KeyHeight));

			public MediaFormat createAudioOutputFormat (MediaFormat inputFormat) => null;
		}
	}
}
