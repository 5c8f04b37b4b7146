/*
 * Binds a Java helper class whose static method takes an Android MediaExtractor and returns a
 * result object. That object holds a format, a track index and a MIME string for both an audio and
 * a video track. GetFirstVideoAndAudioTrack passes the extractor's JNI handle to the Java method
 * through _members and wraps the returned reference as a TrackResult. TrackResult mirrors the six
 * public Java fields through properties. Each property looks up a JNI field ID on first use,
 * caches it in a static, then reads or writes the field on the instance's Handle.
 */
using System;
using System.Text;

using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;
using Java.Interop;
using Java.Nio;
using Java.Util;
using Android.Util;
using Android.Media;
using Android.Net;

namespace Net.Selrovio.Androidtranscoder.Utils {
	/// <summary>
	/// DoNotGenerateAcw=true tells the build not to emit a Java wrapper class, since this type only
	/// binds to the named Java class.
	/// </summary>
	[global::Android.Runtime.Register ("net/selrovio/androidtranscoder/utils/MediaExtractorUtils", DoNotGenerateAcw=true)]
	public class MediaExtractorUtils : global::Java.Lang.Object {

		/// <summary>
		/// Starts as IntPtr.Zero. FindClass fills it through the ref parameter on first use and
		/// returns the stored reference on later calls.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("net/selrovio/androidtranscoder/utils/MediaExtractorUtils", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType tell the Java.Lang.Object base which Java class and
		/// managed type this binding stands for. This lets the base tell an instance of this exact
		/// binding from a managed subclass.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (MediaExtractorUtils); }
		}

		/**
 * Do not use this constructor. Exists for internal use.
 */
		protected MediaExtractorUtils (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}



		/// <summary>
		/// The second argument is the JNI signature: one android.media.MediaExtractor parameter and
		/// a MediaExtractorUtils$TrackResult return value.
		/// </summary>
		[Register ("getFirstVideoAndAudioTrack", "(Landroid/media/MediaExtractor;)Lnet/selrovio/androidtranscoder/utils/MediaExtractorUtils$TrackResult;", "")]
		public unsafe static global::Net.Selrovio.Androidtranscoder.Utils.MediaExtractorUtils.TrackResult GetFirstVideoAndAudioTrack (global::Android.Media.MediaExtractor extractor)
		{
			// The id joins the Java method name and its signature with a dot. StaticMethods uses
			// it as the key to find and cache the method ID.
			const string __id = "getFirstVideoAndAudioTrack.(Landroid/media/MediaExtractor;)Lnet/selrovio/androidtranscoder/utils/MediaExtractorUtils$TrackResult;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null extractor is passed as a null Java reference instead of throwing here, so
				// any handling of null happens on the Java side.
				__args [0] = new JniArgumentValue ((extractor == null) ? IntPtr.Zero : ((global::Java.Lang.Object) extractor).Handle);
				// The call returns a JNI local reference to the Java result object.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// TransferLocalRef gives the wrapper ownership of that local reference. A null
				// Java result comes back as a null TrackResult.
				return global::Java.Lang.Object.GetObject<global::Net.Selrovio.Androidtranscoder.Utils.MediaExtractorUtils.TrackResult> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}
		/// <summary>
		/// Static initialisation sets _members before GetFirstVideoAndAudioTrack can run, even
		/// though the field is declared after that method.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("net/selrovio/androidtranscoder/utils/MediaExtractorUtils", typeof (MediaExtractorUtils));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}


		/// <summary>
		/// "$TrackResult" is the JNI form of a class nested in MediaExtractorUtils, and the managed
		/// nesting mirrors it.
		/// </summary>
		[global::Android.Runtime.Register ("net/selrovio/androidtranscoder/utils/MediaExtractorUtils$TrackResult", DoNotGenerateAcw=true)]
		public class TrackResult : global::Java.Lang.Object {

			/// <summary>
			/// A field ID belongs to the class, not to an instance, so one static cache serves
			/// every TrackResult. Zero means not yet resolved; the first getter or setter call
			/// fills it.
			/// </summary>
			static IntPtr mAudioTrackFormat_jfieldId;

