using UnityEngine;




public class VungleMgr : MonoBehaviour {

	public string Android_string = string.Empty;
	public string IOS_string = string.Empty;

	private static VungleMgr instance = null;

	/// <summary>
	/// Looked up lazily and cached. It is null when no VungleMgr exists in the scene.
	/// </summary>
	public static VungleMgr GetInstance
	{
		get {
			if(instance == null) {
				instance = FindObjectOfType(typeof(VungleMgr)) as VungleMgr;
			}

			return instance;
		}
	}


    void Start()
    {
        // Set the AppID that was given to you when setting up your account on the http://dev.vungle.com dashboard
        Vungle.init(Android_string, IOS_string);
    }

    /// <summary>
    /// Vungle.init runs in Start, so call this only after that.
    /// </summary>
    public void ShowVideoVungle()
    {
        Vungle.playAd(false, string.Empty, 6);
    }

    void Update()
    {

    }
}
