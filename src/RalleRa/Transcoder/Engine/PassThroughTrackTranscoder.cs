/*
 * Exposes a Java track transcoder to C# through JNI. Each public property or method looks up its
 * Java method by a name-and-signature string in the shared static _members table and invokes it
 * virtually on this object's Java handle. The static n_* methods run the other way: Java calls
 * them, and they forward to the C# member, so a C# subclass override can take effect. The public
 * constructor must run first so the object owns a Java handle; every getter and method after that
 * acts on it. The signatures in the Register attributes and the __id strings must match the Java
 * class exactly, or lookup fails at run time.
 */
using System;

using Android.Runtime;

using Java.Interop;

using Android.Media;

namespace RalleRa.Transcoder.Engine
{
	/// <summary>
	/// Register ties this type to the named Java class, and DoNotGenerateAcw=true stops a Java
	/// wrapper class being produced, so the existing Java class is the one used.
	/// </summary>
	[global::Android.Runtime.Register("net/selrovio/androidtranscoder/engine/PassThroughTrackTranscoder", DoNotGenerateAcw=true)]
	public class PassThroughTrackTranscoder : global::Java.Lang.Object, global::RalleRa.Transcoder.Engine.ITrackTranscoder {

		/// <summary>
		/// Static and shared by every instance: it caches the Java class reference and the
		/// looked-up method IDs, and typeof links it back to this managed type for ThresholdType.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("net/selrovio/androidtranscoder/engine/PassThroughTrackTranscoder", typeof (PassThroughTrackTranscoder));

		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType report the bound Java class and its managed type, so
		/// the runtime can tell a call on this exact type from a call on a C# subclass.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// The runtime uses this constructor to wrap a Java object that already exists; transfer
		/// says whether the wrapper takes over the passed reference.
		/// </summary>
		protected PassThroughTrackTranscoder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[global::Android.Runtime.Register (".ctor", "(Landroid/media/MediaExtractor;ILnet/selrovio/androidtranscoder/engine/QueuedMuxer;Lnet/selrovio/androidtranscoder/engine/QueuedMuxer$SampleType;)V", "")]
		public unsafe PassThroughTrackTranscoder (global::Android.Media.MediaExtractor extractor, int trackIndex, global::RalleRa.Transcoder.Engine.QueuedMuxer muxer, global::RalleRa.Transcoder.Engine.QueuedMuxer.SampleType sampleType)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// JNI constructor signature, in this order: MediaExtractor, int, QueuedMuxer,
			// QueuedMuxer$SampleType, returning void.
			const string __id = "(Landroid/media/MediaExtractor;ILnet/selrovio/androidtranscoder/engine/QueuedMuxer;Lnet/selrovio/androidtranscoder/engine/QueuedMuxer$SampleType;)V";

			// A handle already set here means a Java object was bound before this body ran, so
			// creating a second one is skipped.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			// Argument order must follow the signature; a null managed argument is passed as a
			// null Java reference (IntPtr.Zero).
			JniArgumentValue* __args = stackalloc JniArgumentValue [4];
			__args [0] = new JniArgumentValue ((extractor == null) ? IntPtr.Zero : ((global::Java.Lang.Object) extractor).Handle);
			__args [1] = new JniArgumentValue (trackIndex);
			__args [2] = new JniArgumentValue ((muxer == null) ? IntPtr.Zero : ((global::Java.Lang.Object) muxer).Handle);
			__args [3] = new JniArgumentValue ((sampleType == null) ? IntPtr.Zero : ((global::Java.Lang.Object) sampleType).Handle);
			// Creation runs in two steps around SetHandle, which binds the new handle to this peer
			// and takes over the local reference before FinishCreateInstance runs the Java
			// constructor.
			var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
		}

		/// <summary>
		/// The delegate is built lazily once and then reused; the handler name in the Register
		/// attribute tells the runtime which method supplies it when Java methods are bound to a C#
		/// subclass.
		/// </summary>
		static Delegate cb_getDeterminedFormat;
#pragma warning disable 0169
		static Delegate GetGetDeterminedFormatHandler ()
		{
			if (cb_getDeterminedFormat == null)
				cb_getDeterminedFormat = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetDeterminedFormat);
			return cb_getDeterminedFormat;
		}

		/// <summary>
		/// Java enters here: it finds the managed peer without taking over the reference and reads
		/// the possibly overridden property, then hands Java a fresh local reference to the result.
		/// </summary>
		static IntPtr n_GetDeterminedFormat (IntPtr jnienv, IntPtr native__this)
		{
			global::RalleRa.Transcoder.Engine.PassThroughTrackTranscoder __this = global::Java.Lang.Object.GetObject<global::RalleRa.Transcoder.Engine.PassThroughTrackTranscoder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.DeterminedFormat);
		}
