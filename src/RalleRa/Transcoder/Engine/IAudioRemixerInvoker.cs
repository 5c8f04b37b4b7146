/*
 * Wraps a Java AudioRemixer object so managed code can call its remix method through JNI, and also
 * lets Java call a managed implementation of the interface. The constructor checks the handle's
 * type and keeps the object's runtime class as a global reference. Remix uses that class to find
 * and cache the Java method ID, and Dispose frees the reference. In the other direction, the
 * static handler builds and caches a delegate that sends a Java remix call to n_Remix, which wraps
 * both buffers and calls the managed Remix.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Java.Lang;
using Java.Nio;

namespace RalleRa.Transcoder.Engine;

// Metadata.xml XPath interface reference: path="/api/package[@name='net.selrovio.androidtranscoder.engine']/interface[@name='AudioRemixer']"
[Register("net/selrovio/androidtranscoder/engine/AudioRemixer", DoNotGenerateAcw=true)]
internal class IAudioRemixerInvoker : global::Java.Lang.Object, global::RalleRa.Transcoder.Engine.IAudioRemixer {
	/// <summary>
	/// Describes the Java interface type. java_class_ref reads the interface's class handle from
	/// it, and Validate checks incoming instances against that class.
	/// </summary>
	internal static readonly global::Java.Interop.JniPeerMembers _members = new global::Java.Interop.JniPeerMembers ("net/selrovio/androidtranscoder/engine/AudioRemixer", typeof (IAudioRemixerInvoker));

	static IntPtr java_class_ref {
		get {
			return _members.JniPeerType.PeerReference.Handle;
		}
	}

	public override global::Java.Interop.JniPeerMembers JniPeerMembers {
		get {return _members;}
	}

	/// <summary>
	/// Returns the object's own runtime class, which the constructor stores, rather than the
	/// interface class.
	/// </summary>
	protected override IntPtr ThresholdClass {
		get { return class_ref; }
	}

	protected override global::System.Type ThresholdType {
		get { return _members.ManagedPeerType; }
	}

	IntPtr class_ref;
	public static global::RalleRa.Transcoder.Engine.IAudioRemixer GetObject (IntPtr handle, JniHandleOwnership transfer)
	{
		return global::Java.Lang.Object.GetObject<global::RalleRa.Transcoder.Engine.IAudioRemixer> (handle, transfer);
	}

	static IntPtr Validate (IntPtr handle)
	{
		// Runs inside the base constructor call, so a handle of the wrong Java type throws
		// InvalidCastException before any wrapper state is set up.
		if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
			throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
					JNIEnv.GetClassNameFromInstance (handle), "net.selrovio.androidtranscoder.engine.AudioRemixer"));
		return handle;
	}

	protected override void Dispose (bool disposing)
	{
		// Zeroing after the delete keeps a second Dispose from deleting the same global reference
		// again.
		if (this.class_ref != IntPtr.Zero)
			JNIEnv.DeleteGlobalRef (this.class_ref);
		this.class_ref = IntPtr.Zero;
		base.Dispose (disposing);
	}

	public IAudioRemixerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
	{
		// The class comes back as a local reference, which is valid only in the current JNI frame.
		// It is promoted to a global reference so later method lookups can use it, and the local
		// one is freed at once.
		IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
		this.class_ref = JNIEnv.NewGlobalRef (local_ref);
		JNIEnv.DeleteLocalRef (local_ref);
	}

	static Delegate cb_remix_Ljava_nio_ShortBuffer_Ljava_nio_ShortBuffer_;
	static Delegate GetRemix_Ljava_nio_ShortBuffer_Ljava_nio_ShortBuffer_Handler ()
	{
		// Created on the first request and reused after that, so every Java call shares one
		// delegate.
		if (cb_remix_Ljava_nio_ShortBuffer_Ljava_nio_ShortBuffer_ == null)
			cb_remix_Ljava_nio_ShortBuffer_Ljava_nio_ShortBuffer_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_Remix_Ljava_nio_ShortBuffer_Ljava_nio_ShortBuffer_);
		return cb_remix_Ljava_nio_ShortBuffer_Ljava_nio_ShortBuffer_;
	}

	static void n_Remix_Ljava_nio_ShortBuffer_Ljava_nio_ShortBuffer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_inSBuff, IntPtr native_outSBuff)
	{
		// DoNotTransfer leaves the three JNI references owned by the Java caller, so these
		// wrappers never free them.
		global::RalleRa.Transcoder.Engine.IAudioRemixer __this = global::Java.Lang.Object.GetObject<global::RalleRa.Transcoder.Engine.IAudioRemixer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		global::Java.Nio.ShortBuffer? inSBuff = global::Java.Lang.Object.GetObject<global::Java.Nio.ShortBuffer> (native_inSBuff, JniHandleOwnership.DoNotTransfer);
		global::Java.Nio.ShortBuffer? outSBuff = global::Java.Lang.Object.GetObject<global::Java.Nio.ShortBuffer> (native_outSBuff, JniHandleOwnership.DoNotTransfer);
		__this.Remix (inSBuff!, outSBuff!);
	}
	IntPtr id_remix_Ljava_nio_ShortBuffer_Ljava_nio_ShortBuffer_;
	public unsafe void Remix (global::Java.Nio.ShortBuffer? inSBuff, global::Java.Nio.ShortBuffer? outSBuff)
	{
		// The method ID is looked up once per instance, on the first call, by name and the JNI
		// signature for two ShortBuffer arguments and a void return.
		if (id_remix_Ljava_nio_ShortBuffer_Ljava_nio_ShortBuffer_ == IntPtr.Zero)
			id_remix_Ljava_nio_ShortBuffer_Ljava_nio_ShortBuffer_ = JNIEnv.GetMethodID (class_ref, "remix", "(Ljava/nio/ShortBuffer;Ljava/nio/ShortBuffer;)V");
		JValue* __args = stackalloc JValue [2];
		// A null buffer is passed to Java as a null reference.
		__args [0] = new JValue (inSBuff == null ? IntPtr.Zero : ((global::Java.Lang.Object) inSBuff).Handle);
		__args [1] = new JValue (outSBuff == null ? IntPtr.Zero : ((global::Java.Lang.Object) outSBuff).Handle);
		JNIEnv.CallVoidMethod (Handle, id_remix_Ljava_nio_ShortBuffer_Ljava_nio_ShortBuffer_, __args);
	}

}
