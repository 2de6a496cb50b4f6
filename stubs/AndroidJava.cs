// Stand-in for Unity's bridge to the Android side (AndroidJavaClass, AndroidJavaObject): there is no
// Android activity here, so a call prints the Java method and its arguments.
using System;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		protected string javaName;

		public AndroidJavaObject(string javaName)
		{
			this.javaName = javaName;
		}

		public void Call(string methodName, params object[] args)
		{
			Console.WriteLine("Android {0}.{1}({2})", javaName, methodName, string.Join(", ", args));
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }

		public T GetStatic<T>(string fieldName)
		{
			return (T)Activator.CreateInstance(typeof(T), javaName + "." + fieldName);
		}
	}
}
