// Stands in for the Java VM behind JNI. It holds every Java object under a handle (an instance of a
// Java-side class of this stub, a string, an array, a class, or a managed Java.Lang.Object that is
// its own Java object), the peers bound to those handles, and the calls by name and JNI signature:
// into a Java-side class by reflection, or into a managed object through the binding's connectors.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using Android.Runtime;

namespace Java.Interop {
	internal static class Jvm {
		internal sealed record JavaClass (string Name);
		internal sealed record MemberId (string Name, string Signature);

		static readonly object gate = new object ();
		static readonly Dictionary<IntPtr, object> objects = new Dictionary<IntPtr, object> ();
		static readonly Dictionary<object, IntPtr> handles = new Dictionary<object, IntPtr> (ReferenceEqualityComparer.Instance);
		static readonly Dictionary<IntPtr, IJavaObject> peers = new Dictionary<IntPtr, IJavaObject> ();
		static readonly Dictionary<string, IntPtr> classes = new Dictionary<string, IntPtr> ();
		static readonly Dictionary<Type, string> primitives = new Dictionary<Type, string> {
			[typeof (bool)] = "Z", [typeof (int)] = "I", [typeof (long)] = "J", [typeof (float)] = "F", [typeof (double)] = "D", [typeof (void)] = "V",
		};
		const BindingFlags AnyInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		static long next;

		// A peer's handle names its Java object; any other object gets one handle for its lifetime.
		internal static IntPtr Handle (object value)
		{
			if (value == null)
				return IntPtr.Zero;
			if (value is IJavaObject peer && peer.Handle != IntPtr.Zero)
				return peer.Handle;
			lock (gate) {
				if (!handles.TryGetValue (value, out IntPtr handle)) {
					handle = (IntPtr) (++next);
					handles [value] = handle;
					objects [handle] = value;
				}
				return handle;
			}
		}

		internal static object Target (IntPtr handle)
		{
			if (handle == IntPtr.Zero)
				return null;
			lock (gate)
				return objects.TryGetValue (handle, out object value) ? value : throw new ArgumentException ($"No Java object has the handle 0x{handle:x}.");
		}

		internal static void Bind (IntPtr handle, IJavaObject peer)
		{
			lock (gate)
				peers [handle] = peer;
		}

		internal static void Unbind (IntPtr handle, IJavaObject peer)
		{
			lock (gate)
				if (peers.TryGetValue (handle, out IJavaObject bound) && bound == peer)
					peers.Remove (handle);
		}

		internal static IntPtr Class (string name)
		{
			lock (gate) {
				if (!classes.TryGetValue (name, out IntPtr handle))
					classes [name] = handle = Handle (new JavaClass (name));
				return handle;
			}
		}

		// The JNI name of a type: its Register name, or for a Java-side class of this stub (a
		// lower-case namespace) its own full name.
		internal static string JavaName (Type type)
		{
			if (type == typeof (string))
				return "java/lang/String";
			string name = type.GetCustomAttribute<RegisterAttribute> (false)?.Name;
			if (name == null && type.Assembly == typeof (Jvm).Assembly && char.IsLower (type.Namespace? [0] ?? 'A'))
				name = type.FullName.Replace ('.', '/').Replace ('+', '$');
			return name;
		}

		internal static string ClassName (object value) => JavaName (value.GetType ()) ?? value.GetType ().FullName;

		internal static Type FindType (string name) =>
			typeof (Jvm).Assembly.GetType (name.Replace ('/', '.').Replace ('$', '+')) ?? throw new TypeLoadException ($"No Java class '{name}'.");

		static IEnumerable<Type> Supertypes (Type type)
		{
			for (Type t = type; t != null; t = t.BaseType)
				yield return t;
			foreach (Type i in type.GetInterfaces ())
				yield return i;
		}

		internal static bool IsInstanceOf (IntPtr handle, IntPtr javaClass)
		{
			string name = ((JavaClass) Target (javaClass)).Name;
			return Supertypes (Target (handle).GetType ()).Any (t => JavaName (t) == name);
		}

		internal static object GetObject (IntPtr handle, Type type)
		{
			if (handle == IntPtr.Zero)
				return null;
			object value = Target (handle);
			Type mapped = TypeManager.Lookup (JavaName (value.GetType ()));
			if (mapped != null && !type.IsAssignableFrom (mapped))
				mapped = null;
			IJavaObject peer;
			lock (gate)
				peers.TryGetValue (handle, out peer);
			if (mapped != null ? mapped.IsInstanceOfType (peer) : type.IsInstanceOfType (peer))
				return peer;
			if (mapped == null && type.IsInstanceOfType (value))
				return value;
			Type peerType = mapped ?? (type.IsInterface ? Invoker (type) : type);
			return Activator.CreateInstance (peerType, AnyInstance, null, new object [] { handle, JniHandleOwnership.DoNotTransfer }, null);
		}

