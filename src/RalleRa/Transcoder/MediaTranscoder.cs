/*
 * Lets .NET code drive a Java media transcoder through JNI. Instance returns the object from
 * Java's static getInstance. The TranscodeVideo overloads turn their arguments into JNI values,
 * call the Java method with the matching signature and wrap the Future it returns. Each n_ method
 * and Get…Handler pair runs the other way, so Java can reach overrides written in managed
 * subclasses. Outcome and progress come back through the nested IListener: IListenerInvoker wraps
 * a Java-side listener so managed code can call it, while IListenerImplementor is a
 * Java-registered listener that re-raises each callback as a .NET event with a fixed sender.
 */
using System;

using Android.Runtime;
using Java.Interop;

namespace RalleRa.Transcoder
{
    [Register("net/selrovio/androidtranscoder/MediaTranscoder", DoNotGenerateAcw=true)]
    public class MediaTranscoder : global::Java.Lang.Object
    {

        /// <summary>
        /// Hides the base class_ref so static and instance lookups on this type resolve against
        /// MediaTranscoder's own Java class, read from _members on every access.
        /// </summary>
        internal static new nint class_ref {
            get {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        /// <summary>
        /// Returning this type's table makes base-class member lookups use MediaTranscoder's Java
        /// class rather than the one for Java.Lang.Object.
        /// </summary>
        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            get { return _members; }
        }

        /// <summary>
        /// Together with ThresholdType, tells the runtime which Java class and managed type this
        /// binding stands for; the runtime compares them with an instance's actual type when
        /// choosing how to dispatch.
        /// </summary>
        protected override nint ThresholdClass {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        protected override global::System.Type ThresholdType {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Used when wrapping an existing Java object. transfer says whether this peer takes over
        /// the given reference (TransferLocalRef, as in Instance) or leaves it with the caller
        /// (DoNotTransfer).
        /// </summary>
        protected MediaTranscoder (nint javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

        /// <summary>
        /// Each read makes a fresh JNI call. GetObject may hand back an existing managed peer for
        /// the same Java object, and it takes over the returned local reference so it is released
        /// here.
        /// </summary>
        public static unsafe MediaTranscoder Instance {
            [Register ("getInstance", "()Lnet/selrovio/androidtranscoder/MediaTranscoder;", "GetGetInstanceHandler")]
            get {
                const string __id = "getInstance.()Lnet/selrovio/androidtranscoder/MediaTranscoder;";
                try {
                    var __rm = _members.StaticMethods.InvokeObjectMethod(__id, null);
                    return global::Java.Lang.Object.GetObject<RalleRa.Transcoder.MediaTranscoder>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
        }

        /// <summary>
        /// Filled lazily by the handler method below, so the wrapper delegate is built once per
        /// signature and then reused.
        /// </summary>
        static Delegate cb_transcodeVideo_Ljava_io_FileDescriptor_Ljava_lang_String_Lnet_selrovio_androidtranscoder_format_MediaFormatStrategy_Lnet_selrovio_androidtranscoder_MediaTranscoder_Listener_;
#pragma warning disable 0169
        /// <summary>
        /// Named as the last argument of the Register attribute on the matching TranscodeVideo.
        /// When a managed subclass overrides that method, the runtime calls this to get the native
        /// entry point that Java invokes. JNINativeWrapper.CreateDelegate wraps n_TranscodeVideo so
        /// managed exceptions are passed back to Java instead of escaping across the native
        /// boundary.
        /// </summary>
        static Delegate GetTranscodeVideo_Ljava_io_FileDescriptor_Ljava_lang_String_Lnet_selrovio_androidtranscoder_format_MediaFormatStrategy_Lnet_selrovio_androidtranscoder_MediaTranscoder_Listener_Handler ()
        {
            if (cb_transcodeVideo_Ljava_io_FileDescriptor_Ljava_lang_String_Lnet_selrovio_androidtranscoder_format_MediaFormatStrategy_Lnet_selrovio_androidtranscoder_MediaTranscoder_Listener_ == null)
                cb_transcodeVideo_Ljava_io_FileDescriptor_Ljava_lang_String_Lnet_selrovio_androidtranscoder_format_MediaFormatStrategy_Lnet_selrovio_androidtranscoder_MediaTranscoder_Listener_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_TranscodeVideo_Ljava_io_FileDescriptor_Ljava_lang_String_Lnet_selrovio_androidtranscoder_format_MediaFormatStrategy_Lnet_selrovio_androidtranscoder_MediaTranscoder_Listener_);
            return cb_transcodeVideo_Ljava_io_FileDescriptor_Ljava_lang_String_Lnet_selrovio_androidtranscoder_format_MediaFormatStrategy_Lnet_selrovio_androidtranscoder_MediaTranscoder_Listener_;
        }

        /// <summary>
        /// Java-to-managed entry point. Every handle is borrowed (DoNotTransfer) because Java still
        /// owns these references for the length of the call, and a null Java argument arrives here
        /// as null. The managed TranscodeVideo then runs, which may be a subclass override.
        /// </summary>
        static IntPtr n_TranscodeVideo_Ljava_io_FileDescriptor_Ljava_lang_String_Lnet_selrovio_androidtranscoder_format_MediaFormatStrategy_Lnet_selrovio_androidtranscoder_MediaTranscoder_Listener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_inFileDescriptor, IntPtr native_outPath, IntPtr native_outFormatStrategy, IntPtr native_listener)
        {
            global::RalleRa.Transcoder.MediaTranscoder __this = global::Java.Lang.Object.GetObject<global::RalleRa.Transcoder.MediaTranscoder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Java.IO.FileDescriptor inFileDescriptor = global::Java.Lang.Object.GetObject<global::Java.IO.FileDescriptor> (native_inFileDescriptor, JniHandleOwnership.DoNotTransfer);
            string outPath = Android.Runtime.JNIEnv.GetString (native_outPath, JniHandleOwnership.DoNotTransfer);
            global::RalleRa.Transcoder.Format.IMediaFormatStrategy outFormatStrategy = global::Java.Lang.Object.GetObject<global::RalleRa.Transcoder.Format.IMediaFormatStrategy> (native_outFormatStrategy, JniHandleOwnership.DoNotTransfer);
            global::RalleRa.Transcoder.MediaTranscoder.IListener listener = global::Java.Lang.Object.GetObject<global::RalleRa.Transcoder.MediaTranscoder.IListener> (native_listener, JniHandleOwnership.DoNotTransfer);
            // ToLocalJniHandle returns a new local reference that Java takes over, so the managed
            // Future wrapper can later be collected without affecting Java's copy.
            IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.TranscodeVideo (inFileDescriptor, outPath, outFormatStrategy, listener));
            return __ret;
        }
#pragma warning restore 0169

        /// <summary>
        /// The JNI signature must match the Java method exactly. It is both the key used to find
        /// the method in _members and the link to the handler named last.
        /// </summary>
        [Register ("transcodeVideo", "(Ljava/io/FileDescriptor;Ljava/lang/String;Lnet/selrovio/androidtranscoder/format/MediaFormatStrategy;Lnet/selrovio/androidtranscoder/MediaTranscoder$Listener;)Ljava/util/concurrent/Future;", "GetTranscodeVideo_Ljava_io_FileDescriptor_Ljava_lang_String_Lnet_selrovio_androidtranscoder_format_MediaFormatStrategy_Lnet_selrovio_androidtranscoder_MediaTranscoder_Listener_Handler")]
        public virtual unsafe global::Java.Util.Concurrent.IFuture TranscodeVideo (global::Java.IO.FileDescriptor inFileDescriptor, string outPath, global::RalleRa.Transcoder.Format.IMediaFormatStrategy outFormatStrategy, global::RalleRa.Transcoder.MediaTranscoder.IListener listener)
        {
            // The string becomes a Java local reference owned by this method, which is why the
            // finally block deletes it whether or not the call throws.
            IntPtr native_outPath = JNIEnv.NewString (outPath);
            try {
                // Slots follow the Java parameter order. A null managed object is sent as a zero
                // handle, that is Java null, and what the Java method does with it is decided
                // there.
                JniArgumentValue* __args = stackalloc JniArgumentValue [4];
                __args [0] = new JniArgumentValue ((inFileDescriptor == null) ? IntPtr.Zero : ((global::Java.Lang.Object) inFileDescriptor).Handle);
                __args [1] = new JniArgumentValue (native_outPath);
                __args [2] = new JniArgumentValue ((outFormatStrategy == null) ? IntPtr.Zero : ((global::Java.Lang.Object) outFormatStrategy).Handle);
                __args [3] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
                // Virtual invocation, so an override of transcodeVideo in a Java subclass or a
                // managed subclass is the one that runs.
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("transcodeVideo.(Ljava/io/FileDescriptor;Ljava/lang/String;Lnet/selrovio/androidtranscoder/format/MediaFormatStrategy;Lnet/selrovio/androidtranscoder/MediaTranscoder$Listener;)Ljava/util/concurrent/Future;", this, __args);
                // The wrapper takes over the returned local reference; if Java returned null,
                // GetObject gives null.
                return global::Java.Lang.Object.GetObject<global::Java.Util.Concurrent.IFuture> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                JNIEnv.DeleteLocalRef (native_outPath);
            }
        }

        /// <summary>
        /// Same lazy delegate cache as for the four-argument overload, here for the signature that
        /// has no format strategy.
        /// </summary>
        static Delegate cb_transcodeVideo_Ljava_io_FileDescriptor_Ljava_lang_String_Lnet_selrovio_androidtranscoder_MediaTranscoder_Listener_;
#pragma warning disable 0169
        static Delegate GetTranscodeVideo_Ljava_io_FileDescriptor_Ljava_lang_String_Lnet_selrovio_androidtranscoder_MediaTranscoder_Listener_Handler ()
        {
            if (cb_transcodeVideo_Ljava_io_FileDescriptor_Ljava_lang_String_Lnet_selrovio_androidtranscoder_MediaTranscoder_Listener_ == null)
                cb_transcodeVideo_Ljava_io_FileDescriptor_Ljava_lang_String_Lnet_selrovio_androidtranscoder_MediaTranscoder_Listener_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_TranscodeVideo_Ljava_io_FileDescriptor_Ljava_lang_String_Lnet_selrovio_androidtranscoder_MediaTranscoder_Listener_);
            return cb_transcodeVideo_Ljava_io_FileDescriptor_Ljava_lang_String_Lnet_selrovio_androidtranscoder_MediaTranscoder_Listener_;
        }

        /// <summary>
        /// Same borrowing pattern as the other n_ method, with three managed arguments instead of
        /// four.
        /// </summary>
        static IntPtr n_TranscodeVideo_Ljava_io_FileDescriptor_Ljava_lang_String_Lnet_selrovio_androidtranscoder_MediaTranscoder_Listener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_inFileDescriptor, IntPtr native_outPath, IntPtr native_listener)
        {
            global::RalleRa.Transcoder.MediaTranscoder __this = global::Java.Lang.Object.GetObject<global::RalleRa.Transcoder.MediaTranscoder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Java.IO.FileDescriptor inFileDescriptor = global::Java.Lang.Object.GetObject<global::Java.IO.FileDescriptor> (native_inFileDescriptor, JniHandleOwnership.DoNotTransfer);
            string outPath = Android.Runtime.JNIEnv.GetString (native_outPath, JniHandleOwnership.DoNotTransfer);
            global::RalleRa.Transcoder.MediaTranscoder.IListener listener = global::Java.Lang.Object.GetObject<global::RalleRa.Transcoder.MediaTranscoder.IListener> (native_listener, JniHandleOwnership.DoNotTransfer);
            IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.TranscodeVideo (inFileDescriptor, outPath, listener));
            return __ret;
        }
#pragma warning restore 0169

