/*
 * Tests the engine run directly on the calling thread. With a half-size strategy, the 1280x720
 * sample becomes 640x360 AVC, and the callback values rise to exactly 1. A run is also refused
 * before any data source is set, or when the strategy asks for a non-video output mime.
 */
using Java.IO;
using RalleRa.Transcoder.Engine;

namespace AndroidTranscoder.Tests;

public class MediaTranscoderEngineTests
{
    [Fact]
    public void TranscodesSynchronously()
    {
        string input = SampleFiles.Write(SampleFiles.Input), output = SampleFiles.OutputPath();
        var engine = new MediaTranscoderEngine();
        var callback = new ProgressCallback();
        engine.SetDataSource(new FileInputStream(input).FD);
        engine.ProgressCallback = callback;

        // Blocks until the whole file is written, reporting to the callback set just above, so all
        // progress values are present when the call returns.
        engine.TranscodeVideo(output, new HalfSizeStrategy());

        Assert.Same(callback, engine.ProgressCallback);
        Assert.Equal(1, engine.Progress);
        SampleFiles.AssertRisingToOne(callback.Values);
        SampleFiles.AssertTranscoded(input, output, "video/avc", 640, 360);
    }

    [Fact]
    public void ThrowsOnAnUnmuxableFormatOrNoDataSource()
    {
        var engine = new MediaTranscoderEngine();
        // No SetDataSource call has been made yet, so the engine throws Java's
        // IllegalStateException instead of starting.
        Assert.Throws<Java.Lang.IllegalStateException>(() => engine.TranscodeVideo(SampleFiles.OutputPath(), new HalfSizeStrategy()));

        engine.SetDataSource(new FileInputStream(SampleFiles.Write(SampleFiles.Input)).FD);
        // The output mime is checked before any output is made; "audio/aac" is rejected with this
        // exact message.
        var e = Assert.Throws<InvalidOutputFormatException>(() => engine.TranscodeVideo(SampleFiles.OutputPath(), new HalfSizeStrategy { VideoMime = "audio/aac" }));
        Assert.Equal("Output format mime must start with video/, was audio/aac.", e.Message);
    }
}
