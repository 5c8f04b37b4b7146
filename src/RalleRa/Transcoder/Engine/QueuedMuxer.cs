/*
 * Binds a Java muxer class for C#, together with its nested Listener interface and SampleType
 * enum. A QueuedMuxer is built from an Android MediaMuxer and an IListener. SetOutputFormat
 * forwards a SampleType and a MediaFormat to the Java object, and WriteSampleData forwards a
 * SampleType, a ByteBuffer and a MediaCodec.BufferInfo. The listener callback is carried two ways:
 * IListenerInvoker calls a listener written in Java from C#, and IListenerImplementor is a
 * Java-visible object whose OnDetermineOutputFormat raises a C# EventHandler. SampleType values
 * are read from the Java enum's static fields on each access rather than stored in C#.
 */
using System;

using Android.Runtime;

using Java.Interop;

namespace RalleRa.Transcoder.Engine
{
	/// <summary>
	/// Managed peer for the Java QueuedMuxer, which queues samples until the output format is
	/// known and then notifies the listener; all of that logic is on the Java side.
	/// </summary>
	[global::Android.Runtime.Register ("net/selrovio/androidtranscoder/engine/QueuedMuxer", DoNotGenerateAcw=true)]
	public class QueuedMuxer : global::Java.Lang.Object {

		/// <summary>
		/// Static and shared by every QueuedMuxer: it caches the Java class reference and method
		/// IDs used by SetOutputFormat, WriteSampleData and the constructor.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("net/selrovio/androidtranscoder/engine/QueuedMuxer", typeof (QueuedMuxer));

		internal static IntPtr class_ref {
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

		/// <summary>
		/// The runtime uses this to wrap a Java QueuedMuxer it already holds; transfer says whether
		/// the wrapper takes over the reference.
		/// </summary>
		protected QueuedMuxer (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[global::Android.Runtime.Register (".ctor", "(Landroid/media/MediaMuxer;Lnet/selrovio/androidtranscoder/engine/QueuedMuxer$Listener;)V", "")]
		public unsafe QueuedMuxer (global::Android.Media.MediaMuxer muxer, global::RalleRa.Transcoder.Engine.QueuedMuxer.IListener listener)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			const string __id = "(Landroid/media/MediaMuxer;Lnet/selrovio/androidtranscoder/engine/QueuedMuxer$Listener;)V";

			// If a handle is already bound, as when a subclass or the runtime created the Java
			// object first, a second Java object is not built.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			// The two arguments follow the signature order, MediaMuxer then Listener, and null
			// becomes a null Java reference.
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue ((muxer == null) ? IntPtr.Zero : ((global::Java.Lang.Object) muxer).Handle);
			__args [1] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
			// StartCreateInstance creates the Java object for this object's runtime type,
			// SetHandle binds that handle to this peer, and only then does FinishCreateInstance
			// run the Java constructor.
			var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
		}

		/// <summary>
		/// The third Register argument names IListenerInvoker as the type used to wrap a Java
		/// object that implements Listener when it is handed to C#.
		/// </summary>
		[global::Android.Runtime.Register ("net/selrovio/androidtranscoder/engine/QueuedMuxer$Listener", "", "RalleRa.Transcoder.Engine.QueuedMuxer/IListenerInvoker")]
		public interface IListener : global::Android.Runtime.IJavaObject, global::System.IDisposable {

			/// <summary>
			/// The connector string points at GetOnDetermineOutputFormatHandler on IListenerInvoker
			/// in the AndroidTranscoder assembly, which supplies the native callback for C#
			/// implementations.
			/// </summary>
			[global::Android.Runtime.Register ("onDetermineOutputFormat", "()V", "GetOnDetermineOutputFormatHandler:RalleRa.Transcoder.Engine.QueuedMuxer/IListenerInvoker, AndroidTranscoder")]
			void OnDetermineOutputFormat ();
		}

		[global::Android.Runtime.Register ("net/selrovio/androidtranscoder/engine/QueuedMuxer$Listener", DoNotGenerateAcw=true)]
		internal class IListenerInvoker : global::Java.Lang.Object, IListener {

			/// <summary>
			/// Bound to the Java Listener interface itself; Validate checks incoming handles
			/// against this class.
			/// </summary>
			internal static readonly JniPeerMembers _members = new JniPeerMembers ("net/selrovio/androidtranscoder/engine/QueuedMuxer$Listener", typeof (IListenerInvoker));

			#pragma warning disable 0649
			/// <summary>
			/// Per-instance global reference to the concrete Java class of the wrapped object, set
			/// in the constructor and released in Dispose.
			/// </summary>
			IntPtr class_ref;
#pragma warning restore 0649

			static IntPtr java_class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			protected override IntPtr ThresholdClass {
				// Returns the object's own runtime class, not the interface class held in
				// _members.
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			public static IListener GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<IListener> (handle, transfer);
			}

			static IntPtr Validate (IntPtr handle)
			{
				// Checked before the base constructor wraps the handle, so an object that does not
				// implement Listener fails with InvalidCastException and no wrapper is made.
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "net.selrovio.androidtranscoder.engine.QueuedMuxer.Listener"));
				return handle;
			}

