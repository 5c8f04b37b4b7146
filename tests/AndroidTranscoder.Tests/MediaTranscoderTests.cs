/*
 * Tests the singleton's asynchronous entry points, which return a Java future and report to a
 * listener. It covers success by path and by file descriptor, failures carried to the listener
 * instead of thrown, and cancellation from inside a progress callback. Each run adds exactly one
 * entry to listener.Ends: "completed", "failed" or "canceled".
 */
using Java.IO;
using Java.Util.Concurrent;
using RalleRa.Transcoder;
using RalleRa.Transcoder.Engine;

namespace AndroidTranscoder.Tests;

public class MediaTranscoderTests
{
    [Fact]
    public void TranscodesAFileByPath()
    {
        string input = SampleFiles.Write(SampleFiles.Input), output = SampleFiles.OutputPath();
        var listener = new Listener();

        IFuture future = MediaTranscoder.Instance.TranscodeVideo(input, output, new HalfSizeStrategy(), listener);

        // Get blocks until the background run ends, and a successful run yields null.
        Assert.Null(future.Get());
        Assert.True(future.IsDone);
        SampleFiles.AssertRisingToOne(listener.Progress);
        Assert.Equal(new[] { "completed" }, listener.Ends);
        SampleFiles.AssertTranscoded(input, output, "video/avc", 640, 360);
    }

    [Fact]
    public void TranscodesFromAFileDescriptor()
    {
        string input = SampleFiles.Write(SampleFiles.Input), output = SampleFiles.OutputPath(), byDefault = SampleFiles.OutputPath();
        FileDescriptor fd = new FileInputStream(input).FD;
        var listener = new Listener();

        MediaTranscoder.Instance.TranscodeVideo(fd, output, new HalfSizeStrategy(), listener).Get();
        // This overload takes no strategy and keeps the input's 1280x720 size. The same descriptor
        // serves both runs, and the shared listener collects both endings.
        MediaTranscoder.Instance.TranscodeVideo(fd, byDefault, listener).Get();

        Assert.Equal(new[] { "completed", "completed" }, listener.Ends);
        SampleFiles.AssertTranscoded(input, output, "video/avc", 640, 360);
        SampleFiles.AssertTranscoded(input, byDefault, "video/avc", 1280, 720);
    }

    [Fact]
    public void ReportsAFailedRun()
    {
        var unmuxable = new Listener();
        var malformed = new Listener();

        // A failing run does not make Get throw: the future completes normally, and the listener
        // receives "failed" plus the exception.
        MediaTranscoder.Instance.TranscodeVideo(SampleFiles.Write(SampleFiles.Input), SampleFiles.OutputPath(), new HalfSizeStrategy { VideoMime = "text/plain" }, unmuxable).Get();
        MediaTranscoder.Instance.TranscodeVideo(SampleFiles.Write("track mime=video/avc\nsample 0 soon 1 00\n"), SampleFiles.OutputPath(), new HalfSizeStrategy(), malformed).Get();

        Assert.Equal(new[] { "failed" }, unmuxable.Ends);
        Assert.Equal("Output format mime must start with video/, was text/plain.", Assert.IsType<InvalidOutputFormatException>(unmuxable.Failure).Message);
        Assert.Equal(new[] { "failed" }, malformed.Ends);
        Assert.Contains("line 2", Assert.IsType<Java.IO.IOException>(malformed.Failure).Message);
    }

    [Fact]
    public void CancelDuringTheRunEndsInCanceled()
    {
        using var started = new ManualResetEventSlim();
        IFuture future = null;
        var listener = new Listener();
        // Runs on the transcoding thread at the first progress report. Waiting on started
        // guarantees future has been assigned before Cancel is called on it.
        listener.Progressed = () =>
        {
            started.Wait();
            future.Cancel(true);
        };

        future = MediaTranscoder.Instance.TranscodeVideo(SampleFiles.Write(SampleFiles.Input), SampleFiles.OutputPath(), new HalfSizeStrategy(), listener);
        started.Set();

        Assert.Throws<CancellationException>(() => future.Get());
        Assert.True(future.IsCancelled);
        // Cancel(true) inside the first report stops the run, so exactly one progress value is
        // recorded and Get throws CancellationException.
        Assert.Single(listener.Progress);
        Assert.Equal(new[] { "canceled" }, listener.Ends);
    }
}
