/*
 * Mirrors the Java build constants as C# constants and binds this type to its Java class through
 * the shared _members table. The peer-type properties and the constructor all read that table.
 */
using System;

using Android.Runtime;
using Java.Interop;

namespace RalleRa.Transcoder
{
    [Register("net/selrovio/androidtranscoder/BuildConfig", DoNotGenerateAcw=true)]
    public sealed class BuildConfig : Java.Lang.Object
    {
    	/// <summary>
    	/// Being const, these values are copied into calling assemblies at compile time, so
    	/// changing one means rebuilding those callers.
    	/// </summary>
    	[Register ("APPLICATION_ID")]
    	public const string ApplicationId = (string) "net.selrovio.androidtranscoder";

    	[Register ("BUILD_TYPE")]
    	public const string BuildType = (string) "release";

    	[Register ("DEBUG")]
    	public const bool Debug = (bool) false;

    	[Register ("FLAVOR")]
    	public const string Flavor = (string) "";

    	[Register ("VERSION_CODE")]
    	public const int VersionCode = (int) -1;

    	[Register ("VERSION_NAME")]
    	public const string VersionName = (string) "";

    	/// <summary>
    	/// Hides the base class_ref so JNI lookups on this type use its own Java class handle,
    	/// taken from _members.
    	/// </summary>
    	internal static new nint class_ref {
    		get {
    			return _members.JniPeerType.PeerReference.Handle;
    		}
    	}

    	public override global::Java.Interop.JniPeerMembers JniPeerMembers {
    		get { return _members; }
    	}

    	protected override nint ThresholdClass {
    		get { return _members.JniPeerType.PeerReference.Handle; }
    	}

    	protected override global::System.Type ThresholdType {
    		get { return _members.ManagedPeerType; }
    	}

    	internal BuildConfig (nint javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

    	[global::Android.Runtime.Register (".ctor", "()V", "")]
    	public unsafe BuildConfig ()
    		: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
    	{
    		// A non-zero handle means this object is already bound to a Java instance, so creating
    		// a second one must be skipped.
    		if (Handle != IntPtr.Zero)
    			return;

    		// Create, bind and finish run in this order so the managed peer owns the new local
    		// reference before construction completes.
    		global::Java.Interop.JniObjectReference o = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
    		SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
    		_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
    	}
       internal static readonly JniPeerMembers _members = new XAPeerMembers ("net/selrovio/androidtranscoder/BuildConfig", typeof (BuildConfig));
    }
}
