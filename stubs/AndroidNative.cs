// Stand-in for the Android Native plug-in, not the Play services: the leaderboard and achievement
// UIs and the share intent print their text; billing always answers unpaid and grants nothing.
using UnityEngine;

public class SA_Singleton<T> : MonoBehaviour where T : MonoBehaviour, new()
{
	static T s_Instance;

	public static T Instance
	{
		get
		{
			if (s_Instance == null)
			{
				GameObject go = new GameObject(typeof(T).Name);
				s_Instance = go.AddComponent<T>();
				DontDestroyOnLoad(go);
			}
			return s_Instance;
		}
	}
}

public class GooglePlayManager : SA_Singleton<GooglePlayManager>
{
	public void ShowLeaderBoardsUI() { Debug.Log("play games: leaderboards UI"); }
	public void ShowAchievementsUI() { Debug.Log("play games: achievements UI"); }
}

public static class AndroidSocialGate
{
	public static void StartShareIntent(string caption, string message, string subject)
	{
		Debug.Log("share: " + caption + "\n" + message);
	}
}

public static class GPaymnetManagerExample
{
	public static void purchase(string SKU)
	{
		Debug.Log("billing: " + SKU + " not paid, nothing granted");
	}
}