        /// <summary>
        /// Differs from the four-argument FileDescriptor overload only by leaving out the format
        /// strategy; which strategy applies is then decided on the Java side.
        /// </summary>
        [Obsolete ("deprecated")]
        [Register ("transcodeVideo", "(Ljava/io/FileDescriptor;Ljava/lang/String;Lnet/selrovio/androidtranscoder/MediaTranscoder$Listener;)Ljava/util/concurrent/Future;", "GetTranscodeVideo_Ljava_io_FileDescriptor_Ljava_lang_String_Lnet_selrovio_androidtranscoder_MediaTranscoder_Listener_Handler")]
        public virtual unsafe global::Java.Util.Concurrent.IFuture TranscodeVideo (global::Java.IO.FileDescriptor inFileDescriptor, string outPath, global::RalleRa.Transcoder.MediaTranscoder.IListener listener)
        {
            IntPtr native_outPath = JNIEnv.NewString (outPath);
            try {
                // Three slots, one per Java parameter, with null handled as in the other
                // overloads.
                JniArgumentValue* __args = stackalloc JniArgumentValue [3];
                __args [0] = new JniArgumentValue ((inFileDescriptor == null) ? IntPtr.Zero : ((global::Java.Lang.Object) inFileDescriptor).Handle);
                __args [1] = new JniArgumentValue (native_outPath);
                __args [2] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("transcodeVideo.(Ljava/io/FileDescriptor;Ljava/lang/String;Lnet/selrovio/androidtranscoder/MediaTranscoder$Listener;)Ljava/util/concurrent/Future;", this, __args);
                return global::Java.Lang.Object.GetObject<global::Java.Util.Concurrent.IFuture> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                // Releases the output-path string even when the Java call throws.
                JNIEnv.DeleteLocalRef (native_outPath);
            }
        }

