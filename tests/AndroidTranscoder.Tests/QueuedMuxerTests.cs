/*
 * Tests that QueuedMuxer holds samples written before both output formats are set, then starts the
 * muxer and notifies its listener once. Queued samples are then written in arrival order, holding
 * the bytes they had at write time. Also checks the SampleType enum's values, names and lookup.
 */
using Android.Media;
using Java.Nio;
using RalleRa.Transcoder.Engine;
using static RalleRa.Transcoder.Engine.QueuedMuxer;

namespace AndroidTranscoder.Tests;

public class QueuedMuxerTests
{
    /// <summary>
    /// Sends the bytes from offset to the end, marking only time-0 samples as key frames.
    /// </summary>
    static void Write(QueuedMuxer muxer, SampleType sampleType, long time, byte[] data, int offset = 0)
    {
        var info = new MediaCodec.BufferInfo();
        info.Set(offset, data.Length - offset, time, time == 0 ? MediaCodecBufferFlags.KeyFrame : MediaCodecBufferFlags.None);
        muxer.WriteSampleData(sampleType, ByteBuffer.Wrap(data), info);
    }

    [Fact]
    public void QueuesSamplesUntilBothFormatsAreKnown()
    {
        string output = SampleFiles.OutputPath();
        var mediaMuxer = new MediaMuxer(output, MuxerOutputType.Mpeg4);
        var listener = new MuxerListener();
        var muxer = new QueuedMuxer(mediaMuxer, listener);
        byte[] reused = { 0xff, 0x0a, 0x0b };

        // Offset 1 skips the leading 0xff, so the sample is 0a0b.
        Write(muxer, SampleType.Video, 0, reused, offset: 1);
        // The output still shows 0a0b, so the queue keeps its own copy of the bytes rather than
        // the caller's array.
        reused[1] = 0x00;
        muxer.SetOutputFormat(SampleType.Video, MediaFormat.CreateVideoFormat("video/avc", 640, 360));
        Write(muxer, SampleType.Audio, 0, new byte[] { 0xa0 });
        // The video format alone does not start the muxer.
        Assert.Equal(0, listener.Calls);
        var audioFormat = new MediaFormat();
        audioFormat.SetString(MediaFormat.KeyMime, "audio/mp4a-latm");
        muxer.SetOutputFormat(SampleType.Audio, audioFormat);
        // The second format starts the muxer and flushes the queue, calling the listener once.
        Assert.Equal(1, listener.Calls);
        Write(muxer, SampleType.Video, 33333, new byte[] { 0x0c });
        mediaMuxer.Stop();

        MediaExtractor extractor = SampleFiles.Open(output);
        Assert.Equal(("video/avc", "audio/mp4a-latm"), (extractor.GetTrackFormat(0).GetString(MediaFormat.KeyMime), extractor.GetTrackFormat(1).GetString(MediaFormat.KeyMime)));
        // The two queued samples come out in write order, before the sample written after the
        // start.
        Assert.Equal(new[] { "0 0 1 0a0b", "1 0 1 a0", "0 33333 0 0c" }, SampleFiles.Samples(extractor));
        Assert.Equal(1, listener.Calls);
    }

    [Fact]
    public void SampleTypeHasVideoAndAudio()
    {
        // Values follow declaration order. ValueOf takes the upper-case names and throws
        // IllegalArgumentException for an unknown one.
        Assert.Equal(new[] { SampleType.Video, SampleType.Audio }, SampleType.Values());
        Assert.Same(SampleType.Audio, SampleType.ValueOf("AUDIO"));
        Assert.Equal("VIDEO", SampleType.Video.ToString());
        Assert.Throws<Java.Lang.IllegalArgumentException>(() => SampleType.ValueOf("SUBTITLE"));
    }
}
