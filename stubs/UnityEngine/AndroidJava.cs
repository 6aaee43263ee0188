// Stand-in for Unity's bridge to the Android side (AndroidJavaClass, AndroidJavaObject), written for
// this project: there is no Android app here. Every call is recorded with its arguments; nothing ever
// calls back, so purchases stay unpaid and no other app is installed.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		/// <summary>Every Call made, in order: the method name and its arguments.</summary>
		public static readonly List<AndroidCall> Calls = new List<AndroidCall>();

		readonly string ime;

		public AndroidJavaObject(string className)
		{
			ime = className;
		}

		public void Call(string methodName, params object[] args)
		{
			Calls.Add(new AndroidCall(ime, methodName, args));
		}

		public ReturnType Call<ReturnType>(string methodName, params object[] args)
		{
			Calls.Add(new AndroidCall(ime, methodName, args));
			return default(ReturnType);
		}

		public FieldType GetStatic<FieldType>(string fieldName)
		{
			return (FieldType)(object)new AndroidJavaObject(fieldName);
		}

		public void Dispose()
		{
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className)
		{
		}
	}

	public class AndroidCall
	{
		public readonly string Target, Method;
		public readonly object[] Args;

		public AndroidCall(string target, string method, object[] args)
		{
			Target = target;
			Method = method;
			Args = args;
		}

		public override string ToString()
		{
			return Method + "(" + string.Join(", ", Args) + ")";
		}
	}
}