        /// <summary>
        /// Delegate cache for the overload that takes both input and output as paths.
        /// </summary>
        static Delegate cb_transcodeVideo_Ljava_lang_String_Ljava_lang_String_Lnet_selrovio_androidtranscoder_format_MediaFormatStrategy_Lnet_selrovio_androidtranscoder_MediaTranscoder_Listener_;
#pragma warning disable 0169
        static Delegate GetTranscodeVideo_Ljava_lang_String_Ljava_lang_String_Lnet_selrovio_androidtranscoder_format_MediaFormatStrategy_Lnet_selrovio_androidtranscoder_MediaTranscoder_Listener_Handler ()
        {
            if (cb_transcodeVideo_Ljava_lang_String_Ljava_lang_String_Lnet_selrovio_androidtranscoder_format_MediaFormatStrategy_Lnet_selrovio_androidtranscoder_MediaTranscoder_Listener_ == null)
                cb_transcodeVideo_Ljava_lang_String_Ljava_lang_String_Lnet_selrovio_androidtranscoder_format_MediaFormatStrategy_Lnet_selrovio_androidtranscoder_MediaTranscoder_Listener_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_TranscodeVideo_Ljava_lang_String_Ljava_lang_String_Lnet_selrovio_androidtranscoder_format_MediaFormatStrategy_Lnet_selrovio_androidtranscoder_MediaTranscoder_Listener_);
            return cb_transcodeVideo_Ljava_lang_String_Ljava_lang_String_Lnet_selrovio_androidtranscoder_format_MediaFormatStrategy_Lnet_selrovio_androidtranscoder_MediaTranscoder_Listener_;
        }

