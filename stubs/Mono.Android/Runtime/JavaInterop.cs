// Stands in for Java.Interop's peer members and type registrations: a member is found by its JNI
// name and signature on the Java-side class of the JNI type name, and called through the stand-in
// VM (Jvm.cs). The binding reaches them as InstanceMethods, StaticMethods and StaticFields; here one
// object serves all three.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using Android.Runtime;

namespace Java.Interop {
	public readonly struct JniObjectReference {
		public JniObjectReference (IntPtr handle)
		{
			Handle = handle;
		}

		public IntPtr Handle { get; }
	}

	/// <summary>
	/// Only int and reference slots can be built here; Java.Interop's JniArgumentValue also has
	/// constructors for bool, byte, char, short, long, float and double.
	/// </summary>
	[StructLayout (LayoutKind.Explicit)]
	public struct JniArgumentValue {
		[FieldOffset (0)] readonly int i;
		[FieldOffset (0)] readonly IntPtr l;

		public JniArgumentValue (int value) : this ()
		{
			i = value;
		}

		public JniArgumentValue (IntPtr value) : this ()
		{
			l = value;
		}
	}

	public sealed class JniType {
		internal JniType (string name)
		{
			PeerReference = new JniObjectReference (Jvm.Class (name));
		}

		public JniObjectReference PeerReference { get; }
	}

	public class JniPeerMembers {
		readonly string name;
		JniType type;

		public JniPeerMembers (string jniPeerTypeName, Type managedPeerType)
		{
			name = jniPeerTypeName;
			ManagedPeerType = managedPeerType;
		}

		public Type ManagedPeerType { get; }
		public JniType JniPeerType => type ??= new JniType (name);
		public JniPeerMembers InstanceMethods => this;
		public JniPeerMembers StaticMethods => this;
		public JniPeerMembers StaticFields => this;

		public unsafe JniObjectReference StartCreateInstance (string constructorSignature, Type declaringType, JniArgumentValue* parameters) =>
			new JniObjectReference (Jvm.Allocate (name));

		public unsafe void FinishCreateInstance (string constructorSignature, IJavaObject self, JniArgumentValue* parameters)
		{
			object[] args = Jvm.Arguments (constructorSignature, (JValue*) parameters);
			Jvm.Construct (self.Handle, constructorSignature, args);
		}

		unsafe object Invoke (string encodedMember, IJavaObject self, JniArgumentValue* parameters)
		{
			object[] args = Jvm.Arguments (encodedMember.Substring (encodedMember.IndexOf ('.') + 1), (JValue*) parameters);
			return Jvm.CallMember (encodedMember, Jvm.Target (self.Handle), args);
		}

		public unsafe void InvokeVirtualVoidMethod (string encodedMember, IJavaObject self, JniArgumentValue* parameters) => Invoke (encodedMember, self, parameters);

		public unsafe JniObjectReference InvokeVirtualObjectMethod (string encodedMember, IJavaObject self, JniArgumentValue* parameters) =>
			new JniObjectReference (Jvm.Handle (Invoke (encodedMember, self, parameters)));

		public unsafe bool InvokeVirtualBooleanMethod (string encodedMember, IJavaObject self, JniArgumentValue* parameters) => (bool) Invoke (encodedMember, self, parameters);

		public unsafe long InvokeVirtualInt64Method (string encodedMember, IJavaObject self, JniArgumentValue* parameters) => (long) Invoke (encodedMember, self, parameters);

		public unsafe double InvokeVirtualDoubleMethod (string encodedMember, IJavaObject self, JniArgumentValue* parameters) => (double) Invoke (encodedMember, self, parameters);

		/// <summary>
		/// Of the static calls only the object-returning one exists here, while Java.Interop's
		/// static methods have one for each return type.
		/// </summary>
		public unsafe JniObjectReference InvokeObjectMethod (string encodedMember, JniArgumentValue* parameters)
		{
			int dot = encodedMember.IndexOf ('.');
			string signature = encodedMember.Substring (dot + 1);
			object[] args = Jvm.Arguments (signature, (JValue*) parameters);
			return new JniObjectReference (Jvm.Handle (Jvm.CallStatic (name, encodedMember.Substring (0, dot), signature, args)));
		}

		public JniObjectReference GetObjectValue (string encodedMember) =>
			new JniObjectReference (Jvm.Handle (Jvm.FindType (name).GetField (encodedMember.Substring (0, encodedMember.IndexOf ('.'))).GetValue (null)));
	}

	// The runtime calls each loaded assembly's __TypeRegistrations.RegisterPackages once, then maps
	// a Java class to the managed type that its package's lookup gives.
	public static class TypeManager {
		static readonly Dictionary<string, Converter<string, Type>> packages = new Dictionary<string, Converter<string, Type>> ();
		static readonly HashSet<Assembly> registered = new HashSet<Assembly> ();

		public static void RegisterPackages (string[] packages, Converter<string, Type>[] lookups)
		{
			lock (registered)
				for (int i = 0; i < packages.Length; i++)
					TypeManager.packages [packages [i]] = lookups [i];
		}

		public static string LookupTypeMapping (string[] mappings, string javaType)
		{
			foreach (string mapping in mappings) {
				int colon = mapping.IndexOf (':');
				if (mapping.Substring (0, colon) == javaType)
					return mapping.Substring (colon + 1).Replace ('/', '+');
			}
			return null;
		}

		internal static Type Lookup (string javaType)
		{
			foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies ()) {
				lock (registered)
					if (!registered.Add (assembly))
						continue;
				assembly.GetType ("Java.Interop.__TypeRegistrations")?.GetMethod ("RegisterPackages")?.Invoke (null, null);
			}
			int slash = javaType?.LastIndexOf ('/') ?? -1;
			Converter<string, Type> lookup;
			lock (registered)
				packages.TryGetValue (slash > 0 ? javaType.Substring (0, slash) : "", out lookup);
			return lookup?.Invoke (javaType);
		}
	}
}
