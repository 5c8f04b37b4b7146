/*
 * Gives managed code access to a Java TrackTranscoder object through JNI, and lets Java call into
 * a managed implementation of the same interface. Each managed member looks up its Java method ID
 * once per instance, against the runtime class kept in the constructor, and then calls it on the
 * wrapped handle. The reverse path runs through the static handler methods: each creates and
 * caches one delegate, and the matching n_ method turns the incoming handle into the managed
 * interface, forwards the call and hands the result back as a JNI value. The class reference
 * belongs to the instance and is freed in Dispose.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Java.Lang;
using Android.Media;

namespace RalleRa.Transcoder.Engine;

// Metadata.xml XPath interface reference: path="/api/package[@name='net.selrovio.androidtranscoder.engine']/interface[@name='TrackTranscoder']"
[Register("net/selrovio/androidtranscoder/engine/TrackTranscoder", DoNotGenerateAcw=true)]
internal class ITrackTranscoderInvoker : global::Java.Lang.Object, global::RalleRa.Transcoder.Engine.ITrackTranscoder {
	/// <summary>
	/// Names the Java interface. Validate uses the class handle taken from it to reject objects
	/// that do not implement TrackTranscoder.
	/// </summary>
	internal static readonly global::Java.Interop.JniPeerMembers _members = new global::Java.Interop.JniPeerMembers ("net/selrovio/androidtranscoder/engine/TrackTranscoder", typeof (ITrackTranscoderInvoker));

	static IntPtr java_class_ref {
		get {
			return _members.JniPeerType.PeerReference.Handle;
		}
	}

	public override global::Java.Interop.JniPeerMembers JniPeerMembers {
		get {return _members;}
	}

	/// <summary>
	/// Returns the runtime class of the wrapped object, stored by the constructor, rather than the
	/// interface class.
	/// </summary>
	protected override IntPtr ThresholdClass {
		get { return class_ref; }
	}

	protected override global::System.Type ThresholdType {
		get { return _members.ManagedPeerType; }
	}

	IntPtr class_ref;
	public static global::RalleRa.Transcoder.Engine.ITrackTranscoder GetObject (IntPtr handle, JniHandleOwnership transfer)
	{
		return global::Java.Lang.Object.GetObject<global::RalleRa.Transcoder.Engine.ITrackTranscoder> (handle, transfer);
	}

	static IntPtr Validate (IntPtr handle)
	{
		// Evaluated as the base constructor argument, so a wrong-typed handle throws
		// InvalidCastException before the wrapper is built.
		if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
			throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
					JNIEnv.GetClassNameFromInstance (handle), "net.selrovio.androidtranscoder.engine.TrackTranscoder"));
		return handle;
	}

	protected override void Dispose (bool disposing)
	{
		// Resetting to zero after deleting prevents a repeated Dispose from freeing the global
		// reference twice.
		if (this.class_ref != IntPtr.Zero)
			JNIEnv.DeleteGlobalRef (this.class_ref);
		this.class_ref = IntPtr.Zero;
		base.Dispose (disposing);
	}

	public ITrackTranscoderInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
	{
		// The local class reference lives only for the current JNI frame. It is made global so
		// that every later GetMethodID call can use it, then the local copy is deleted.
		IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
		this.class_ref = JNIEnv.NewGlobalRef (local_ref);
		JNIEnv.DeleteLocalRef (local_ref);
	}

	static Delegate cb_getDeterminedFormat;
	static Delegate GetGetDeterminedFormatHandler ()
	{
		// Built on first use and cached in a static field. The other handler methods below follow
		// the same pattern.
		if (cb_getDeterminedFormat == null)
			cb_getDeterminedFormat = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetDeterminedFormat);
		return cb_getDeterminedFormat;
	}

	static IntPtr n_GetDeterminedFormat (IntPtr jnienv, IntPtr native__this)
	{
		global::RalleRa.Transcoder.Engine.ITrackTranscoder __this = global::Java.Lang.Object.GetObject<global::RalleRa.Transcoder.Engine.ITrackTranscoder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		// A JNI object return needs a local reference, so the managed MediaFormat is converted
		// into a new local handle for the Java caller.
		return JNIEnv.ToLocalJniHandle (__this.DeterminedFormat);
	}

	IntPtr id_getDeterminedFormat;
	public unsafe global::Android.Media.MediaFormat? DeterminedFormat {
		get {
			// Looks up getDeterminedFormat, which takes no arguments and returns
			// android.media.MediaFormat, once per instance.
			if (id_getDeterminedFormat == IntPtr.Zero)
				id_getDeterminedFormat = JNIEnv.GetMethodID (class_ref, "getDeterminedFormat", "()Landroid/media/MediaFormat;");
		// TransferLocalRef hands the local reference returned by the call to the MediaFormat
		// wrapper, so it is not deleted here.
		return global::Java.Lang.Object.GetObject<global::Android.Media.MediaFormat> (JNIEnv.CallObjectMethod  (Handle, id_getDeterminedFormat), JniHandleOwnership.TransferLocalRef);
		}
	}

	static Delegate cb_isFinished;
	static Delegate GetIsFinishedHandler ()
	{
		if (cb_isFinished == null)
			cb_isFinished = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsFinished);
		return cb_isFinished;
	}

	static bool n_IsFinished (IntPtr jnienv, IntPtr native__this)
	{
		global::RalleRa.Transcoder.Engine.ITrackTranscoder __this = global::Java.Lang.Object.GetObject<global::RalleRa.Transcoder.Engine.ITrackTranscoder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		return __this.IsFinished;
	}

	IntPtr id_isFinished;
	public unsafe bool IsFinished {
		get {
			if (id_isFinished == IntPtr.Zero)
				id_isFinished = JNIEnv.GetMethodID (class_ref, "isFinished", "()Z");
			return JNIEnv.CallBooleanMethod (Handle, id_isFinished);
		}
	}

	static Delegate cb_getWrittenPresentationTimeUs;
	static Delegate GetGetWrittenPresentationTimeUsHandler ()
	{
		if (cb_getWrittenPresentationTimeUs == null)
			cb_getWrittenPresentationTimeUs = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetWrittenPresentationTimeUs);
		return cb_getWrittenPresentationTimeUs;
	}

	static long n_GetWrittenPresentationTimeUs (IntPtr jnienv, IntPtr native__this)
	{
		global::RalleRa.Transcoder.Engine.ITrackTranscoder __this = global::Java.Lang.Object.GetObject<global::RalleRa.Transcoder.Engine.ITrackTranscoder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		return __this.WrittenPresentationTimeUs;
	}

	IntPtr id_getWrittenPresentationTimeUs;
	public unsafe long WrittenPresentationTimeUs {
		get {
			if (id_getWrittenPresentationTimeUs == IntPtr.Zero)
				id_getWrittenPresentationTimeUs = JNIEnv.GetMethodID (class_ref, "getWrittenPresentationTimeUs", "()J");
			return JNIEnv.CallLongMethod (Handle, id_getWrittenPresentationTimeUs);
		}
	}

	static Delegate cb_release;
	static Delegate GetReleaseHandler ()
	{
		if (cb_release == null)
			cb_release = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Release);
		return cb_release;
	}

	static void n_Release (IntPtr jnienv, IntPtr native__this)
	{
		global::RalleRa.Transcoder.Engine.ITrackTranscoder __this = global::Java.Lang.Object.GetObject<global::RalleRa.Transcoder.Engine.ITrackTranscoder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		__this.Release ();
	}

	IntPtr id_release;
	public unsafe void Release ()
	{
		if (id_release == IntPtr.Zero)
			id_release = JNIEnv.GetMethodID (class_ref, "release", "()V");
		JNIEnv.CallVoidMethod (Handle, id_release);
	}

	static Delegate cb_setup;
	static Delegate GetSetupHandler ()
	{
		if (cb_setup == null)
			cb_setup = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Setup);
		return cb_setup;
	}

	static void n_Setup (IntPtr jnienv, IntPtr native__this)
	{
		global::RalleRa.Transcoder.Engine.ITrackTranscoder __this = global::Java.Lang.Object.GetObject<global::RalleRa.Transcoder.Engine.ITrackTranscoder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		__this.Setup ();
	}

	IntPtr id_setup;
	public unsafe void Setup ()
	{
		if (id_setup == IntPtr.Zero)
			id_setup = JNIEnv.GetMethodID (class_ref, "setup", "()V");
		JNIEnv.CallVoidMethod (Handle, id_setup);
	}

	static Delegate cb_stepPipeline;
	static Delegate GetStepPipelineHandler ()
	{
		if (cb_stepPipeline == null)
			cb_stepPipeline = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_StepPipeline);
		return cb_stepPipeline;
	}

	static bool n_StepPipeline (IntPtr jnienv, IntPtr native__this)
	{
		global::RalleRa.Transcoder.Engine.ITrackTranscoder __this = global::Java.Lang.Object.GetObject<global::RalleRa.Transcoder.Engine.ITrackTranscoder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		// The managed result is returned to Java unchanged as a JNI boolean.
		return __this.StepPipeline ();
	}

	IntPtr id_stepPipeline;
	public unsafe bool StepPipeline ()
	{
		if (id_stepPipeline == IntPtr.Zero)
			id_stepPipeline = JNIEnv.GetMethodID (class_ref, "stepPipeline", "()Z");
		return JNIEnv.CallBooleanMethod (Handle, id_stepPipeline);
	}

}