        /// <summary>
        /// Both paths arrive as borrowed Java strings and are copied into managed strings before
        /// the managed method runs.
        /// </summary>
        static IntPtr n_TranscodeVideo_Ljava_lang_String_Ljava_lang_String_Lnet_selrovio_androidtranscoder_format_MediaFormatStrategy_Lnet_selrovio_androidtranscoder_MediaTranscoder_Listener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_inPath, IntPtr native_outPath, IntPtr native_outFormatStrategy, IntPtr native_listener)
        {
            global::RalleRa.Transcoder.MediaTranscoder __this = global::Java.Lang.Object.GetObject<global::RalleRa.Transcoder.MediaTranscoder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            string inPath = Android.Runtime.JNIEnv.GetString (native_inPath, JniHandleOwnership.DoNotTransfer);
            string outPath = Android.Runtime.JNIEnv.GetString (native_outPath, JniHandleOwnership.DoNotTransfer);
            global::RalleRa.Transcoder.Format.IMediaFormatStrategy outFormatStrategy = global::Java.Lang.Object.GetObject<global::RalleRa.Transcoder.Format.IMediaFormatStrategy> (native_outFormatStrategy, JniHandleOwnership.DoNotTransfer);
            global::RalleRa.Transcoder.MediaTranscoder.IListener listener = global::Java.Lang.Object.GetObject<global::RalleRa.Transcoder.MediaTranscoder.IListener> (native_listener, JniHandleOwnership.DoNotTransfer);
            IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.TranscodeVideo (inPath, outPath, outFormatStrategy, listener));
            return __ret;
        }