		static Type Invoker (Type type) =>
			type.Assembly.GetType (type.GetCustomAttribute<RegisterAttribute> ().Connector.Replace ('/', '+'), true);

		internal static List<string> Parameters (string signature, out string returns)
		{
			var list = new List<string> ();
			int i = 1;
			while (signature [i] != ')') {
				int start = i;
				while (signature [i] == '[')
					i++;
				i = signature [i] == 'L' ? signature.IndexOf (';', i) + 1 : i + 1;
				list.Add (signature.Substring (start, i - start));
			}
			returns = signature.Substring (i + 1);
			return list;
		}

		static string Descriptor (Type type)
		{
			if (type.IsArray)
				return "[" + Descriptor (type.GetElementType ());
			return primitives.TryGetValue (type, out string primitive) ? primitive : "L" + JavaName (type) + ";";
		}

		// A parameter typed object takes any reference: it stands for a Java interface whose
		// implementation may be a managed object.
		static T Find<T> (IEnumerable<T> members, string name, string signature) where T : MethodBase
		{
			List<string> kinds = Parameters (signature, out _);
			return members.FirstOrDefault (m => m.Name == name && Matches (m.GetParameters (), kinds))
				?? throw new MissingMethodException ($"No Java member {name}{signature}.");
		}

		static bool Matches (ParameterInfo[] parameters, List<string> kinds) =>
			parameters.Length == kinds.Count && parameters.Select ((p, i) => p.ParameterType == typeof (object)
				? kinds [i] [0] is 'L' or '[' : Descriptor (p.ParameterType) == kinds [i]).All (match => match);

		static object Invoke (MethodBase method, object target, object[] args)
		{
			try {
				return method.Invoke (target, args);
			} catch (TargetInvocationException e) {
				ExceptionDispatchInfo.Capture (e.InnerException).Throw ();
				throw;
			}
		}

		// A call on a Java object: a Java-side instance runs its method; a managed object is
		// reached through the connector that its Register attribute names, as RegisterNatives
		// does on a device.
		internal static object Call (object target, string name, string signature, params object[] args)
		{
			if (target is not IJavaObject managed)
				return Invoke (Find (target.GetType ().GetMethods (), name, signature), target, args);
			foreach (Type type in Supertypes (target.GetType ())) {
				foreach (MethodInfo method in type.GetMethods (AnyInstance | BindingFlags.DeclaredOnly)) {
					RegisterAttribute register = method.GetCustomAttribute<RegisterAttribute> ();
					if (register?.Name != name || register.Signature != signature)
						continue;
					string[] connector = register.Connector.Split (':');
					Type declaring = connector.Length > 1 ? Type.GetType (connector [1].Replace ('/', '+'), true) : type;
					var handler = (Delegate) Invoke (declaring.GetMethod (connector [0], BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic), null, null);
					List<string> kinds = Parameters (signature, out string returns);
					object[] native = new object [] { IntPtr.Zero, managed.Handle }
						.Concat (args.Select ((a, i) => kinds [i] [0] is 'L' or '[' ? Handle (a) : a)).ToArray ();
					object result = Invoke (handler.Method, handler.Target, native);
					return returns [0] is 'L' or '[' ? Target ((IntPtr) result) : result;
				}
			}
			throw new MissingMethodException ($"{target.GetType ()} has no connector for {name}{signature}.");
		}

		internal static object CallStatic (string className, string name, string signature, object[] args) =>
			Enter (() => Invoke (Find (FindType (className).GetMethods (BindingFlags.Static | BindingFlags.Public), name, signature), null, args));

		// As JNI's AllocObject: the constructor runs later, in Construct.
		internal static IntPtr Allocate (string className) => Handle (RuntimeHelpers.GetUninitializedObject (FindType (className)));

		internal static void Construct (IntPtr handle, string signature, object[] args)
		{
			object target = Target (handle);
			Enter (() => Invoke (Find (target.GetType ().GetConstructors (), ".ctor", signature), target, args));
		}

		internal static unsafe object[] Arguments (string signature, JValue* args) =>
			Parameters (signature, out _).Select ((kind, i) => kind [0] switch {
				'I' => args [i].i,
				'D' => args [i].d,
				_ => Target (args [i].l),
			}).ToArray ();

		// Where managed code calls into Java: a Java exception thrown there reaches the caller as
		// its peer; a Java.Lang.Throwable is its own peer, and a managed exception stays itself.
		internal static object Enter (Func<object> call)
		{
			try {
				return call ();
			} catch (Exception e) when (e is not Java.Lang.Throwable && JavaName (e.GetType ()) != null) {
				throw (Java.Lang.Throwable) GetObject (Handle (e), typeof (Java.Lang.Throwable));
			}
		}

		internal static object CallMember (string encodedMember, object target, object[] args)
		{
			int dot = encodedMember.IndexOf ('.');
			return Enter (() => Call (target, encodedMember.Substring (0, dot), encodedMember.Substring (dot + 1), args));
		}
	}
}
