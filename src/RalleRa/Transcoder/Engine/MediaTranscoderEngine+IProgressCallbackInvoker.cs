/*
 * Lets managed code call a Java ProgressCallback object, and lets Java deliver onProgress to a
 * managed implementation. The invoker checks the handle's type before construction, keeps the
 * object's runtime class as a global reference for method lookups, and frees that reference in
 * Dispose. OnProgress finds and caches the Java method ID on first use and passes the double by
 * value. The static handler caches the delegate that sends Java onProgress calls to
 * n_OnProgress_D, which forwards them to the managed implementation.
 */
using Android.Runtime;
using Java.Interop;
using System;

namespace RalleRa.Transcoder.Engine
{
    public partial class MediaTranscoderEngine
    {
        [global::Android.Runtime.Register("net/selrovio/androidtranscoder/engine/MediaTranscoderEngine$ProgressCallback", DoNotGenerateAcw = true)]
        internal class IProgressCallbackInvoker : global::Java.Lang.Object, IProgressCallback
        {
            /// <summary>
            /// Describes the nested Java interface; the '$' in the JNI name separates the nested
            /// type from MediaTranscoderEngine.
            /// </summary>
            internal static readonly new global::Java.Interop.JniPeerMembers _members = new global::Java.Interop.JniPeerMembers("net/selrovio/androidtranscoder/engine/MediaTranscoderEngine$ProgressCallback", typeof(MediaTranscoderEngine.IProgressCallbackInvoker));

            static IntPtr java_class_ref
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

            protected override IntPtr ThresholdClass
            {
                get { return class_ref; }
            }

            protected override global::System.Type ThresholdType
            {
                get { return _members.ManagedPeerType; }
            }

            IntPtr class_ref;
            public static IProgressCallback? GetObject(IntPtr handle, JniHandleOwnership transfer)
            {
                return global::Java.Lang.Object.GetObject<IProgressCallback>(handle, transfer);
            }

            static IntPtr Validate(IntPtr handle)
            {
                // Runs before the base constructor, so a handle that does not implement
                // ProgressCallback throws InvalidCastException and no wrapper is created.
                if (!JNIEnv.IsInstanceOf(handle, java_class_ref))
                    throw new InvalidCastException(string.Format("Unable to convert instance of type '{0}' to type '{1}'.",
                            JNIEnv.GetClassNameFromInstance(handle), "net.selrovio.androidtranscoder.engine.MediaTranscoderEngine.ProgressCallback"));
                return handle;
            }

            protected override void Dispose(bool disposing)
            {
                // The field is cleared after deletion so a second Dispose does not free the global
                // reference again.
                if (class_ref != IntPtr.Zero)
                    JNIEnv.DeleteGlobalRef(class_ref);
                class_ref = IntPtr.Zero;
                base.Dispose(disposing);
            }

            public IProgressCallbackInvoker(IntPtr handle, JniHandleOwnership transfer) : base(Validate(handle), transfer)
            {
                // The object's runtime class is promoted from a local to a global reference so
                // OnProgress can look up methods on it after this JNI frame ends.
                IntPtr local_ref = JNIEnv.GetObjectClass(Handle);
                class_ref = JNIEnv.NewGlobalRef(local_ref);
                JNIEnv.DeleteLocalRef(local_ref);
            }

            static Delegate? cb_onProgress_D;
            static Delegate GetOnProgress_DHandler()
            {
                // Created once and reused for every Java onProgress call that reaches a managed
                // implementation.
                if (cb_onProgress_D == null)
                    cb_onProgress_D = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, double>)n_OnProgress_D);
                return cb_onProgress_D!;
            }

            static void n_OnProgress_D(IntPtr jnienv, IntPtr native__this, double progress)
            {
                // DoNotTransfer leaves the reference owned by the Java caller. The progress value
                // arrives as a plain double and needs no conversion.
                IProgressCallback? __this = global::Java.Lang.Object.GetObject<IProgressCallback>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                __this!.OnProgress(progress);
            }

            IntPtr id_onProgress_D;
            public unsafe void OnProgress(double progress)
            {
                if (id_onProgress_D == IntPtr.Zero)
                    id_onProgress_D = JNIEnv.GetMethodID(class_ref, "onProgress", "(D)V");
                JValue* __args = stackalloc JValue[1];
                __args[0] = new JValue(progress);
                JNIEnv.CallVoidMethod(Handle, id_onProgress_D, __args);
            }
        }
    }
}
