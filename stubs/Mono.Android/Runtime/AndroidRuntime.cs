// Stands in for Mono.Android's Android.Runtime: the Register attribute, handles and JNIEnv. Every
// JNIEnv call is carried by the stand-in VM (Jvm.cs); local and global references are no-ops.
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using Java.Interop;

namespace Android.Runtime {
	[AttributeUsage (AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Constructor)]
	public sealed class RegisterAttribute : Attribute {
		public RegisterAttribute (string name)
		{
			Name = name;
		}

		public RegisterAttribute (string name, string signature, string connector) : this (name)
		{
			Signature = signature;
			Connector = connector;
		}

		public string Name { get; }
		public string Signature { get; }
		public string Connector { get; }
		public bool DoNotGenerateAcw { get; set; }
	}

	public enum JniHandleOwnership {
		DoNotTransfer = 0,
		TransferLocalRef = 1,
		TransferGlobalRef = 2,
	}

	public interface IJavaObject : IDisposable {
		IntPtr Handle { get; }
	}

	// One slot of a JNI argument list: JniArgumentValue has the same layout.
	[StructLayout (LayoutKind.Explicit)]
	public struct JValue {
		[FieldOffset (0)] internal int i;
		[FieldOffset (0)] internal double d;
		[FieldOffset (0)] internal IntPtr l;

		public JValue (IntPtr value) : this ()
		{
			l = value;
		}

		public JValue (double value) : this ()
		{
			d = value;
		}
	}

	public class XAPeerMembers : JniPeerMembers {
		public XAPeerMembers (string jniPeerTypeName, Type managedPeerType) : base (jniPeerTypeName, managedPeerType)
		{
		}
	}

	public static class JNINativeWrapper {
		// On a device this wraps the delegate to marshal exceptions; here Jvm.Call does that.
		public static Delegate CreateDelegate (Delegate dlg) => dlg;
	}

	public static class JNIEnv {
		public static IntPtr FindClass (string classname, ref IntPtr cachedJniClassHandle)
		{
			if (cachedJniClassHandle == IntPtr.Zero)
				cachedJniClassHandle = Jvm.Class (classname);
			return cachedJniClassHandle;
		}

		public static IntPtr GetObjectClass (IntPtr jobject) => Jvm.Class (Jvm.ClassName (Jvm.Target (jobject)));

		public static string GetClassNameFromInstance (IntPtr jobject) => Jvm.ClassName (Jvm.Target (jobject));

		public static bool IsInstanceOf (IntPtr obj, IntPtr clazz) => Jvm.IsInstanceOf (obj, clazz);

		/// <summary>
		/// The class is ignored and the name is not checked here; JNI's GetMethodID looks the
		/// method up on that class and fails at once when it has none, while this stub only fails
		/// with MissingMethodException once the method is called.
		/// </summary>
		public static IntPtr GetMethodID (IntPtr kls, string name, string signature) => Jvm.Handle (new Jvm.MemberId (name, signature));

		public static IntPtr GetFieldID (IntPtr jclass, string name, string sig) => Jvm.Handle (new Jvm.MemberId (name, sig));

		static FieldInfo Field (IntPtr jobject, IntPtr jfieldID) =>
			Jvm.Target (jobject).GetType ().GetField (((Jvm.MemberId) Jvm.Target (jfieldID)).Name);

		public static IntPtr GetObjectField (IntPtr jobject, IntPtr jfieldID) => Jvm.Handle (Field (jobject, jfieldID).GetValue (Jvm.Target (jobject)));

		public static int GetIntField (IntPtr jobject, IntPtr jfieldID) => (int) Field (jobject, jfieldID).GetValue (Jvm.Target (jobject));

		public static void SetField (IntPtr jobject, IntPtr jfieldID, IntPtr val) => Field (jobject, jfieldID).SetValue (Jvm.Target (jobject), Jvm.Target (val));

		public static void SetField (IntPtr jobject, IntPtr jfieldID, int val) => Field (jobject, jfieldID).SetValue (Jvm.Target (jobject), val);

		static unsafe object Call (IntPtr jobject, IntPtr jmethod, JValue* parms)
		{
			var method = (Jvm.MemberId) Jvm.Target (jmethod);
			object[] args = Jvm.Arguments (method.Signature, parms);
			return Jvm.Enter (() => Jvm.Call (Jvm.Target (jobject), method.Name, method.Signature, args));
		}

		public static unsafe void CallVoidMethod (IntPtr jobject, IntPtr jmethod, JValue* parms) => Call (jobject, jmethod, parms);

		public static unsafe void CallVoidMethod (IntPtr jobject, IntPtr jmethod) => Call (jobject, jmethod, null);

		public static unsafe IntPtr CallObjectMethod (IntPtr jobject, IntPtr jmethod, JValue* parms) => Jvm.Handle (Call (jobject, jmethod, parms));

		public static unsafe IntPtr CallObjectMethod (IntPtr jobject, IntPtr jmethod) => Jvm.Handle (Call (jobject, jmethod, null));

		public static unsafe bool CallBooleanMethod (IntPtr jobject, IntPtr jmethod) => (bool) Call (jobject, jmethod, null);

		public static unsafe long CallLongMethod (IntPtr jobject, IntPtr jmethod) => (long) Call (jobject, jmethod, null);

		public static IntPtr StartCreateInstance (string jniClassName, string signature, params JValue[] constructorParameters) => Jvm.Allocate (jniClassName);

		public static unsafe void FinishCreateInstance (IntPtr instance, string signature, params JValue[] constructorParameters)
		{
			fixed (JValue* parms = constructorParameters) {
				object[] args = Jvm.Arguments (signature, parms);
				Jvm.Construct (instance, signature, args);
			}
		}

		public static IntPtr NewString (string text) => Jvm.Handle (text);

		/// <summary>
		/// The ownership flag is ignored; Mono.Android deletes a transferred local reference after
		/// reading the string.
		/// </summary>
		public static string GetString (IntPtr value, JniHandleOwnership transfer) => (string) Jvm.Target (value);

		public static IntPtr ToLocalJniHandle (IJavaObject value) => value == null ? IntPtr.Zero : value.Handle;

		/// <summary>
		/// Gives back the same handle, where JNI's NewGlobalRef makes a new reference with its own
		/// handle that must be deleted separately.
		/// </summary>
		public static IntPtr NewGlobalRef (IntPtr jobject) => jobject;

		public static void DeleteLocalRef (IntPtr jobject)
		{
			// References are not counted here: a Java object lives as long as the VM's table.
		}

		public static void DeleteGlobalRef (IntPtr jobject) => DeleteLocalRef (jobject);

		public static Array GetArray (IntPtr array_ptr, JniHandleOwnership transfer, Type element_type)
		{
			var items = (Array) Jvm.Target (array_ptr);
			Array result = Array.CreateInstance (element_type, items.Length);
			for (int i = 0; i < items.Length; i++)
				result.SetValue (Jvm.GetObject (Jvm.Handle (items.GetValue (i)), element_type), i);
			return result;
		}
	}
}
