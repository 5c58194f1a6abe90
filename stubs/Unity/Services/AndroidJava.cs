// Stand-in for the engine's Android Java bridge (Share.cs's share intent): records and prints each call, runs no
// Java; not the real bridge.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	// An object stands for a Java object by a name: its class, or the call or field it came from.
	public class AndroidJavaObject
	{
		// Every call, e.g. "android.content.Intent.setType(image/jpeg)".
		public static List<string> calls = new List<string>();
		protected string name;

		protected AndroidJavaObject()
		{
		}

		public AndroidJavaObject(string className, params object[] args)
		{
			name = className;
			Record("new " + className, args);
		}

		public T Call<T>(string method, params object[] args)
		{
			return Result<T>(Record(name + "." + method, args));
		}

		public void Call(string method, params object[] args)
		{
			Record(name + "." + method, args);
		}

		public override string ToString()
		{
			return name;
		}

		protected static string Record(string call, object[] args)
		{
			call += "(" + string.Join(", ", args) + ")";
			calls.Add(call);
			Console.WriteLine("Android: " + call);
			return call;
		}

		// A string result is the name itself, any other result an object of that name.
		protected static T Result<T>(string value)
		{
			return (T)(typeof(T) == typeof(string) ? (object)value : new AndroidJavaObject { name = value });
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className)
		{
			name = className;
		}

		public T GetStatic<T>(string field)
		{
			return Result<T>(name + "." + field);
		}

		public T CallStatic<T>(string method, params object[] args)
		{
			return Result<T>(Record(name + "." + method, args));
		}
	}
}
