/*
 * Managed test doubles for the library's bound interfaces: a format strategy that halves the video
 * size, and listeners that record progress values, endings, a failure and muxer callbacks. Each
 * derives from Java.Lang.Object, so it is its own Java object, and calls from the Java side reach
 * its methods through the binding's connectors.
 */
using Android.Media;
using RalleRa.Transcoder;
using RalleRa.Transcoder.Engine;
using RalleRa.Transcoder.Format;

namespace AndroidTranscoder.Tests;

// The managed implementations of the bound interfaces that a caller of the library writes.
class HalfSizeStrategy : Java.Lang.Object, IMediaFormatStrategy
{
    public string VideoMime = "video/avc";

    /// <summary>
    /// Integer division rounds down, so a 1280x720 input gives 640x360 and an odd width of 641
    /// gives 320.
    /// </summary>
    public MediaFormat CreateVideoOutputFormat(MediaFormat inputFormat) =>
        MediaFormat.CreateVideoFormat(VideoMime, inputFormat.GetInteger(MediaFormat.KeyWidth) / 2, inputFormat.GetInteger(MediaFormat.KeyHeight) / 2);

    /// <summary>
    /// Returning null leaves the audio track to be passed through.
    /// </summary>
    public MediaFormat CreateAudioOutputFormat(MediaFormat inputFormat) => null;
}

class Listener : Java.Lang.Object, MediaTranscoder.IListener
{
    public readonly List<double> Progress = new();
    public readonly List<string> Ends = new();
    public Java.Lang.Exception Failure;
    /// <summary>
    /// Defaults to a no-op so OnTranscodeProgress can always call it; a test can replace it to act
    /// during a progress callback.
    /// </summary>
    public Action Progressed = () => { };

    public void OnTranscodeProgress(double progress)
    {
        Progress.Add(progress);
        Progressed();
    }

    public void OnTranscodeCompleted() => Ends.Add("completed");

    public void OnTranscodeCanceled() => Ends.Add("canceled");

    public void OnTranscodeFailed(Java.Lang.Exception exception)
    {
        Failure = exception;
        Ends.Add("failed");
    }
}

class ProgressCallback : Java.Lang.Object, MediaTranscoderEngine.IProgressCallback
{
    public readonly List<double> Values = new();

    public void OnProgress(double progress) => Values.Add(progress);
}

class MuxerListener : Java.Lang.Object, QueuedMuxer.IListener
{
    public int Calls;

    public void OnDetermineOutputFormat() => Calls++;
}
