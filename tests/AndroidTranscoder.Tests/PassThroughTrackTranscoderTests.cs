/*
 * Tests that the pass-through transcoder, stepped until finished, copies every sample of video
 * track 0 unchanged through a QueuedMuxer, keeping times and key-frame flags.
 */
using Android.Media;
using RalleRa.Transcoder.Engine;

namespace AndroidTranscoder.Tests;

public class PassThroughTrackTranscoderTests
{
    [Fact]
    public void CopiesEverySampleOfItsTrack()
    {
        MediaExtractor extractor = SampleFiles.Open(SampleFiles.Write(SampleFiles.Input));
        string output = SampleFiles.OutputPath();
        var mediaMuxer = new MediaMuxer(output, MuxerOutputType.Mpeg4);
        var muxer = new QueuedMuxer(mediaMuxer, new MuxerListener());
        ITrackTranscoder transcoder = new PassThroughTrackTranscoder(extractor, 0, muxer, QueuedMuxer.SampleType.Video);

        transcoder.Setup();
        // No audio samples are written, but the muxer needs both formats before it starts; without
        // this the video samples would stay queued.
        muxer.SetOutputFormat(QueuedMuxer.SampleType.Audio, extractor.GetTrackFormat(1));
        while (!transcoder.IsFinished)
            transcoder.StepPipeline();
        transcoder.Release();
        mediaMuxer.Stop();

        Assert.Same(extractor.GetTrackFormat(0), transcoder.DeterminedFormat);
        // The time of the last video sample written is 66666 µs, the third sample.
        Assert.Equal(66666, transcoder.WrittenPresentationTimeUs);
        // Only track 0 appears, with the same bytes. Flag 1 is the key frame, set only on the
        // first sample.
        Assert.Equal(new[] { "0 0 1 0a0b", "0 33333 0 0c", "0 66666 0 0d0e0f" }, SampleFiles.Samples(SampleFiles.Open(output)));
    }
}
