// Stand-in for the Android side: the game's activity and its payment SDK, which answers unpaid.
namespace UnityEngine;

public class AndroidJavaObject {
	public static string payAnswer = "2";

	public void Call (string methodName, params object[] args)
	{
		Debug.Log ("currentActivity." + methodName + "(" + string.Join (", ", args) + ")");
		if (methodName == "pay")
		{
			Debug.Log ("SDKPayCB(" + payAnswer + ")");
			Engine.objects.Find (obj => obj.name == "PlatformConnectManager" && obj.activeInHierarchy).Send ("SDKPayCB", payAnswer);
		}
		if (methodName == "exitGame")
		{
			Application.Quit ();
		}
	}
}

public class AndroidJavaClass : AndroidJavaObject {
	public AndroidJavaClass (string className)
	{
	}

	public T GetStatic<T> (string fieldName)
	{
		return (T)(object)new AndroidJavaObject ();
	}
}
