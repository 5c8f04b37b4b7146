/*
 * Binds a Java interface for one track's transcoding work: methods to set it up, advance it and
 * release it, plus getters for its chosen format, a finished flag and a written presentation time.
 * Each Register attribute gives the Java method name, its JNI signature and the
 * ITrackTranscoderInvoker handler that forwards the call to a Java object.
 */
using Android.Runtime;
using System;
using Java.Interop;
using Android.Media;



namespace RalleRa.Transcoder.Engine
{
    [Register("net/selrovio/androidtranscoder/engine/TrackTranscoder", "", "RalleRa.Transcoder.Engine.ITrackTranscoderInvoker")]
    public interface ITrackTranscoder : IJavaObject, IDisposable
    {
        MediaFormat DeterminedFormat
        {
            [Register("getDeterminedFormat", "()Landroid/media/MediaFormat;", "GetGetDeterminedFormatHandler:RalleRa.Transcoder.Engine.ITrackTranscoderInvoker, AndroidTranscoder")] get;
        }
        bool IsFinished
        {
            [Register("isFinished", "()Z", "GetIsFinishedHandler:RalleRa.Transcoder.Engine.ITrackTranscoderInvoker, AndroidTranscoder")] get;
        }
        long WrittenPresentationTimeUs
        {
            // "()J" marks a Java long return, which maps to the 64-bit C# long.
            [Register("getWrittenPresentationTimeUs", "()J", "GetGetWrittenPresentationTimeUsHandler:RalleRa.Transcoder.Engine.ITrackTranscoderInvoker, AndroidTranscoder")] get;
        }
        [Register("release", "()V", "GetReleaseHandler:RalleRa.Transcoder.Engine.ITrackTranscoderInvoker, AndroidTranscoder")]
        void Release();
        [Register("setup", "()V", "GetSetupHandler:RalleRa.Transcoder.Engine.ITrackTranscoderInvoker, AndroidTranscoder")]
        void Setup();
        /// <summary>
        /// "()Z" marks a Java boolean return, surfaced here as bool.
        /// </summary>
        [Register("stepPipeline", "()Z", "GetStepPipelineHandler:RalleRa.Transcoder.Engine.ITrackTranscoderInvoker, AndroidTranscoder")]
        bool StepPipeline();
    }
}