#pragma warning restore 0169

        [Register ("transcodeVideo", "(Ljava/lang/String;Ljava/lang/String;Lnet/selrovio/androidtranscoder/format/MediaFormatStrategy;Lnet/selrovio/androidtranscoder/MediaTranscoder$Listener;)Ljava/util/concurrent/Future;", "GetTranscodeVideo_Ljava_lang_String_Ljava_lang_String_Lnet_selrovio_androidtranscoder_format_MediaFormatStrategy_Lnet_selrovio_androidtranscoder_MediaTranscoder_Listener_Handler")]
        public virtual unsafe global::Java.Util.Concurrent.IFuture TranscodeVideo (string inPath, string outPath, global::RalleRa.Transcoder.Format.IMediaFormatStrategy outFormatStrategy, global::RalleRa.Transcoder.MediaTranscoder.IListener listener)
        {
            // Both paths become Java local references owned here and are released together in the
            // finally block.
            IntPtr native_inPath = JNIEnv.NewString (inPath);
            IntPtr native_outPath = JNIEnv.NewString (outPath);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [4];
                __args [0] = new JniArgumentValue (native_inPath);
                __args [1] = new JniArgumentValue (native_outPath);
                __args [2] = new JniArgumentValue ((outFormatStrategy == null) ? IntPtr.Zero : ((global::Java.Lang.Object) outFormatStrategy).Handle);
                __args [3] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
                // The signature starts with two String parameters, which is what separates this
                // overload from the FileDescriptor one in the Java lookup.
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("transcodeVideo.(Ljava/lang/String;Ljava/lang/String;Lnet/selrovio/androidtranscoder/format/MediaFormatStrategy;Lnet/selrovio/androidtranscoder/MediaTranscoder$Listener;)Ljava/util/concurrent/Future;", this, __args);
                return global::Java.Lang.Object.GetObject<global::Java.Util.Concurrent.IFuture> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                JNIEnv.DeleteLocalRef (native_inPath);
                JNIEnv.DeleteLocalRef (native_outPath);
            }
        }

        /// <summary>
        /// Keyed by the Java class name. Every member string above is resolved through this table,
        /// and its IDs are cached there. As a static readonly field, it is set before it is first
        /// read.
        /// </summary>
        internal static readonly JniPeerMembers _members = new XAPeerMembers ("net/selrovio/androidtranscoder/MediaTranscoder", typeof (MediaTranscoder));

    /// <summary>
    /// Carries the Java exception from onTranscodeFailed as it is, so handlers can inspect the
    /// Java-side cause.
    /// </summary>
    public class TranscodeFailedEventArgs : EventArgs {

        private Java.Lang.Exception exception;

        public TranscodeFailedEventArgs (Java.Lang.Exception exception)
        {
            this.exception = exception;
        }

        public Java.Lang.Exception Exception {
            get { return exception; }
        }
    }

    /// <summary>
    /// Carries the raw double passed to onTranscodeProgress. No range is checked or enforced here.
    /// </summary>
    public class TranscodeProgressEventArgs : EventArgs {

        private double progress;

        public TranscodeProgressEventArgs (double progress)
        {
            this.progress = progress;
        }

        public double Progress {
            get { return progress; }
        }
    }

    /// <summary>
    /// The third Register argument names IListenerInvoker, which the runtime uses to wrap a Java
    /// listener that has no managed peer.
    /// </summary>
    [Register ("net/selrovio/androidtranscoder/MediaTranscoder$Listener", "", "RalleRa.Transcoder.MediaTranscoder/IListenerInvoker")]
        public interface IListener : IJavaObject, IDisposable
        {

            /// <summary>
            /// The part after the colon tells the runtime which type supplies the native callback
            /// when a managed class implements this interface.
            /// </summary>
            [Register ("onTranscodeCanceled", "()V", "GetOnTranscodeCanceledHandler:RalleRa.Transcoder.MediaTranscoder/IListenerInvoker, AndroidTranscoder")]
            void OnTranscodeCanceled ();

            [Register ("onTranscodeCompleted", "()V", "GetOnTranscodeCompletedHandler:RalleRa.Transcoder.MediaTranscoder/IListenerInvoker, AndroidTranscoder")]
            void OnTranscodeCompleted ();

            [Register ("onTranscodeFailed", "(Ljava/lang/Exception;)V", "GetOnTranscodeFailed_Ljava_lang_Exception_Handler:RalleRa.Transcoder.MediaTranscoder/IListenerInvoker, AndroidTranscoder")]
            void OnTranscodeFailed (Java.Lang.Exception exception);

            /// <summary>
            /// Progress arrives as a Java double (signature D) and is passed on without scaling.
            /// </summary>
            [Register ("onTranscodeProgress", "(D)V", "GetOnTranscodeProgress_DHandler:RalleRa.Transcoder.MediaTranscoder/IListenerInvoker, AndroidTranscoder")]
            void OnTranscodeProgress (double progress);

        }

        /// <summary>
        /// Wraps a Java object known only to implement Listener, so managed code can call its four
        /// methods through JNI.
        /// </summary>
        [global::Android.Runtime.Register ("net/selrovio/androidtranscoder/MediaTranscoder$Listener", DoNotGenerateAcw=true)]
        internal class IListenerInvoker : global::Java.Lang.Object, IListener {
            /// <summary>
            /// Global reference to the object's actual Java class, owned by this invoker and freed
            /// in Dispose. Method IDs are looked up against it, so an implementing class resolves
            /// to its own methods.
            /// </summary>
            IntPtr class_ref;

        /// <summary>
        /// The Listener interface class itself, used by Validate to check a handle before wrapping
        /// it.
        /// </summary>
        static IntPtr java_class_ref {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            get { return _members; }
        }

        /// <summary>
        /// Returns the concrete class in class_ref rather than the interface class.
        /// </summary>
        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }

        protected override global::System.Type ThresholdType {
            get { return _members.ManagedPeerType; }
        }

            public static IListener GetObject (IntPtr handle, JniHandleOwnership transfer)
            {
                return global::Java.Lang.Object.GetObject<IListener> (handle, transfer);
            }

            /// <summary>
            /// Runs before the base constructor receives the handle. A Java object that does not
            /// implement Listener is therefore rejected with InvalidCastException before any peer
            /// is created.
            /// </summary>
            static IntPtr Validate (IntPtr handle)
            {
                if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
                    throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
                                JNIEnv.GetClassNameFromInstance (handle), "net.selrovio.androidtranscoder.MediaTranscoder.Listener"));
                return handle;
            }

            /// <summary>
            /// class_ref is released and then zeroed before base disposal; the zero makes a second
            /// Dispose skip the delete.
            /// </summary>
            protected override void Dispose (bool disposing)
            {
                if (class_ref != IntPtr.Zero)
                    JNIEnv.DeleteGlobalRef (class_ref);
                class_ref = IntPtr.Zero;
                base.Dispose (disposing);
            }

            /// <summary>
            /// GetObjectClass returns a local reference, which is promoted to a global one and then
            /// deleted. Local references end when the current JNI frame returns, but class_ref has
            /// to outlive it.
            /// </summary>
            public IListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
            {
                IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
                class_ref = JNIEnv.NewGlobalRef (local_ref);
                JNIEnv.DeleteLocalRef (local_ref);
        }

        /// <summary>
        /// Same lazy delegate cache as in MediaTranscoder. These handlers let Java call into a
        /// managed class that implements IListener.
        /// </summary>
        static Delegate cb_onTranscodeCanceled;