			/// <summary>
			/// Deletes the global class reference only while it is non-zero and then zeroes it, so
			/// a second Dispose does not delete it again; the base class then releases the object
			/// handle.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			public IListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// GetObjectClass returns a local reference, which is made global so it stays valid
				// after this JNI frame ends; the local one is deleted straight away so local
				// references do not pile up.
				IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}
#pragma warning disable 0169
			static Delegate cb_onDetermineOutputFormat;
#pragma warning restore 0169

#pragma warning disable 0169
			static Delegate GetOnDetermineOutputFormatHandler ()
			{
				if (cb_onDetermineOutputFormat == null)
					cb_onDetermineOutputFormat = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnDetermineOutputFormat);
				return cb_onDetermineOutputFormat;
			}

			/// <summary>
			/// Java calls this when a C# IListener is invoked; it finds the managed implementation
			/// without taking over the reference and calls it.
			/// </summary>
			static void n_OnDetermineOutputFormat (IntPtr jnienv, IntPtr native__this)
			{
				IListener __this = global::Java.Lang.Object.GetObject<IListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.OnDetermineOutputFormat ();
			}
#pragma warning restore 0169

			/// <summary>
			/// Per-instance cache: the method ID is looked up once on the object's class, then
			/// reused by each later call.
			/// </summary>
			IntPtr id_onDetermineOutputFormat;
			public void OnDetermineOutputFormat ()
			{
				if (id_onDetermineOutputFormat == IntPtr.Zero)
					id_onDetermineOutputFormat = JNIEnv.GetMethodID (class_ref, "onDetermineOutputFormat", "()V");
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onDetermineOutputFormat);
			}

		}

		/// <summary>
		/// Register gives this class a Java name, so Java code can hold it and call
		/// onDetermineOutputFormat on it as a Listener.
		/// </summary>
		[global::Android.Runtime.Register ("mono/net/selrovio/androidtranscoder/engine/QueuedMuxer_ListenerImplementor")]
		internal sealed class IListenerImplementor : global::Java.Lang.Object, IListener {

			/// <summary>
			/// Passed as the sender argument each time Handler is raised.
			/// </summary>
			object sender;

			public EventHandler Handler;

			/// <summary>
			/// Builds the Java side with its no-argument constructor, takes over the local
			/// reference, and finishes construction before sender is stored.
			/// </summary>
			public IListenerImplementor (object sender) : base (
				global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/net/selrovio/androidtranscoder/engine/QueuedMuxer_ListenerImplementor", "()V"),
				JniHandleOwnership.TransferLocalRef) {
				global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
				this.sender = sender;
			}

			public void OnDetermineOutputFormat ()
			{
				// Copying Handler into a local first means a handler removed by another thread
				// between the check and the call cannot make the call hit null.
				var handler = Handler;
				if (handler != null)
					handler (sender, new EventArgs ());
			}
			/// <summary>
			/// True when no handler is attached to the implementor.
			/// </summary>
			internal static bool __IsEmpty (IListenerImplementor value)
			{
				return value.Handler == null;
			}
		}

		[Register ("net/selrovio/androidtranscoder/engine/QueuedMuxer$SampleType", DoNotGenerateAcw=true)]
		public sealed class SampleType : global::Java.Lang.Enum {


			/// <summary>
			/// Static member table for the Java SampleType enum class, used for its static field
			/// reads and static method calls.
			/// </summary>
			internal static readonly JniPeerMembers _members = new XAPeerMembers ("net/selrovio/androidtranscoder/engine/QueuedMuxer$SampleType", typeof (SampleType));

			[Register ("AUDIO")]
			public static global::RalleRa.Transcoder.Engine.QueuedMuxer.SampleType Audio {
				get {
					// Each read fetches the AUDIO static field through JNI and wraps the returned
					// local reference, taking it over with TransferLocalRef.
					return global::Java.Lang.Object.GetObject<global::RalleRa.Transcoder.Engine.QueuedMuxer.SampleType> (_members.StaticFields.GetObjectValue ("AUDIO.Lnet/selrovio/androidtranscoder/engine/QueuedMuxer$SampleType;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			internal static IntPtr class_ref {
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

			/// <summary>
			/// Internal, so C# code gets SampleType values only from Audio, Video, ValueOf or
			/// Values.
			/// </summary>
			internal SampleType (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			[Register ("valueOf", "(Ljava/lang/String;)Lnet/selrovio/androidtranscoder/engine/QueuedMuxer$SampleType;", "")]
			public static unsafe global::RalleRa.Transcoder.Engine.QueuedMuxer.SampleType ValueOf (string name)
			{
				// The Java string is a local reference made here, so the finally block deletes it
				// even when valueOf throws; Java enum valueOf throws for a name that matches no
				// constant.
				IntPtr native_name = JNIEnv.NewString (name);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_name);
					var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lnet/selrovio/androidtranscoder/engine/QueuedMuxer$SampleType;", __args);
					return global::Java.Lang.Object.GetObject<global::RalleRa.Transcoder.Engine.QueuedMuxer.SampleType> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_name);
				}
			}

			[Register ("values", "()[Lnet/selrovio/androidtranscoder/engine/QueuedMuxer$SampleType;", "")]
			public static unsafe global::RalleRa.Transcoder.Engine.QueuedMuxer.SampleType[] Values ()
			{
				const string __id = "values.()[Lnet/selrovio/androidtranscoder/engine/QueuedMuxer$SampleType;";
				try {
					var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
					// The Java array reference is taken over and converted to a new managed array,
					// with each element wrapped as a SampleType.
					return (global::RalleRa.Transcoder.Engine.QueuedMuxer.SampleType[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::RalleRa.Transcoder.Engine.QueuedMuxer.SampleType));
				} finally {
				}
			}

			[Register ("VIDEO")]
			public static global::RalleRa.Transcoder.Engine.QueuedMuxer.SampleType Video {
				get {
					// Same as Audio, but read from the VIDEO static field.
					return global::Java.Lang.Object.GetObject<global::RalleRa.Transcoder.Engine.QueuedMuxer.SampleType> (_members.StaticFields.GetObjectValue ("VIDEO.Lnet/selrovio/androidtranscoder/engine/QueuedMuxer$SampleType;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}
		}

		/// <summary>
		/// Lazily built delegate, returned by the handler method named in SetOutputFormat's
		/// Register attribute.
		/// </summary>
		static Delegate cb_setOutputFormat_Lnet_selrovio_androidtranscoder_engine_QueuedMuxer_SampleType_Landroid_media_MediaFormat_;
#pragma warning disable 0169
		static Delegate GetSetOutputFormat_Lnet_selrovio_androidtranscoder_engine_QueuedMuxer_SampleType_Landroid_media_MediaFormat_Handler ()
		{
			if (cb_setOutputFormat_Lnet_selrovio_androidtranscoder_engine_QueuedMuxer_SampleType_Landroid_media_MediaFormat_ == null)
				cb_setOutputFormat_Lnet_selrovio_androidtranscoder_engine_QueuedMuxer_SampleType_Landroid_media_MediaFormat_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetOutputFormat_Lnet_selrovio_androidtranscoder_engine_QueuedMuxer_SampleType_Landroid_media_MediaFormat_);
			return cb_setOutputFormat_Lnet_selrovio_androidtranscoder_engine_QueuedMuxer_SampleType_Landroid_media_MediaFormat_;
		}

		/// <summary>
		/// Java enters here: each handle is wrapped with DoNotTransfer because Java still owns
		/// these references, and the call then reaches the C# SetOutputFormat, which may be an
		/// override.
		/// </summary>
		static void n_SetOutputFormat_Lnet_selrovio_androidtranscoder_engine_QueuedMuxer_SampleType_Landroid_media_MediaFormat_ (IntPtr jnienv, IntPtr native__this, IntPtr native_sampleType, IntPtr native_format)
		{
			global::RalleRa.Transcoder.Engine.QueuedMuxer __this = global::Java.Lang.Object.GetObject<global::RalleRa.Transcoder.Engine.QueuedMuxer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::RalleRa.Transcoder.Engine.QueuedMuxer.SampleType sampleType = global::Java.Lang.Object.GetObject<global::RalleRa.Transcoder.Engine.QueuedMuxer.SampleType> (native_sampleType, JniHandleOwnership.DoNotTransfer);
			global::Android.Media.MediaFormat format = global::Java.Lang.Object.GetObject<global::Android.Media.MediaFormat> (native_format, JniHandleOwnership.DoNotTransfer);
			__this.SetOutputFormat (sampleType, format);
		}
#pragma warning restore 0169

		[global::Android.Runtime.Register ("setOutputFormat", "(Lnet/selrovio/androidtranscoder/engine/QueuedMuxer$SampleType;Landroid/media/MediaFormat;)V", "GetSetOutputFormat_Lnet_selrovio_androidtranscoder_engine_QueuedMuxer_SampleType_Landroid_media_MediaFormat_Handler")]
		public virtual unsafe void SetOutputFormat (global::RalleRa.Transcoder.Engine.QueuedMuxer.SampleType sampleType, global::Android.Media.MediaFormat format)
		{
			const string __id = "setOutputFormat.(Lnet/selrovio/androidtranscoder/engine/QueuedMuxer$SampleType;Landroid/media/MediaFormat;)V";

			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			// Null sampleType or format is passed to Java as a null reference; how the Java method
			// treats null is decided on the Java side.
			__args [0] = new JniArgumentValue ((sampleType == null) ? IntPtr.Zero : ((global::Java.Lang.Object) sampleType).Handle);
			__args [1] = new JniArgumentValue ((format == null) ? IntPtr.Zero : ((global::Java.Lang.Object) format).Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		static Delegate cb_writeSampleData_Lnet_selrovio_androidtranscoder_engine_QueuedMuxer_SampleType_Ljava_nio_ByteBuffer_Landroid_media_MediaCodec_BufferInfo_;
#pragma warning disable 0169
		static Delegate GetWriteSampleData_Lnet_selrovio_androidtranscoder_engine_QueuedMuxer_SampleType_Ljava_nio_ByteBuffer_Landroid_media_MediaCodec_BufferInfo_Handler ()
		{
			if (cb_writeSampleData_Lnet_selrovio_androidtranscoder_engine_QueuedMuxer_SampleType_Ljava_nio_ByteBuffer_Landroid_media_MediaCodec_BufferInfo_ == null)
				cb_writeSampleData_Lnet_selrovio_androidtranscoder_engine_QueuedMuxer_SampleType_Ljava_nio_ByteBuffer_Landroid_media_MediaCodec_BufferInfo_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_WriteSampleData_Lnet_selrovio_androidtranscoder_engine_QueuedMuxer_SampleType_Ljava_nio_ByteBuffer_Landroid_media_MediaCodec_BufferInfo_);
			return cb_writeSampleData_Lnet_selrovio_androidtranscoder_engine_QueuedMuxer_SampleType_Ljava_nio_ByteBuffer_Landroid_media_MediaCodec_BufferInfo_;
		}

		/// <summary>
		/// Wraps the peer, sample type, buffer and BufferInfo handles without taking ownership,
		/// then calls WriteSampleData on the peer.
		/// </summary>
		static void n_WriteSampleData_Lnet_selrovio_androidtranscoder_engine_QueuedMuxer_SampleType_Ljava_nio_ByteBuffer_Landroid_media_MediaCodec_BufferInfo_ (IntPtr jnienv, IntPtr native__this, IntPtr native_sampleType, IntPtr native_byteBuf, IntPtr native_bufferInfo)
		{
			global::RalleRa.Transcoder.Engine.QueuedMuxer __this = global::Java.Lang.Object.GetObject<global::RalleRa.Transcoder.Engine.QueuedMuxer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::RalleRa.Transcoder.Engine.QueuedMuxer.SampleType sampleType = global::Java.Lang.Object.GetObject<global::RalleRa.Transcoder.Engine.QueuedMuxer.SampleType> (native_sampleType, JniHandleOwnership.DoNotTransfer);
			global::Java.Nio.ByteBuffer byteBuf = global::Java.Lang.Object.GetObject<global::Java.Nio.ByteBuffer> (native_byteBuf, JniHandleOwnership.DoNotTransfer);
			global::Android.Media.MediaCodec.BufferInfo bufferInfo = global::Java.Lang.Object.GetObject<global::Android.Media.MediaCodec.BufferInfo> (native_bufferInfo, JniHandleOwnership.DoNotTransfer);
			__this.WriteSampleData (sampleType, byteBuf, bufferInfo);
		}
#pragma warning restore 0169

		[global::Android.Runtime.Register ("writeSampleData", "(Lnet/selrovio/androidtranscoder/engine/QueuedMuxer$SampleType;Ljava/nio/ByteBuffer;Landroid/media/MediaCodec$BufferInfo;)V", "GetWriteSampleData_Lnet_selrovio_androidtranscoder_engine_QueuedMuxer_SampleType_Ljava_nio_ByteBuffer_Landroid_media_MediaCodec_BufferInfo_Handler")]
		public virtual unsafe void WriteSampleData (global::RalleRa.Transcoder.Engine.QueuedMuxer.SampleType sampleType, global::Java.Nio.ByteBuffer byteBuf, global::Android.Media.MediaCodec.BufferInfo bufferInfo)
		{
			const string __id = "writeSampleData.(Lnet/selrovio/androidtranscoder/engine/QueuedMuxer$SampleType;Ljava/nio/ByteBuffer;Landroid/media/MediaCodec$BufferInfo;)V";

			// Argument order is sample type, ByteBuffer, BufferInfo, matching the JNI signature;
			// any null argument is passed as a null Java reference.
			JniArgumentValue* __args = stackalloc JniArgumentValue [3];
			__args [0] = new JniArgumentValue ((sampleType == null) ? IntPtr.Zero : ((global::Java.Lang.Object) sampleType).Handle);
			__args [1] = new JniArgumentValue ((byteBuf == null) ? IntPtr.Zero : ((global::Java.Lang.Object) byteBuf).Handle);
			__args [2] = new JniArgumentValue ((bufferInfo == null) ? IntPtr.Zero : ((global::Java.Lang.Object) bufferInfo).Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

	}
}
