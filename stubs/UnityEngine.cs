// Plain stand-in for the Unity engine, with only what src/ uses. Through AndroidJNI it also stands
// in for the Java side (the game's activity with its ad SDK and dialog): it prints each static Java
// call it gets, built from what src/ passed.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class Object {
	}

	public class MonoBehaviour : Object {
	}

	public enum RuntimePlatform {
		WindowsPlayer,
		Android,
	}

	public enum SystemLanguage {
		Chinese,
		English,
		French,
		German,
		Italian,
		Japanese,
		Korean,
		Russian,
		Spanish,
		Unknown,
	}

	/// <summary>
	/// Device settings, set by the host.
	/// </summary>
	public class Application {
		public static RuntimePlatform platform = RuntimePlatform.WindowsPlayer;
		public static SystemLanguage systemLanguage = SystemLanguage.English;
	}

	public class Time {
		public static float deltaTime;
	}

	public struct jvalue {
		public IntPtr l;
	}

	public class AndroidJNI {
		// A handle is an index in this list; handle 0 stays null.
		static List<object> references = new List<object> { null };
		// Live local references; like the VM's table, it holds 512 at most and the app stops when it is full.
		static int localReferences = 0;

		static IntPtr NewReference(object value) {
			references.Add(value);
			return new IntPtr(references.Count - 1);
		}

		static IntPtr NewLocalReference(object value) {
			if (++localReferences > 512) {
				throw new InvalidOperationException("local reference table overflow");
			}
			return NewReference(value);
		}

		static object Resolve(IntPtr handle) {
			return references[handle.ToInt32()];
		}

		public static int AttachCurrentThread() {
			return 0;
		}

		public static IntPtr FindClass(string name) {
			return NewLocalReference(name);
		}

		public static IntPtr GetStaticMethodID(IntPtr clazz, string name, string sig) {
			return NewReference(name);
		}

		public static IntPtr GetMethodID(IntPtr clazz, string name, string sig) {
			return NewReference(name);
		}

		public static IntPtr NewStringUTF(string bytes) {
			return NewLocalReference(bytes);
		}

		public static void DeleteLocalRef(IntPtr obj) {
			references[obj.ToInt32()] = null;
			localReferences--;
		}

		/// <summary>
		/// The one constructor src/ calls, java.lang.Integer(String): the number parsed from the string.
		/// </summary>
		public static IntPtr NewObject(IntPtr clazz, IntPtr methodID, jvalue[] args) {
			return NewLocalReference(int.Parse((string)Resolve(args[0].l)));
		}

		public static void CallStaticVoidMethod(IntPtr clazz, IntPtr methodID, jvalue[] args) {
			Console.WriteLine(Resolve(clazz) + "." + Resolve(methodID) + "(" + string.Join(", ", args.Select(arg => Resolve(arg.l))) + ")");
		}
	}
}