#pragma warning disable 0169
        static Delegate GetOnTranscodeCanceledHandler ()
        {
            if (cb_onTranscodeCanceled == null)
                cb_onTranscodeCanceled = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnTranscodeCanceled);
            return cb_onTranscodeCanceled;
        }

        /// <summary>
        /// Finds the managed peer for the Java this without taking ownership of the reference and
        /// forwards the call to it.
        /// </summary>
        static void n_OnTranscodeCanceled (IntPtr jnienv, IntPtr native__this)
        {
            global::Java.Lang.Object.GetObject<global::RalleRa.Transcoder.MediaTranscoder.IListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).OnTranscodeCanceled ();
        }
#pragma warning restore 0169

            /// <summary>
            /// Method ID cached per invoker on first call; zero means it has not been looked up
            /// yet.
            /// </summary>
            IntPtr id_onTranscodeCanceled;
            public unsafe void OnTranscodeCanceled ()
            {
                // The lookup uses class_ref, so it relies on the invoker not having been disposed.
                if (id_onTranscodeCanceled == IntPtr.Zero)
                    id_onTranscodeCanceled = JNIEnv.GetMethodID (class_ref, "onTranscodeCanceled", "()V");
                JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_onTranscodeCanceled);
            }

        static Delegate cb_onTranscodeCompleted;
