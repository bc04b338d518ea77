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
	/// Starts the away timer when bpause is true and the share achievement is not cleared; the next
	/// false call awards it only if at least five seconds were counted and GameManager.bShare is
	/// set.
	/// </summary>
	void OnApplicationFocus( bool bpause )
	{
		int Clear = GameObject.Find ("Player").GetComponent<Playersc> ().m_UserData.m_nAchievClear [(int)AchievSchemeNum.SHARE];
		if (bpause && Clear==0) {
			m_bPause = true;
			StartCoroutine ("ShareTimeCheck",1f);
		} else {
			if (m_bPause) {
				m_bPause = false;
				if (m_fShareTime >= 5f && Clear == 0 && GameObject.Find ("GameMgr").GetComponent<GameManager> ().bShare) {
					GameObject.Find ("Player").GetComponent<Playersc> ().m_UserData.m_nAchievClear [(int)AchievSchemeNum.SHARE] = 1;
					GameObject.Find ("GameMgr").GetComponent<GameManager> ().m_listClearAchvIndex.Add ((int)AchievSchemeNum.SHARE);
					GameObject.Find ("GameMgr").GetComponent<GameManager> ().CheckAchievebment ();
					GameObject.Find ("Player").GetComponent<Playersc> ().Save ();
				}
			}
		}
		// bShare and the timer are reset on every focus change, so a share request only counts for
		// the very next cycle.
		GameObject.Find("GameMgr").GetComponent<GameManager>().bShare = false;
		m_fShareTime = 0;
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
