/*
 * Managed counterpart of a Java runtime exception from the transcoder engine, so it can be caught
 * and created from C#. The protected constructor wraps an existing Java exception handle. The
 * public constructor creates a new Java instance that carries the given message.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace RalleRa.Transcoder.Engine {
    [global::Android.Runtime.Register("net/selrovio/androidtranscoder/engine/InvalidOutputFormatException", DoNotGenerateAcw=true)]
	public class InvalidOutputFormatException : global::Java.Lang.RuntimeException {

		internal static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("net/selrovio/androidtranscoder/engine/InvalidOutputFormatException", typeof (InvalidOutputFormatException));

		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		protected InvalidOutputFormatException (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[global::Android.Runtime.Register (".ctor", "(Ljava/lang/String;)V", "")]
		public unsafe InvalidOutputFormatException (string? detailMessage) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle that is already set means the Java object exists, for example one created
			// from the Java side, so no second instance is made.
			if (Handle != IntPtr.Zero)
				return;

			IntPtr native_detailMessage = JNIEnv.NewString (detailMessage);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_detailMessage);
				// Allocation and the Java constructor run as two steps. Between them the handle is
				// bound to this wrapper, which takes ownership of the local reference.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;)V", this, __args);
			} finally {
				// The local reference to the Java message string is freed even if construction
				// throws.
				JNIEnv.DeleteLocalRef (native_detailMessage);
			}
		}
	}
}
