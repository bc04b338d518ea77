using UnityEngine;
using System.Collections;

public class ApplicationFocussc : MonoBehaviour {

	public bool m_bPause;
	public float m_fShareTime;

	// Use this for initialization
	void Start () {
	
	}

	void Update()
	{
	}

	/// <summary>
	/// Starts the away timer when focus is lost and the share achievement is not cleared; when focus
	/// returns it awards it only if at least five seconds were counted and GameManager.bShare is
	/// set, then clears bShare and the timer.
	/// </summary>
	void OnApplicationFocus( bool bFocus )
	{
		int Clear = GameObject.Find ("Player").GetComponent<Playersc> ().m_UserData.m_nAchievClear [(int)AchievSchemeNum.SHARE];
		if (!bFocus && Clear==0) {
			m_bPause = true;
			StartCoroutine ("ShareTimeCheck",1f);
		} else if (bFocus) {
			if (m_bPause) {
				m_bPause = false;
				if (m_fShareTime >= 5f && Clear == 0 && GameObject.Find ("GameMgr").GetComponent<GameManager> ().bShare) {
					GameObject.Find ("Player").GetComponent<Playersc> ().m_UserData.m_nAchievClear [(int)AchievSchemeNum.SHARE] = 1;
					GameObject.Find ("GameMgr").GetComponent<GameManager> ().m_listClearAchvIndex.Add ((int)AchievSchemeNum.SHARE);
					GameObject.Find ("GameMgr").GetComponent<GameManager> ().CheckAchievebment ();
					GameObject.Find ("Player").GetComponent<Playersc> ().Save ();
				}
			}
			// A share request only counts for the absence that follows it.
			GameObject.Find("GameMgr").GetComponent<GameManager>().bShare = false;
			StopCoroutine ("ShareTimeCheck");
			m_fShareTime = 0;
		}
	}

	/// <summary>
	/// The first second is added before any wait, so with 1f the timer reaches 5 after about four
	/// seconds away.
	/// </summary>
	IEnumerator ShareTimeCheck(float fTime)
	{
		m_fShareTime += fTime;

		if (m_bPause) {
			yield return new WaitForSeconds(fTime);

			StartCoroutine ("ShareTimeCheck", 1f);
		}

		yield return null;
	}
}
