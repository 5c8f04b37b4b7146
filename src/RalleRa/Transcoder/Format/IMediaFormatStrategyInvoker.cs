/*
 * Gives managed code a typed handle to a Java object that implements MediaFormatStrategy. The
 * constructor checks the instance against the interface class and keeps the object's own class in
 * a global reference. The two forwarding methods use that class reference to look up their JNI
 * method IDs on first call and cache them. The static n_ callbacks go the other way: they turn the
 * raw handles Java passes in into managed objects, call the managed strategy and return its result
 * as a handle. The Get...Handler methods build and cache the delegates for those callbacks, and
 * Dispose frees the class reference before the base object is torn down.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Java.Lang;
using Android.Media;

namespace RalleRa.Transcoder.Format;

// Metadata.xml XPath interface reference: path="/api/package[@name='net.selrovio.androidtranscoder.format']/interface[@name='MediaFormatStrategy']"
[Register("net/selrovio/androidtranscoder/format/MediaFormatStrategy", DoNotGenerateAcw=true)]
internal class IMediaFormatStrategyInvoker : global::Java.Lang.Object, global::RalleRa.Transcoder.Format.IMediaFormatStrategy {
	/// <summary>
	/// Wraps a Java object that implements MediaFormatStrategy with no managed peer. Both members
	/// call through JNI on that object's own class.
	/// </summary>
	internal static readonly global::Java.Interop.JniPeerMembers _members = new global::Java.Interop.JniPeerMembers ("net/selrovio/androidtranscoder/format/MediaFormatStrategy", typeof (IMediaFormatStrategyInvoker));

	/// <summary>
	/// The interface's class handle as held by _members; only Validate's instance check uses it.
	/// </summary>
	static IntPtr java_class_ref {
		get {
			return _members.JniPeerType.PeerReference.Handle;
		}
	}

	public override global::Java.Interop.JniPeerMembers JniPeerMembers {
		get {return _members;}
	}

	/// <summary>
	/// Reports the wrapped object's concrete class from class_ref, not the interface class that
	/// _members names.
	/// </summary>
	protected override IntPtr ThresholdClass {
		get { return class_ref; }
	}

	protected override global::System.Type ThresholdType {
		get { return _members.ManagedPeerType; }
	}

	/// <summary>
	/// Global reference to the wrapped object's class, made in the constructor and deleted in
	/// Dispose; both method-ID lookups below use it.
	/// </summary>
	IntPtr class_ref;
	/// <summary>
	/// Thin pass-through to Java.Lang.Object.GetObject; transfer tells it what to do with the
	/// caller's reference.
	/// </summary>
	public static global::RalleRa.Transcoder.Format.IMediaFormatStrategy GetObject (IntPtr handle, JniHandleOwnership transfer)
	{
		return global::Java.Lang.Object.GetObject<global::RalleRa.Transcoder.Format.IMediaFormatStrategy> (handle, transfer);
	}

	/// <summary>
	/// Runs as the argument to the base constructor, so a handle of the wrong Java class throws
	/// InvalidCastException, naming its real class, before any peer is made.
	/// </summary>
	static IntPtr Validate (IntPtr handle)
	{
		if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
			throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
					JNIEnv.GetClassNameFromInstance (handle), "net.selrovio.androidtranscoder.format.MediaFormatStrategy"));
		return handle;
	}

	protected override void Dispose (bool disposing)
	{
		// The field is zeroed right after, so a second Dispose deletes nothing.
		if (this.class_ref != IntPtr.Zero)
			JNIEnv.DeleteGlobalRef (this.class_ref);
		this.class_ref = IntPtr.Zero;
		base.Dispose (disposing);
	}

	public IMediaFormatStrategyInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
	{
		// GetObjectClass returns a local reference, valid only in the current JNI frame; it is
		// promoted to a global one so class_ref outlives this call, and the local one is dropped
		// at once.
		IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
		this.class_ref = JNIEnv.NewGlobalRef (local_ref);
		JNIEnv.DeleteLocalRef (local_ref);
	}

	/// <summary>
	/// Null until the first call of the Get...Handler method below, then reused.
	/// </summary>
	static Delegate cb_createAudioOutputFormat_Landroid_media_MediaFormat_;
	/// <summary>
	/// Wraps the static callback through JNINativeWrapper.CreateDelegate as a function of the JNI
	/// env, receiver and argument handles.
	/// </summary>
	static Delegate GetCreateAudioOutputFormat_Landroid_media_MediaFormat_Handler ()
	{
		if (cb_createAudioOutputFormat_Landroid_media_MediaFormat_ == null)
			cb_createAudioOutputFormat_Landroid_media_MediaFormat_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_CreateAudioOutputFormat_Landroid_media_MediaFormat_);
		return cb_createAudioOutputFormat_Landroid_media_MediaFormat_;
	}

	/// <summary>
	/// This runs when Java calls createAudioOutputFormat on a managed implementation. Java keeps
	/// ownership of the input format; the result is handed back as a new local reference, or null.
	/// </summary>
	static IntPtr n_CreateAudioOutputFormat_Landroid_media_MediaFormat_ (IntPtr jnienv, IntPtr native__this, IntPtr native_inputFormat)
	{
		// The receiver is the managed implementation Java called into; DoNotTransfer leaves Java's
		// reference to it untouched.
		global::RalleRa.Transcoder.Format.IMediaFormatStrategy __this = global::Java.Lang.Object.GetObject<global::RalleRa.Transcoder.Format.IMediaFormatStrategy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		global::Android.Media.MediaFormat inputFormat = global::Java.Lang.Object.GetObject<global::Android.Media.MediaFormat> (native_inputFormat, JniHandleOwnership.DoNotTransfer);
		return JNIEnv.ToLocalJniHandle (__this.CreateAudioOutputFormat (inputFormat));
	}

	/// <summary>
	/// Zero until the first call; a method ID stays valid while its class is loaded, which the
	/// global reference in class_ref ensures.
	/// </summary>
	IntPtr id_createAudioOutputFormat_Landroid_media_MediaFormat_;
	public unsafe global::Android.Media.MediaFormat CreateAudioOutputFormat (global::Android.Media.MediaFormat inputFormat)
	{
		if (id_createAudioOutputFormat_Landroid_media_MediaFormat_ == IntPtr.Zero)
			id_createAudioOutputFormat_Landroid_media_MediaFormat_ = JNIEnv.GetMethodID (class_ref, "createAudioOutputFormat", "(Landroid/media/MediaFormat;)Landroid/media/MediaFormat;");
		// One JValue for the single MediaFormat argument, on the stack, so no array is allocated
		// per call.
		JValue* __args = stackalloc JValue [1];
		// A null managed format is passed to Java as a zero handle, which is Java null.
		__args [0] = new JValue ((inputFormat == null) ? IntPtr.Zero : ((global::Java.Lang.Object) inputFormat).Handle);
		// TransferLocalRef hands the local reference returned by CallObjectMethod to the wrapper
		// to manage; a Java null comes back as null.
		return global::Java.Lang.Object.GetObject<global::Android.Media.MediaFormat> (JNIEnv.CallObjectMethod (Handle, id_createAudioOutputFormat_Landroid_media_MediaFormat_, __args), JniHandleOwnership.TransferLocalRef);
	}

	/// <summary>
	/// Same lazy caching as the audio handler above, for the createVideoOutputFormat callback.
	/// </summary>
	static Delegate cb_createVideoOutputFormat_Landroid_media_MediaFormat_;
	static Delegate GetCreateVideoOutputFormat_Landroid_media_MediaFormat_Handler ()
	{
		if (cb_createVideoOutputFormat_Landroid_media_MediaFormat_ == null)
			cb_createVideoOutputFormat_Landroid_media_MediaFormat_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_CreateVideoOutputFormat_Landroid_media_MediaFormat_);
		return cb_createVideoOutputFormat_Landroid_media_MediaFormat_;
	}

	static IntPtr n_CreateVideoOutputFormat_Landroid_media_MediaFormat_ (IntPtr jnienv, IntPtr native__this, IntPtr native_inputFormat)
	{
		global::RalleRa.Transcoder.Format.IMediaFormatStrategy __this = global::Java.Lang.Object.GetObject<global::RalleRa.Transcoder.Format.IMediaFormatStrategy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		global::Android.Media.MediaFormat inputFormat = global::Java.Lang.Object.GetObject<global::Android.Media.MediaFormat> (native_inputFormat, JniHandleOwnership.DoNotTransfer);
		return JNIEnv.ToLocalJniHandle (__this.CreateVideoOutputFormat (inputFormat));
	}

	IntPtr id_createVideoOutputFormat_Landroid_media_MediaFormat_;
	/// <summary>
	/// Same steps as CreateAudioOutputFormat, with its own cached method ID.
	/// </summary>
	public unsafe global::Android.Media.MediaFormat CreateVideoOutputFormat (global::Android.Media.MediaFormat inputFormat)
	{
		if (id_createVideoOutputFormat_Landroid_media_MediaFormat_ == IntPtr.Zero)
			id_createVideoOutputFormat_Landroid_media_MediaFormat_ = JNIEnv.GetMethodID (class_ref, "createVideoOutputFormat", "(Landroid/media/MediaFormat;)Landroid/media/MediaFormat;");
		JValue* __args = stackalloc JValue [1];
		__args [0] = new JValue ((inputFormat == null) ? IntPtr.Zero : ((global::Java.Lang.Object) inputFormat).Handle);
		return global::Java.Lang.Object.GetObject<global::Android.Media.MediaFormat> (JNIEnv.CallObjectMethod (Handle, id_createVideoOutputFormat_Landroid_media_MediaFormat_, __args), JniHandleOwnership.TransferLocalRef);
	}

}