#pragma warning disable 0169
        static Delegate GetOnTranscodeCompletedHandler ()
        {
            if (cb_onTranscodeCompleted == null)
                cb_onTranscodeCompleted = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnTranscodeCompleted);
            return cb_onTranscodeCompleted;
        }

        static void n_OnTranscodeCompleted (IntPtr jnienv, IntPtr native__this)
        {
            global::Java.Lang.Object.GetObject<global::RalleRa.Transcoder.MediaTranscoder.IListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).OnTranscodeCompleted ();
        }
#pragma warning restore 0169

            IntPtr id_onTranscodeCompleted;
            public unsafe void OnTranscodeCompleted ()
            {
                if (id_onTranscodeCompleted == IntPtr.Zero)
                    id_onTranscodeCompleted = JNIEnv.GetMethodID (class_ref, "onTranscodeCompleted", "()V");
                JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_onTranscodeCompleted);
            }

        static Delegate cb_onTranscodeFailed_Ljava_lang_Exception_;
#pragma warning disable 0169
        static Delegate GetOnTranscodeFailed_Ljava_lang_Exception_Handler ()
        {
            if (cb_onTranscodeFailed_Ljava_lang_Exception_ == null)
                cb_onTranscodeFailed_Ljava_lang_Exception_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnTranscodeFailed_Ljava_lang_Exception_);
            return cb_onTranscodeFailed_Ljava_lang_Exception_;
        }

        /// <summary>
        /// The exception handle is borrowed; a null Java exception arrives as a null managed one.
        /// </summary>
        static void n_OnTranscodeFailed_Ljava_lang_Exception_ (IntPtr jnienv, IntPtr native__this, IntPtr native_exception)
        {
            global::RalleRa.Transcoder.MediaTranscoder.IListener __this = global::Java.Lang.Object.GetObject<global::RalleRa.Transcoder.MediaTranscoder.IListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Java.Lang.Exception exception = global::Java.Lang.Object.GetObject<global::Java.Lang.Exception> (native_exception, JniHandleOwnership.DoNotTransfer);
            __this.OnTranscodeFailed (exception);
        }
#pragma warning restore 0169

            IntPtr id_onTranscodeFailed_Ljava_lang_Exception_;
            public unsafe void OnTranscodeFailed (global::Java.Lang.Exception exception)
            {
                if (id_onTranscodeFailed_Ljava_lang_Exception_ == IntPtr.Zero)
                    id_onTranscodeFailed_Ljava_lang_Exception_ = JNIEnv.GetMethodID (class_ref, "onTranscodeFailed", "(Ljava/lang/Exception;)V");
                // One JValue slot. A null exception is sent as a zero handle, that is Java null.
                JValue* __args = stackalloc JValue [1];
                __args [0] = new JValue (exception == null ? IntPtr.Zero : ((global::Java.Lang.Throwable) exception).Handle);
                JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onTranscodeFailed_Ljava_lang_Exception_, __args);
            }

        static Delegate cb_onTranscodeProgress_D;
