// Stands in for Android's media framework (Mono.Android's Android.Media): MediaFormat, and a
// MediaExtractor and MediaMuxer that read and write the stand-in's own plain text sample file, not
// MP4. The file's layout, one line each, blank lines and lines starting with # left out:
//   track KEY=VALUE ...                  a track's format; the tracks are numbered 0, 1, ... in order
//   sample TRACK TIME_US FLAGS PAYLOAD   a sample: its track, presentation time in microseconds,
//                                        flags (1: sync) and payload bytes in hex (may be empty)
// A value of whole digits is read as an int (a long when it is too large for one), any other as a
// string. The extractor gives each track's format the track's duration (durationUs, its last
// sample's time) and its samples in time order.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.Runtime;
using Java.IO;
using Java.Lang;
using Java.Nio;

namespace Android.Media {
	[Register ("android/media/MediaFormat", DoNotGenerateAcw=true)]
	public sealed class MediaFormat : Java.Lang.Object {
		public const string KeyMime = "mime";
		public const string KeyWidth = "width";
		public const string KeyHeight = "height";
		public const string KeyDuration = "durationUs";

		internal readonly SortedDictionary<string, object> values = new SortedDictionary<string, object> ();

		public static MediaFormat CreateVideoFormat (string mime, int width, int height)
		{
			var format = new MediaFormat ();
			format.SetString (KeyMime, mime);
			format.SetInteger (KeyWidth, width);
			format.SetInteger (KeyHeight, height);
			return format;
		}

		public string GetString (string name) => (string) values.GetValueOrDefault (name);

		/// <summary>
		/// A missing key throws KeyNotFoundException here, and a stored long or numeric string is
		/// converted; Android's getInteger and getLong instead throw NullPointerException for a
		/// missing key and ClassCastException for a value of another type.
		/// </summary>
		public int GetInteger (string name) => Convert.ToInt32 (values [name]);

		public long GetLong (string name) => Convert.ToInt64 (values [name]);

		public void SetString (string name, string value) => values [name] = value;

		public void SetInteger (string name, int value) => values [name] = value;

		public void SetLong (string name, long value) => values [name] = value;
	}

	[Flags]
	public enum MediaExtractorSampleFlags {
		None = 0,
		Sync = 1,
	}

	[Flags]
	public enum MediaCodecBufferFlags {
		None = 0,
		KeyFrame = 1,
	}

	public enum MuxerOutputType {
		Mpeg4 = 0,
	}

	public static class MediaCodec {
		[Register ("android/media/MediaCodec$BufferInfo", DoNotGenerateAcw=true)]
		public sealed class BufferInfo : Java.Lang.Object {
			public int Offset { get; set; }
			public int Size { get; set; }
			public long PresentationTimeUs { get; set; }
			public MediaCodecBufferFlags Flags { get; set; }

			public void Set (int newOffset, int newSize, long newTimeUs, MediaCodecBufferFlags newFlags)
			{
				Offset = newOffset;
				Size = newSize;
				PresentationTimeUs = newTimeUs;
				Flags = newFlags;
			}
		}
	}

	[Register ("android/media/MediaExtractor", DoNotGenerateAcw=true)]
	public sealed class MediaExtractor : Java.Lang.Object {
		sealed record Sample (int Track, long Time, int Flags, byte[] Data);

		readonly List<MediaFormat> tracks = new List<MediaFormat> ();
		readonly HashSet<int> selected = new HashSet<int> ();
		List<Sample> samples = new List<Sample> ();
		int position;

		public void SetDataSource (string path) => Load (() => System.IO.File.ReadAllText (path));

		public void SetDataSource (FileDescriptor fd) => Load (() => {
			fd.stream.Position = 0;
			return new StreamReader (fd.stream, leaveOpen: true).ReadToEnd ();
		});

