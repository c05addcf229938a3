// Stand-in for the Unity engine (UnityEngine): AndroidJavaClass/AndroidJavaObject as a plain stand-in of the Android device.
// Objects record the calls made on them; the current activity's startActivity prints the intent's recorded calls.
using System;
using System.Collections.Generic;

namespace UnityEngine;

public class AndroidJavaObject : IDisposable
{
	readonly string m_Class;
	string m_Value;
	readonly List<string> m_Calls = new List<string>();

	public AndroidJavaObject(string _className, params object[] _args) { m_Class = _className; }

	public void Call(string _methodName, params object[] _args)
	{
		if (_methodName == "startActivity" && _args[0] is AndroidJavaObject intent) Console.WriteLine("startActivity: " + string.Join(" ", intent.m_Calls));
		else Call<object>(_methodName, _args);
	}
	public T Call<T>(string _methodName, params object[] _args)
	{
		m_Calls.Add(_methodName + "(" + string.Join(", ", _args) + ")");
		return this is T t ? t : default(T);
	}
	// Intent constants follow Android's naming (ACTION_SEND is "android.intent.action.SEND"); currentActivity is the activity.
	public T GetStatic<T>(string _fieldName)
	{
		object v = _fieldName == "currentActivity" ? new AndroidJavaObject("android.app.Activity") : _fieldName;
		if (m_Class == "android.content.Intent" && (_fieldName.StartsWith("ACTION_") || _fieldName.StartsWith("EXTRA_")))
			v = "android.intent." + _fieldName.Substring(0, _fieldName.IndexOf('_')).ToLowerInvariant() + "." + _fieldName.Substring(_fieldName.IndexOf('_') + 1);
		return v is T t ? t : default(T);
	}
	// A static factory (such as Uri.parse) gives an object of this class holding its first argument.
	public T CallStatic<T>(string _methodName, params object[] _args) =>
		new AndroidJavaObject(m_Class) { m_Value = Convert.ToString(_args[0]) } is T t ? t : default(T);

	public override string ToString() => m_Value ?? m_Class;
	public void Dispose() { }
}

public class AndroidJavaClass : AndroidJavaObject
{
	public AndroidJavaClass(string _className) : base(_className) { }
}