			[global::Android.Runtime.Register ("mAudioTrackFormat")]
			public global::Android.Media.MediaFormat MAudioTrackFormat {
				get {
					// class_ref here is TrackResult's own, which hides the outer class's one. The
					// field is therefore looked up in the nested Java class that declares it.
					if (mAudioTrackFormat_jfieldId == IntPtr.Zero)
						mAudioTrackFormat_jfieldId = JNIEnv.GetFieldID (class_ref, "mAudioTrackFormat", "Landroid/media/MediaFormat;");
					// GetObjectField returns a local reference, which GetObject takes over; a null
					// field comes back as null.
					IntPtr __ret = JNIEnv.GetObjectField (Handle, mAudioTrackFormat_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Android.Media.MediaFormat> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (mAudioTrackFormat_jfieldId == IntPtr.Zero)
						mAudioTrackFormat_jfieldId = JNIEnv.GetFieldID (class_ref, "mAudioTrackFormat", "Landroid/media/MediaFormat;");
					// ToLocalJniHandle makes a new local reference to value. The finally frees it
					// once SetField has stored it, so repeated sets do not fill the JNI local
					// reference table.
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, mAudioTrackFormat_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			static IntPtr mAudioTrackIndex_jfieldId;

			[global::Android.Runtime.Register ("mAudioTrackIndex")]
			public int MAudioTrackIndex {
				get {
					if (mAudioTrackIndex_jfieldId == IntPtr.Zero)
						mAudioTrackIndex_jfieldId = JNIEnv.GetFieldID (class_ref, "mAudioTrackIndex", "I");
					// An int field is copied by value, so no reference has to be created or freed.
					return JNIEnv.GetIntField (Handle, mAudioTrackIndex_jfieldId);
				}
				set {
					if (mAudioTrackIndex_jfieldId == IntPtr.Zero)
						mAudioTrackIndex_jfieldId = JNIEnv.GetFieldID (class_ref, "mAudioTrackIndex", "I");
					JNIEnv.SetField (Handle, mAudioTrackIndex_jfieldId, value);
				}
			}

			static IntPtr mAudioTrackMime_jfieldId;

			[global::Android.Runtime.Register ("mAudioTrackMime")]
			public string MAudioTrackMime {
				get {
					if (mAudioTrackMime_jfieldId == IntPtr.Zero)
						mAudioTrackMime_jfieldId = JNIEnv.GetFieldID (class_ref, "mAudioTrackMime", "Ljava/lang/String;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, mAudioTrackMime_jfieldId);
					// GetString copies the Java string into a managed string and, because of
					// TransferLocalRef, frees the local reference.
					return JNIEnv.GetString (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (mAudioTrackMime_jfieldId == IntPtr.Zero)
						mAudioTrackMime_jfieldId = JNIEnv.GetFieldID (class_ref, "mAudioTrackMime", "Ljava/lang/String;");
					// NewString creates a local reference to a new Java string, which the finally
					// frees after the field holds the string.
					IntPtr native_value = JNIEnv.NewString (value);
					try {
						JNIEnv.SetField (Handle, mAudioTrackMime_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			static IntPtr mVideoTrackFormat_jfieldId;

			[global::Android.Runtime.Register ("mVideoTrackFormat")]
			public global::Android.Media.MediaFormat MVideoTrackFormat {
				get {
					if (mVideoTrackFormat_jfieldId == IntPtr.Zero)
						mVideoTrackFormat_jfieldId = JNIEnv.GetFieldID (class_ref, "mVideoTrackFormat", "Landroid/media/MediaFormat;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, mVideoTrackFormat_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Android.Media.MediaFormat> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (mVideoTrackFormat_jfieldId == IntPtr.Zero)
						mVideoTrackFormat_jfieldId = JNIEnv.GetFieldID (class_ref, "mVideoTrackFormat", "Landroid/media/MediaFormat;");
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, mVideoTrackFormat_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			static IntPtr mVideoTrackIndex_jfieldId;

			[global::Android.Runtime.Register ("mVideoTrackIndex")]
			public int MVideoTrackIndex {
				get {
					if (mVideoTrackIndex_jfieldId == IntPtr.Zero)
						mVideoTrackIndex_jfieldId = JNIEnv.GetFieldID (class_ref, "mVideoTrackIndex", "I");
					return JNIEnv.GetIntField (Handle, mVideoTrackIndex_jfieldId);
				}
				set {
					if (mVideoTrackIndex_jfieldId == IntPtr.Zero)
						mVideoTrackIndex_jfieldId = JNIEnv.GetFieldID (class_ref, "mVideoTrackIndex", "I");
					JNIEnv.SetField (Handle, mVideoTrackIndex_jfieldId, value);
				}
			}

			static IntPtr mVideoTrackMime_jfieldId;

			[global::Android.Runtime.Register ("mVideoTrackMime")]
			public string MVideoTrackMime {
				get {
					if (mVideoTrackMime_jfieldId == IntPtr.Zero)
						mVideoTrackMime_jfieldId = JNIEnv.GetFieldID (class_ref, "mVideoTrackMime", "Ljava/lang/String;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, mVideoTrackMime_jfieldId);
					return JNIEnv.GetString (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (mVideoTrackMime_jfieldId == IntPtr.Zero)
						mVideoTrackMime_jfieldId = JNIEnv.GetFieldID (class_ref, "mVideoTrackMime", "Ljava/lang/String;");
					IntPtr native_value = JNIEnv.NewString (value);
					try {
						JNIEnv.SetField (Handle, mVideoTrackMime_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			internal new static IntPtr java_class_handle;
			/// <summary>
			/// Hides the outer class's class_ref, so this nested class resolves its own Java class
			/// and caches it in its own java_class_handle.
			/// </summary>
			internal new static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("net/selrovio/androidtranscoder/utils/MediaExtractorUtils$TrackResult", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (TrackResult); }
			}

			/**
 * Do not use this constructor. Exists for internal use.
 */
			protected TrackResult (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// Keyed to the nested Java class name, so members resolved through it belong to
			/// TrackResult, not to MediaExtractorUtils.
			/// </summary>
			internal static readonly JniPeerMembers _members = new XAPeerMembers ("net/selrovio/androidtranscoder/utils/MediaExtractorUtils$TrackResult", typeof (TrackResult));

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

		}

	}
}
