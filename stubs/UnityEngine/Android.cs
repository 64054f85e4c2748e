// Stand-in for the Unity engine's Java bridge and for the game's Android activity (com.unity3d.player.UnityPlayer's
// currentActivity), whose ads, web views, tweet, gallery and store calls can't be had here. Each call is printed;
// the video ad network answers through the "FromNative" object, as the native side's UnitySendMessage does.
using System;
using System.Linq;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		public void Call(string methodName, params object[] args)
		{
			Console.WriteLine("Android: " + methodName + "(" + string.Join(", ", args.Select(a => "\"" + a + "\"")) + ")");
			if (methodName == "loadVideo") GameObject.Find("FromNative").SendMessage("videoAdLoaded", "");
			else if (methodName == "showVideo") GameObject.Find("FromNative").SendMessage("videoAdPlayed", "");
			else if (methodName == "quit") Application.Quit();
		}

		// chkAmazon: this is no Amazon device.
		public ReturnType Call<ReturnType>(string methodName, params object[] args)
		{
			Call(methodName, args);
			return default;
		}

		public FieldType GetStatic<FieldType>(string fieldName) => (FieldType)(object)new AndroidJavaObject();

		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) { }
	}
}
