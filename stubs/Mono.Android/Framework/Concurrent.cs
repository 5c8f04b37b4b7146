// Stands in for Mono.Android's Java.Util.Concurrent Future: the Java-side MediaTranscoder returns a
// FutureTask that runs its work on its own thread. Cancel(true) interrupts that thread; Get waits for
// the run to end, then throws CancellationException if it was cancelled, or what the run threw.
using System;
using System.Runtime.ExceptionServices;
using System.Threading;
using Android.Runtime;

namespace Java.Util.Concurrent {
	[Register ("java/util/concurrent/Future")]
	public interface IFuture : IJavaObject {
		bool IsCancelled { get; }
		bool IsDone { get; }
		bool Cancel (bool mayInterruptIfRunning);
		Java.Lang.Object Get ();
	}

	[Register ("java/util/concurrent/FutureTask", DoNotGenerateAcw=true)]
	public class FutureTask : Java.Lang.Object, IFuture {
		readonly object gate = new object ();
		readonly Thread thread;
		ExceptionDispatchInfo failure;
		bool cancelled;

		internal FutureTask (Action run)
		{
			thread = new Thread (() => {
				try {
					run ();
				} catch (System.Exception e) {
					failure = ExceptionDispatchInfo.Capture (e);
				}
			}) { IsBackground = true };
			thread.Start ();
		}

		public bool IsCancelled {
			get { lock (gate) return cancelled; }
		}

		public bool IsDone => IsCancelled || !thread.IsAlive;

		public bool Cancel (bool mayInterruptIfRunning)
		{
			lock (gate) {
				if (cancelled || !thread.IsAlive)
					return false;
				cancelled = true;
				if (mayInterruptIfRunning)
					thread.Interrupt ();
				return true;
			}
		}

		public Java.Lang.Object Get ()
		{
			thread.Join ();
			if (IsCancelled)
				throw new CancellationException ();
			failure?.Throw ();
			return null;
		}
	}

	[Register ("java/util/concurrent/CancellationException", DoNotGenerateAcw=true)]
	public class CancellationException : Java.Lang.IllegalStateException {
		public CancellationException () : base (null) {}
	}
}
