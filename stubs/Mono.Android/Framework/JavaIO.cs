// Stands in for Mono.Android's Java.IO: an open file's FileDescriptor, had as on a device from a
// FileInputStream, and read by the stand-in MediaExtractor; and IOException.
using System.IO;
using Android.Runtime;

namespace Java.IO {
	[Register ("java/io/FileDescriptor", DoNotGenerateAcw=true)]
	public sealed class FileDescriptor : Java.Lang.Object {
		internal readonly Stream stream;

		internal FileDescriptor (Stream stream)
		{
			this.stream = stream;
		}
	}

	[Register ("java/io/FileInputStream", DoNotGenerateAcw=true)]
	public class FileInputStream : Java.Lang.Object {
		readonly FileStream stream;

		public FileInputStream (string name)
		{
			stream = File.OpenRead (name);
			FD = new FileDescriptor (stream);
		}

		public FileDescriptor FD { get; }

		public void Close () => stream.Dispose ();
	}

	[Register ("java/io/IOException", DoNotGenerateAcw=true)]
	public class IOException : Java.Lang.Exception {
		public IOException (string message) : base (message) {}
	}
}
