/*
 * Checks that GetFirstVideoAndAudioTrack picks the first video and first audio track of a sample
 * file, and that the formats it returns are the same objects the extractor gives for those tracks.
 * It also checks that the result's fields can be written and then read back through the binding.
 */
using Android.Media;
using Net.Selrovio.Androidtranscoder.Utils;

namespace AndroidTranscoder.Tests;

public class MediaExtractorUtilsTests
{
    [Fact]
    public void FindsTheFirstVideoAndAudioTrack()
    {
        // The audio track at 0 comes before the video tracks, and the hevc track at 2 is a second
        // video track that must be skipped.
        var extractor = SampleFiles.Open(SampleFiles.Write("""
            track mime=audio/mp4a-latm
            track mime=video/avc width=640 height=360
            track mime=video/hevc
            sample 1 1000 1 00
            """));

        var result = MediaExtractorUtils.GetFirstVideoAndAudioTrack(extractor);

        Assert.Equal((1, "video/avc", 0, "audio/mp4a-latm"), (result.MVideoTrackIndex, result.MVideoTrackMime, result.MAudioTrackIndex, result.MAudioTrackMime));
        Assert.Same(extractor.GetTrackFormat(1), result.MVideoTrackFormat);
        Assert.Same(extractor.GetTrackFormat(0), result.MAudioTrackFormat);
        Assert.Equal(640, result.MVideoTrackFormat.GetInteger(MediaFormat.KeyWidth));
        Assert.Equal(1000, result.MVideoTrackFormat.GetLong(MediaFormat.KeyDuration));

        // The index, the mime and a format are written through the binding and must read back as
        // the values just set.
        result.MVideoTrackIndex = 2;
        result.MVideoTrackMime = "video/hevc";
        result.MAudioTrackFormat = result.MVideoTrackFormat;
        Assert.Equal((2, "video/hevc"), (result.MVideoTrackIndex, result.MVideoTrackMime));
        Assert.Same(result.MVideoTrackFormat, result.MAudioTrackFormat);
    }
}
