// Stands in for Mono.Android's Java.Nio buffers: a ByteBuffer over a byte array, read from its
// position; ShortBuffer is only named by the binding (IAudioRemixer) and has no members.
using System;
using Android.Runtime;

namespace Java.Nio {
	[Register ("java/nio/ByteBuffer", DoNotGenerateAcw=true)]
	public sealed class ByteBuffer : Java.Lang.Object {
		internal readonly byte[] array;
		internal int position;

		ByteBuffer (byte[] array)
		{
			this.array = array;
		}

		public static ByteBuffer Allocate (int capacity) => new ByteBuffer (new byte [capacity]);

		public static ByteBuffer Wrap (byte[] array) => new ByteBuffer (array);

		public ByteBuffer Get (byte[] dst)
		{
			Array.Copy (array, position, dst, 0, dst.Length);
			position += dst.Length;
			return this;
		}
	}

	[Register ("java/nio/ShortBuffer", DoNotGenerateAcw=true)]
	public abstract class ShortBuffer : Java.Lang.Object {
	}
}