#pragma warning disable 0169
        static Delegate GetOnTranscodeProgress_DHandler ()
        {
            if (cb_onTranscodeProgress_D == null)
                cb_onTranscodeProgress_D = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, double>) n_OnTranscodeProgress_D);
            return cb_onTranscodeProgress_D;
        }

        /// <summary>
        /// The double arrives by value, so there is no reference to convert or release.
        /// </summary>
        static void n_OnTranscodeProgress_D (IntPtr jnienv, IntPtr native__this, double progress)
        {
            global::Java.Lang.Object.GetObject<global::RalleRa.Transcoder.MediaTranscoder.IListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).OnTranscodeProgress (progress);
        }
#pragma warning restore 0169

            IntPtr id_onTranscodeProgress_D;
            public unsafe void OnTranscodeProgress (double progress)
            {
                if (id_onTranscodeProgress_D == IntPtr.Zero)
                    id_onTranscodeProgress_D = JNIEnv.GetMethodID (class_ref, "onTranscodeProgress", "(D)V");
                JValue* __args = stackalloc JValue [1];
                // Passed by value, so nothing needs releasing after the call.
                __args [0] = new JValue (progress);
                JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onTranscodeProgress_D, __args);
            }

            /// <summary>
            /// Keyed by the Listener interface name; java_class_ref and ThresholdType both read
            /// from it.
            /// </summary>
            internal static readonly JniPeerMembers _members = new JniPeerMembers ("net/selrovio/androidtranscoder/MediaTranscoder$Listener", typeof (IListenerInvoker));

        }

    /// <summary>
    /// Registered as its own Java class, so Java receives a real Listener object. Its callbacks
    /// land in the methods below and are re-raised as .NET events.
    /// </summary>
    [global::Android.Runtime.Register ("mono/net/selrovio/androidtranscoder/MediaTranscoder_ListenerImplementor")]
    internal sealed class IListenerImplementor : global::Java.Lang.Object, IListener {
        /// <summary>
        /// The object given at construction, passed as sender to every handler instead of this
        /// implementor.
        /// </summary>
        object sender;
        /// <summary>
        /// Public fields that may each be null; a callback whose handler is null is dropped
        /// silently.
        /// </summary>
        public System.EventHandler OnTranscodeCanceledHandler;
        public System.EventHandler OnTranscodeCompletedHandler;
        public System.EventHandler<TranscodeFailedEventArgs> OnTranscodeFailedHandler;
        public System.EventHandler<TranscodeProgressEventArgs> OnTranscodeProgressHandler;

        /// <summary>
        /// The Java object is started before the base constructor runs and finished afterwards,
        /// with the base taking over its local reference. Only then is sender stored.
        /// </summary>
        public IListenerImplementor (object sender)
            : base (
                global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/net/selrovio/androidtranscoder/MediaTranscoder_ListenerImplementor", "()V"),
                JniHandleOwnership.TransferLocalRef)
        {
            global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
            this.sender = sender;
        }


        public void OnTranscodeCanceled ()
        {
            // The handler is copied to a local first, so a handler removed between the null check
            // and the call cannot cause a NullReferenceException.
            var evt = OnTranscodeCanceledHandler;
            if (evt != null)
                evt (this.sender, new System.EventArgs ());
        }

        public void OnTranscodeCompleted ()
        {
            var evt = OnTranscodeCompletedHandler;
            if (evt != null)
                evt (this.sender, new System.EventArgs ());
        }

        public void OnTranscodeFailed (global::Java.Lang.Exception exception)
        {
            var evt = OnTranscodeFailedHandler;
            if (evt != null)
                evt (this.sender, new TranscodeFailedEventArgs (exception));
        }

        public void OnTranscodeProgress (double progress)
        {
            var evt = OnTranscodeProgressHandler;
            if (evt != null)
                evt (this.sender, new TranscodeProgressEventArgs (progress));
        }

        /// <summary>
        /// True only when all four handlers are null, which means every callback would be dropped.
        /// Passing a null value throws NullReferenceException.
        /// </summary>
        internal static bool __IsEmpty (IListenerImplementor value)
        {
            return value.OnTranscodeCanceledHandler == null && value.OnTranscodeCompletedHandler == null && value.OnTranscodeFailedHandler == null && value.OnTranscodeProgressHandler == null;
        }
    }

    }
}
