// Transcodes IN to OUT: the video to video/avc at half the input's width and height, the audio
// passed through. Prints each progress value and how the run ended.
using Android.Media;
using RalleRa.Transcoder;
using RalleRa.Transcoder.Format;

if (args.Length != 2)
{
    Console.Error.WriteLine("usage: dotnet run --project examples/Transcode -- IN OUT");
    return 2;
}
var listener = new PrintingListener();
MediaTranscoder.Instance.TranscodeVideo(args[0], args[1], new HalfSizeStrategy(), listener).Get();
return listener.Completed ? 0 : 1;

class HalfSizeStrategy : Java.Lang.Object, IMediaFormatStrategy
{
    public MediaFormat CreateVideoOutputFormat(MediaFormat inputFormat) =>
        MediaFormat.CreateVideoFormat("video/avc", inputFormat.GetInteger(MediaFormat.KeyWidth) / 2, inputFormat.GetInteger(MediaFormat.KeyHeight) / 2);

    public MediaFormat CreateAudioOutputFormat(MediaFormat inputFormat) => null;
}

class PrintingListener : Java.Lang.Object, MediaTranscoder.IListener
{
    public bool Completed;

    public void OnTranscodeProgress(double progress) => Console.WriteLine($"progress {progress:0.00}");

    public void OnTranscodeCompleted()
    {
        Completed = true;
        Console.WriteLine("completed");
    }

    public void OnTranscodeFailed(Java.Lang.Exception exception) => Console.WriteLine($"failed: {exception.Message}");

    public void OnTranscodeCanceled() => Console.WriteLine("canceled");
}
