/*
 * Managed wrapper for the Java MediaTranscoderEngine class. Each C# member forwards to the Java
 * method of the same name through JniPeerMembers, found by a "name.signature" string. Because the
 * members are virtual, a managed subclass can override them; the handler method named in each
 * Register attribute supplies a cached delegate through which Java calls reach the n_ methods.
 * Those methods rebuild managed objects from raw handles and call the managed member. Progress can
 * be read through Progress or delivered through an IProgressCallback set on ProgressCallback. A
 * plain Java callback object is wrapped by IProgressCallbackInvoker, which the interface's
 * Register attribute names.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Java.IO;
using RalleRa.Transcoder.Format;

namespace RalleRa.Transcoder.Engine
{
    [global::Android.Runtime.Register("net/selrovio/androidtranscoder/engine/MediaTranscoderEngine", DoNotGenerateAcw = true)]
    public partial class MediaTranscoderEngine : global::Java.Lang.Object
    {
        /// <summary>
        /// Holds the Java class name and managed type. Every call below resolves its Java method
        /// through these members.
        /// </summary>
        internal static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers("net/selrovio/androidtranscoder/engine/MediaTranscoderEngine", typeof(MediaTranscoderEngine));

        /// <summary>
        /// Hides the inherited class_ref and returns this class's Java class handle.
        /// </summary>
        internal static new IntPtr class_ref
        {
            get
            {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        public override global::Java.Interop.JniPeerMembers JniPeerMembers
        {
            get { return _members; }
        }

        /// <summary>
        /// Uses the declared Java class, whereas the invoker types use the runtime class of each
        /// object.
        /// </summary>
        protected override IntPtr ThresholdClass
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        protected override global::System.Type ThresholdType
        {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Wraps an existing Java instance; the transfer value decides whether this wrapper takes
        /// ownership of the handle.
        /// </summary>
        protected MediaTranscoderEngine(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        [global::Android.Runtime.Register(".ctor", "()V", "")]
        public unsafe MediaTranscoderEngine() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A handle that is already set means the Java object exists, so no second Java
            // instance is created.
            if (Handle != IntPtr.Zero)
                return;

            // GetType() is passed so that a subclass's own Java peer class is used. The handle is
            // bound to this object before FinishCreateInstance runs the no-argument Java
            // constructor.
            var __r = _members.InstanceMethods.StartCreateInstance("()V", GetType(), null);
            SetHandle(__r.Handle, JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance("()V", this, null);
        }

        static Delegate cb_getProgress;
        static Delegate GetGetProgressHandler()
        {
            // Created on the first request and cached for all later Java calls to getProgress.
            if (cb_getProgress == null)
                cb_getProgress = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, double>)n_GetProgress);
            return cb_getProgress;
        }

        static double n_GetProgress(IntPtr jnienv, IntPtr native__this)
        {
            // DoNotTransfer leaves the reference with the Java caller. The ! operator asserts that
            // the wrapper lookup found an object.
            global::RalleRa.Transcoder.Engine.MediaTranscoderEngine __this = global::Java.Lang.Object.GetObject<global::RalleRa.Transcoder.Engine.MediaTranscoderEngine>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return __this.Progress;
        }

        static Delegate cb_getProgressCallback;
        static Delegate GetGetProgressCallbackHandler()
        {
            if (cb_getProgressCallback == null)
                cb_getProgressCallback = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_GetProgressCallback);
            return cb_getProgressCallback;
        }

        static IntPtr n_GetProgressCallback(IntPtr jnienv, IntPtr native__this)
        {
            global::RalleRa.Transcoder.Engine.MediaTranscoderEngine __this = global::Java.Lang.Object.GetObject<global::RalleRa.Transcoder.Engine.MediaTranscoderEngine>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // A JNI object return needs a fresh local reference, so the managed callback is
            // converted into one for Java.
            return JNIEnv.ToLocalJniHandle(__this.ProgressCallback);
        }

        static Delegate cb_setProgressCallback_Lnet_selrovio_androidtranscoder_engine_MediaTranscoderEngine_ProgressCallback_;
        static Delegate GetSetProgressCallback_Lnet_selrovio_androidtranscoder_engine_MediaTranscoderEngine_ProgressCallback_Handler()
        {
            if (cb_setProgressCallback_Lnet_selrovio_androidtranscoder_engine_MediaTranscoderEngine_ProgressCallback_ == null)
                cb_setProgressCallback_Lnet_selrovio_androidtranscoder_engine_MediaTranscoderEngine_ProgressCallback_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>)n_SetProgressCallback_Lnet_selrovio_androidtranscoder_engine_MediaTranscoderEngine_ProgressCallback_);
            return cb_setProgressCallback_Lnet_selrovio_androidtranscoder_engine_MediaTranscoderEngine_ProgressCallback_;
        }

        static void n_SetProgressCallback_Lnet_selrovio_androidtranscoder_engine_MediaTranscoderEngine_ProgressCallback_(IntPtr jnienv, IntPtr native__this, IntPtr native_progressCallback)
        {
            global::RalleRa.Transcoder.Engine.MediaTranscoderEngine __this = global::Java.Lang.Object.GetObject<global::RalleRa.Transcoder.Engine.MediaTranscoderEngine>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // The incoming callback may be any Java implementation. It is wrapped without taking
            // ownership of the caller's reference.
            global::RalleRa.Transcoder.Engine.MediaTranscoderEngine.IProgressCallback? progressCallback = global::Java.Lang.Object.GetObject<global::RalleRa.Transcoder.Engine.MediaTranscoderEngine.IProgressCallback>(native_progressCallback, JniHandleOwnership.DoNotTransfer)!;
            __this.ProgressCallback = progressCallback;
        }

#pragma warning disable 0169

        static Delegate cb_setDataSource_Ljava_io_FileDescriptor_;
        static Delegate GetSetDataSource_Ljava_io_FileDescriptor_Handler()
        {
            // Built once, so every Java setDataSource call that reaches a managed override uses
            // the same delegate.
            if (cb_setDataSource_Ljava_io_FileDescriptor_ == null)
                cb_setDataSource_Ljava_io_FileDescriptor_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>)n_SetDataSource_Ljava_io_FileDescriptor_);
            return cb_setDataSource_Ljava_io_FileDescriptor_;
        }

        static void n_SetDataSource_Ljava_io_FileDescriptor_(IntPtr jnienv, IntPtr native__this, IntPtr native_fileDescriptor)
        {
            global::RalleRa.Transcoder.Engine.MediaTranscoderEngine __this = global::Java.Lang.Object.GetObject<global::RalleRa.Transcoder.Engine.MediaTranscoderEngine>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // Wraps the Java FileDescriptor without taking over the caller's reference.
            global::Java.IO.FileDescriptor? fileDescriptor = global::Java.Lang.Object.GetObject<global::Java.IO.FileDescriptor>(native_fileDescriptor, JniHandleOwnership.DoNotTransfer)!;
            __this.SetDataSource(fileDescriptor);
        }


        // Metadata.xml XPath method reference: path="/api/package[@name='net.selrovio.androidtranscoder.engine']/class[@name='MediaTranscoderEngine']/method[@name='setDataSource' and count(parameter)=1 and parameter[1][@type='java.io.FileDescriptor']]"
        [global::Android.Runtime.Register("setDataSource", "(Ljava/io/FileDescriptor;)V", "GetSetDataSource_Ljava_io_FileDescriptor_Handler")]
        public virtual unsafe void SetDataSource(global::Java.IO.FileDescriptor? fileDescriptor)
        {
            // Combines the Java method name with its JNI signature; JniPeerMembers uses the pair
            // to resolve the method to call.
            const string __id = "setDataSource.(Ljava/io/FileDescriptor;)V";
            JniArgumentValue* __args = stackalloc JniArgumentValue[1];
            // A null descriptor is passed to Java as a null reference.
            __args[0] = new JniArgumentValue((
                fileDescriptor == null) ? IntPtr.Zero : ((global::Java.Lang.Object)fileDescriptor).Handle);
            try
            {
                // A Java exception thrown by the call reaches the caller as a managed exception.
                // The empty finally block has nothing to free here.
                _members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, __args);
            }
            finally
            {
            }
        }

        static Delegate cb_transcodeVideo_Ljava_lang_String_Lnet_selrovio_androidtranscoder_format_MediaFormatStrategy_;
        static Delegate GetTranscodeVideo_Ljava_lang_String_Lnet_selrovio_androidtranscoder_format_MediaFormatStrategy_Handler()
        {
            if (cb_transcodeVideo_Ljava_lang_String_Lnet_selrovio_androidtranscoder_format_MediaFormatStrategy_ == null)
                cb_transcodeVideo_Ljava_lang_String_Lnet_selrovio_androidtranscoder_format_MediaFormatStrategy_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr, IntPtr>)n_TranscodeVideo_Ljava_lang_String_Lnet_selrovio_androidtranscoder_format_MediaFormatStrategy_);
            return cb_transcodeVideo_Ljava_lang_String_Lnet_selrovio_androidtranscoder_format_MediaFormatStrategy_;
        }

        static void n_TranscodeVideo_Ljava_lang_String_Lnet_selrovio_androidtranscoder_format_MediaFormatStrategy_(IntPtr jnienv, IntPtr native__this, IntPtr native_outputPath, IntPtr native_formatStrategy)
        {
            global::RalleRa.Transcoder.Engine.MediaTranscoderEngine __this = global::Java.Lang.Object.GetObject<global::RalleRa.Transcoder.Engine.MediaTranscoderEngine>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // Copies the Java string into a managed string. The reference stays with the caller.
            string? outputPath = global::Android.Runtime.JNIEnv.GetString(native_outputPath, JniHandleOwnership.DoNotTransfer);
            global::RalleRa.Transcoder.Format.IMediaFormatStrategy? formatStrategy = global::Java.Lang.Object.GetObject<global::RalleRa.Transcoder.Format.IMediaFormatStrategy>(native_formatStrategy, JniHandleOwnership.DoNotTransfer)!;
            // The null-forgiving operators only silence nullability warnings, so a Java null still
            // reaches the override as null.
            __this.TranscodeVideo(outputPath!, formatStrategy!);
        }


        // Metadata.xml XPath method reference: path="/api/package[@name='net.selrovio.androidtranscoder.engine']/class[@name='MediaTranscoderEngine']/method[@name='transcodeVideo' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='net.selrovio.androidtranscoder.format.MediaFormatStrategy']]"
        [global::Android.Runtime.Register("transcodeVideo", "(Ljava/lang/String;Lnet/selrovio/androidtranscoder/format/MediaFormatStrategy;)V", "GetTranscodeVideo_Ljava_lang_String_Lnet_selrovio_androidtranscoder_format_MediaFormatStrategy_Handler")]
        public virtual unsafe void TranscodeVideo(string outputPath, global::RalleRa.Transcoder.Format.IMediaFormatStrategy formatStrategy)
        {
            const string __id = "transcodeVideo.(Ljava/lang/String;Lnet/selrovio/androidtranscoder/format/MediaFormatStrategy;)V";
            // NewString creates a local reference to a Java string. It must be deleted after the
            // call, which the finally block does.
            IntPtr native_outputPath = JNIEnv.NewString(outputPath);
            JniArgumentValue* __args = stackalloc JniArgumentValue[2];
            __args[0] = new JniArgumentValue(native_outputPath);
            // A null strategy is passed to Java as a null reference.
            __args[1] = new JniArgumentValue((
                formatStrategy == null) ? IntPtr.Zero : ((global::Java.Lang.Object)formatStrategy).Handle);
            try
            {
                _members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, __args);
            }
            finally
            {
                // Runs even if the Java call throws, so the string reference is always freed.
                JNIEnv.DeleteLocalRef(native_outputPath);
            }
        }

#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='net.selrovio.androidtranscoder.engine']/class[@name='MediaTranscoderEngine']/method[@name='getProgress' and count(parameter)=0]"
        public virtual unsafe double Progress
        {
            // Metadata.xml XPath method reference: path="/api/package[@name='net.selrovio.androidtranscoder.engine']/class[@name='MediaTranscoderEngine']/method[@name='getProgress' and count(parameter)=0]"
            [global::Android.Runtime.Register("getProgress", "()D", "GetGetProgressHandler")]
            get
            {
                // "()D": no arguments, returning a Java double, which is returned to the caller
                // unchanged.
                const string __id = "getProgress.()D";

                try
                {
                    var __rm = _members.InstanceMethods.InvokeVirtualDoubleMethod(__id, this, null);
                    return __rm;
                }
                finally
                {
                }
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='net.selrovio.androidtranscoder.engine']/class[@name='MediaTranscoderEngine']/method[@name='getProgressCallback' and count(parameter)=0]"
        public virtual unsafe global::RalleRa.Transcoder.Engine.MediaTranscoderEngine.IProgressCallback? ProgressCallback
        {
            // Metadata.xml XPath method reference: path="/api/package[@name='net.selrovio.androidtranscoder.engine']/class[@name='MediaTranscoderEngine']/method[@name='getProgressCallback' and count(parameter)=0]"
            [global::Android.Runtime.Register("getProgressCallback", "()Lnet/selrovio/androidtranscoder/engine/MediaTranscoderEngine$ProgressCallback;", "GetGetProgressCallbackHandler")]
            get
            {
                // The signature names the nested ProgressCallback type, written with '$' in the
                // JNI form.
                const string __id = "getProgressCallback.()Lnet/selrovio/androidtranscoder/engine/MediaTranscoderEngine$ProgressCallback;";

                try
                {
                    var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, null);
                    // TransferLocalRef gives the returned local reference to the wrapper.
                    // GetObject returns the existing managed object if there is one, or otherwise
                    // wraps the Java object.
                    return global::Java.Lang.Object.GetObject<global::RalleRa.Transcoder.Engine.MediaTranscoderEngine.IProgressCallback>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                }
            }

            // Metadata.xml XPath method reference: path="/api/package[@name='net.selrovio.androidtranscoder.engine']/class[@name='MediaTranscoderEngine']/method[@name='setProgressCallback' and count(parameter)=1 and parameter[1][@type='net.selrovio.androidtranscoder.engine.MediaTranscoderEngine.ProgressCallback']]"
            [global::Android.Runtime.Register("setProgressCallback", "(Lnet/selrovio/androidtranscoder/engine/MediaTranscoderEngine$ProgressCallback;)V", "GetSetProgressCallback_Lnet_selrovio_androidtranscoder_engine_MediaTranscoderEngine_ProgressCallback_Handler")]
            set
            {
                // A single callback argument; its handle is read at call time.
                const string __id = "setProgressCallback.(Lnet/selrovio/androidtranscoder/engine/MediaTranscoderEngine$ProgressCallback;)V";

                var __args = stackalloc JniArgumentValue[1];
                // A null value is sent to Java as a null reference.
                __args[0] = new JniArgumentValue((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object)value).Handle);
                try
                {
                    _members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, __args);
                }
                finally
                {
                }
            }
        }

        // Metadata.xml XPath interface reference: path="/api/package[@name='net.selrovio.androidtranscoder.engine']/class[@name='MediaTranscoderEngine']/interface[@name='MediaTranscoderEngine.ProgressCallback']"
        [Register("net/selrovio/androidtranscoder/engine/MediaTranscoderEngine$ProgressCallback", "", "RalleRa.Transcoder.Engine.MediaTranscoderEngine/IProgressCallbackInvoker")]
        public interface IProgressCallback : IJavaObject, IDisposable
        {
        /// <summary>
        /// The connector names GetOnProgress_DHandler and the type and assembly that hold it, which
        /// is how a Java onProgress call finds the invoker's delegate.
        /// </summary>
        [global::Android.Runtime.Register("onProgress", "(D)V", "GetOnProgress_DHandler:RalleRa.Transcoder.Engine.MediaTranscoderEngine/IProgressCallbackInvoker, AndroidTranscoder")] 
            void OnProgress(double progress);

        }
    }

}