#pragma warning restore 0169

		public virtual unsafe global::Android.Media.MediaFormat DeterminedFormat {
			[global::Android.Runtime.Register ("getDeterminedFormat", "()Landroid/media/MediaFormat;", "GetGetDeterminedFormatHandler")]
			get {
				const string __id = "getDeterminedFormat.()Landroid/media/MediaFormat;";

				// The JNI call returns a local reference, which GetObject takes over with
				// TransferLocalRef and wraps as a MediaFormat; a null Java result comes back as
				// null.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Android.Media.MediaFormat> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_isFinished;
#pragma warning disable 0169
		static Delegate GetIsFinishedHandler ()
		{
			if (cb_isFinished == null)
				cb_isFinished = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsFinished);
			return cb_isFinished;
		}

		static bool n_IsFinished (IntPtr jnienv, IntPtr native__this)
		{
			global::RalleRa.Transcoder.Engine.PassThroughTrackTranscoder __this = global::Java.Lang.Object.GetObject<global::RalleRa.Transcoder.Engine.PassThroughTrackTranscoder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsFinished;
		}
#pragma warning restore 0169

		public virtual unsafe bool IsFinished {
			[global::Android.Runtime.Register ("isFinished", "()Z", "GetIsFinishedHandler")]
			get {
				const string __id = "isFinished.()Z";

				// "()Z" is a JNI method with no parameters that returns a Java boolean.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
			}
		}

		static Delegate cb_getWrittenPresentationTimeUs;
#pragma warning disable 0169
		static Delegate GetGetWrittenPresentationTimeUsHandler ()
		{
			if (cb_getWrittenPresentationTimeUs == null)
				cb_getWrittenPresentationTimeUs = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetWrittenPresentationTimeUs);
			return cb_getWrittenPresentationTimeUs;
		}

		static long n_GetWrittenPresentationTimeUs (IntPtr jnienv, IntPtr native__this)
		{
			global::RalleRa.Transcoder.Engine.PassThroughTrackTranscoder __this = global::Java.Lang.Object.GetObject<global::RalleRa.Transcoder.Engine.PassThroughTrackTranscoder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.WrittenPresentationTimeUs;
		}
#pragma warning restore 0169

		public virtual unsafe long WrittenPresentationTimeUs {
			[global::Android.Runtime.Register ("getWrittenPresentationTimeUs", "()J", "GetGetWrittenPresentationTimeUsHandler")]
			get {
				const string __id = "getWrittenPresentationTimeUs.()J";

				// "()J" returns a Java long, which maps to a 64-bit C# long.
				return _members.InstanceMethods.InvokeVirtualInt64Method (__id, this, null);
			}
		}

		static Delegate cb_release;
#pragma warning disable 0169
		static Delegate GetReleaseHandler ()
		{
			if (cb_release == null)
				cb_release = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Release);
			return cb_release;
		}

		static void n_Release (IntPtr jnienv, IntPtr native__this)
		{
			global::RalleRa.Transcoder.Engine.PassThroughTrackTranscoder __this = global::Java.Lang.Object.GetObject<global::RalleRa.Transcoder.Engine.PassThroughTrackTranscoder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Dispatches to Release on the managed peer, which may be a C# override.
			__this.Release ();
		}
#pragma warning restore 0169

		[global::Android.Runtime.Register ("release", "()V", "GetReleaseHandler")]
		public virtual unsafe void Release ()
		{
			const string __id = "release.()V";

			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		static Delegate cb_setup;
#pragma warning disable 0169
		static Delegate GetSetupHandler ()
		{
			if (cb_setup == null)
				cb_setup = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Setup);
			return cb_setup;
		}

		static void n_Setup (IntPtr jnienv, IntPtr native__this)
		{
			global::RalleRa.Transcoder.Engine.PassThroughTrackTranscoder __this = global::Java.Lang.Object.GetObject<global::RalleRa.Transcoder.Engine.PassThroughTrackTranscoder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Setup ();
		}
#pragma warning restore 0169

		[global::Android.Runtime.Register ("setup", "()V", "GetSetupHandler")]
		public virtual unsafe void Setup ()
		{
			const string __id = "setup.()V";

			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		static Delegate cb_stepPipeline;
#pragma warning disable 0169
		static Delegate GetStepPipelineHandler ()
		{
			if (cb_stepPipeline == null)
				cb_stepPipeline = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_StepPipeline);
			return cb_stepPipeline;
		}

		static bool n_StepPipeline (IntPtr jnienv, IntPtr native__this)
		{
			global::RalleRa.Transcoder.Engine.PassThroughTrackTranscoder __this = global::Java.Lang.Object.GetObject<global::RalleRa.Transcoder.Engine.PassThroughTrackTranscoder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.StepPipeline ();
		}
#pragma warning restore 0169

		[global::Android.Runtime.Register ("stepPipeline", "()Z", "GetStepPipelineHandler")]
		public virtual unsafe bool StepPipeline ()
		{
			const string __id = "stepPipeline.()Z";

			// The Java boolean returned by stepPipeline is passed straight through to the caller.
			return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
		}

	}
}
