// Stand-in for the Unity engine: a Java class of a device plug-in. Its static methods are those of
// the class in stubs/ (built into this assembly) whose namespace and name are the Java class's.
using System;
using System.Reflection;

namespace UnityEngine
{
	public class AndroidJavaClass
	{
		Type type;

		public AndroidJavaClass(string className)
		{
			type = typeof(AndroidJavaClass).Assembly.GetType(className);
			if (type == null)
				throw new Exception("java.lang.ClassNotFoundException: " + className);
		}

		public void CallStatic(string methodName, params object[] args) { Call(methodName, args); }

		public T CallStatic<T>(string methodName, params object[] args) { return (T)Call(methodName, args); }

		object Call(string methodName, object[] args)
		{
			return type.GetMethod(methodName, BindingFlags.Public | BindingFlags.Static).Invoke(null, BindingFlags.DoNotWrapExceptions, null, args, null);
		}
	}
}