		void Load (Func<string> read)
		{
			int number = 0;
			try {
				foreach (string line in read ().Split ('\n')) {
					number++;
					string[] parts = line.Split ((char[]) null, StringSplitOptions.RemoveEmptyEntries);
					if (parts.Length == 0 || parts [0].StartsWith ('#'))
						continue;
					if (parts [0] == "track")
						tracks.Add (ParseFormat (parts.Skip (1)));
					else if (parts [0] == "sample" && parts.Length is 4 or 5 && int.Parse (parts [1]) < tracks.Count)
						samples.Add (new Sample (int.Parse (parts [1]), long.Parse (parts [2]), int.Parse (parts [3]), Convert.FromHexString (parts.ElementAtOrDefault (4) ?? "")));
					else
						throw new FormatException ("not a track or sample of a known track");
				}
			} catch (System.Exception e) when (e is not Throwable) {
				throw new Java.IO.IOException ($"Can't read the sample file, line {number}: {e.Message}");
			}
			samples = samples.OrderBy (s => s.Time).ToList ();
			for (int i = 0; i < tracks.Count; i++)
				tracks [i].SetLong (MediaFormat.KeyDuration, samples.Where (s => s.Track == i).Select (s => s.Time).DefaultIfEmpty ().Max ());
		}

		static MediaFormat ParseFormat (IEnumerable<string> entries)
		{
			var format = new MediaFormat ();
			foreach (string entry in entries) {
				string[] pair = entry.Split ('=', 2);
				format.values [pair [0]] = int.TryParse (pair [1], out int i) ? i : long.TryParse (pair [1], out long l) ? l : pair [1];
			}
			return format;
		}

		public int TrackCount => tracks.Count;

		public MediaFormat GetTrackFormat (int index) => tracks [index];

		public void SelectTrack (int index) => selected.Add (index);

		int CurrentIndex => samples.FindIndex (position, s => selected.Contains (s.Track));

		Sample Current => CurrentIndex is int i and >= 0 ? samples [i] : null;

		public int SampleTrackIndex => Current?.Track ?? -1;

		public long SampleTime => Current?.Time ?? -1;

		public MediaExtractorSampleFlags SampleFlags => (MediaExtractorSampleFlags) (Current?.Flags ?? -1);

		public long SampleSize => Current?.Data.Length ?? -1;

		public int ReadSampleData (ByteBuffer byteBuf, int offset)
		{
			Sample sample = Current;
			if (sample == null)
				return -1;
			sample.Data.CopyTo (byteBuf.array, offset);
			// Android also sets the buffer's limit to offset plus the sample size; this stub moves
			// only the position.
			byteBuf.position = offset;
			return sample.Data.Length;
		}

		public bool Advance ()
		{
			if (CurrentIndex is int i and >= 0)
				position = i + 1;
			return Current != null;
		}

		public void Release ()
		{
			tracks.Clear ();
			samples.Clear ();
		}
	}

	[Register ("android/media/MediaMuxer", DoNotGenerateAcw=true)]
	public sealed class MediaMuxer : Java.Lang.Object {
		enum State { Initialized, Started, Stopped }

		readonly StreamWriter writer;
		readonly List<MediaFormat> tracks = new List<MediaFormat> ();
		State state;

		public MediaMuxer (string path, MuxerOutputType format)
		{
			writer = new StreamWriter (path);
		}

		void Expect (State expected, string action)
		{
			if (state != expected)
				throw new IllegalStateException ($"Can't {action}: the muxer is {state.ToString ().ToLowerInvariant ()}.");
		}

		public int AddTrack (MediaFormat format)
		{
			Expect (State.Initialized, "add a track");
			tracks.Add (format);
			return tracks.Count - 1;
		}

		public void Start ()
		{
			Expect (State.Initialized, "start");
			foreach (MediaFormat format in tracks)
				writer.WriteLine ("track " + string.Join (" ", format.values.Select (v => $"{v.Key}={v.Value}")));
			state = State.Started;
		}

		public void WriteSampleData (int trackIndex, ByteBuffer byteBuf, MediaCodec.BufferInfo bufferInfo)
		{
			Expect (State.Started, "write a sample");
			// The track index is not checked and is written as given; Android throws
			// IllegalArgumentException for an index that no AddTrack returned.
			writer.WriteLine ($"sample {trackIndex} {bufferInfo.PresentationTimeUs} {(int) bufferInfo.Flags} {Convert.ToHexStringLower (byteBuf.array, bufferInfo.Offset, bufferInfo.Size)}");
		}

		public void Stop ()
		{
			Expect (State.Started, "stop");
			writer.Close ();
			state = State.Stopped;
		}

		public void Release ()
		{
			writer.Dispose ();
			state = State.Stopped;
		}
	}
}
