using Android.Media;
using Java.Nio;

namespace AndroidTranscoder.Tests;

// Writes input sample files by hand and reads output files back through the stand-in extractor.
static class SampleFiles
{
    public const string Input = """
        track mime=video/avc width=1280 height=720
        track mime=audio/mp4a-latm sample-rate=44100 channel-count=2
        sample 0 0 1 0a0b
        sample 1 0 1 a0
        sample 1 20000 1 a1
        sample 0 33333 0 0c
        sample 1 40000 1 a2
        sample 0 66666 0 0d0e0f
        """;

    public static string Write(string text)
    {
        string path = Path.GetTempFileName();
        File.WriteAllText(path, text);
        return path;
    }

    public static string OutputPath() => Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".sample");

    // Every sample of the file, in the order the extractor gives them: "track time flags hex".
    public static List<string> Samples(MediaExtractor extractor)
    {
        for (int i = 0; i < extractor.TrackCount; i++)
            extractor.SelectTrack(i);
        var samples = new List<string>();
        for (var buffer = ByteBuffer.Allocate(64); extractor.SampleTrackIndex >= 0; extractor.Advance())
        {
            var data = new byte[extractor.ReadSampleData(buffer, 0)];
            buffer.Get(data);
            samples.Add($"{extractor.SampleTrackIndex} {extractor.SampleTime} {(int)extractor.SampleFlags} {Convert.ToHexString(data).ToLowerInvariant()}");
        }
        return samples;
    }

    // The output holds the input's video track under the format given and its audio track as it
    // was, with every sample of the input.
    public static void AssertTranscoded(string input, string output, string videoMime, int width, int height)
    {
        MediaExtractor extractor = Open(output);
        MediaFormat video = extractor.GetTrackFormat(0), audio = extractor.GetTrackFormat(1);
        Assert.Equal((videoMime, width, height), (video.GetString(MediaFormat.KeyMime), video.GetInteger(MediaFormat.KeyWidth), video.GetInteger(MediaFormat.KeyHeight)));
        Assert.Equal(("audio/mp4a-latm", 44100), (audio.GetString(MediaFormat.KeyMime), audio.GetInteger("sample-rate")));
        Assert.Equal(Samples(Open(input)), Samples(extractor));
    }

    public static void AssertRisingToOne(List<double> progress)
    {
        Assert.Equal(1, progress.Last());
        Assert.All(progress.Zip(progress.Skip(1)), pair => Assert.True(pair.First < pair.Second));
    }

    public static MediaExtractor Open(string path)
    {
        var extractor = new MediaExtractor();
        extractor.SetDataSource(path);
        return extractor;
    }
}
