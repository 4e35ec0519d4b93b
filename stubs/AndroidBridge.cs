// Stand-in for the Unity engine's Android bridge (AndroidJavaObject, AndroidJavaClass): it reaches no Java
// virtual machine, but the C# stand-ins of the Java classes in JavaClasses.cs, found by their full Java
// name and called by method name.
using System;
using System.Reflection;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		private readonly object target;

		internal AndroidJavaObject(object target)
		{
			this.target = target;
		}

		public ReturnType Call<ReturnType>(string methodName, params object[] args)
		{
			return Result<ReturnType>(Invoke(target.GetType(), target, methodName, args));
		}

		/// <summary>Calls by name, handing on the object that a bridge object passed as an argument wraps.</summary>
		internal static object Invoke(Type type, object target, string methodName, object[] args)
		{
			object[] unwrapped = Array.ConvertAll(args, a => a is AndroidJavaObject ? ((AndroidJavaObject)a).target : a);
			return type.GetMethod(methodName).Invoke(target, unwrapped);
		}

		/// <summary>A result asked for as AndroidJavaObject is wrapped; any other is handed back as it is.</summary>
		internal static ReturnType Result<ReturnType>(object result)
		{
			if (typeof(ReturnType) == typeof(AndroidJavaObject))
				return (ReturnType)(object)(result == null ? null : new AndroidJavaObject(result));
			return (ReturnType)result;
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		private readonly Type type;

		public AndroidJavaClass(string className) : base(null)
		{
			type = typeof(AndroidJavaClass).Assembly.GetType(className, true);
		}

		public void CallStatic(string methodName, params object[] args)
		{
			Invoke(type, null, methodName, args);
		}

		public ReturnType CallStatic<ReturnType>(string methodName, params object[] args)
		{
			return Result<ReturnType>(Invoke(type, null, methodName, args));
		}

		public FieldType GetStatic<FieldType>(string fieldName)
		{
			return Result<FieldType>(type.GetField(fieldName, BindingFlags.Public | BindingFlags.Static).GetValue(null));
		}
	}
}
