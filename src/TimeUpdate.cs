/*
 * Counts down a game timer with a coroutine that reschedules itself every 0.01 s, feeding elapsed
 * time to GameManager and calling its coin and end hooks. SetTimeStatus arms an add or subtract
 * animation, which each tick then advances through TimeProgress until the target amount is
 * reached.
 */
using UnityEngine;
using System.Collections;

public class TimeUpdate : MonoBehaviour {

	public TIME_MODE m_eTimeMode;

	private TIME_MODE m_ePrevTimeMode;

	public GameObject m_TimeLabel;

	public float m_fPlayTime;

	public float m_fStartTime;

	public GameManager m_GameMgr;

	private float m_fResultTime;

	private float m_fPrevTime;

	private float m_fCurTime;

	private float m_fHardTime;

	public float m_fCoinTime = 2f;

	public float m_fCoinCycleTime = 4f;

	private bool m_bRedTime;

	public int m_nMaxCoinCount = 7;

	private bool m_bOnce = false;

	// Use this for initialization
	void Start () {
		m_fPlayTime = m_GameMgr.m_fMaxTime;
	}
	
	// Update is called once per frame
	void Update () {

	}

	public void initTime() {
		m_fHardTime = 0;
		m_fCurTime = 0;
		m_eTimeMode = TIME_MODE.TM_NONE;
		m_bOnce = false;
		m_ePrevTimeMode = m_eTimeMode;
	}

	/// <summary>
	/// Started by name so it can be stopped by name; each run handles one tick and starts the next,
	/// and TM_END breaks the chain.
	/// </summary>
	IEnumerator countTime(float delayTime) {

		m_fPlayTime -= delayTime;
		m_fHardTime += delayTime;
		m_GameMgr.m_fRealPlayTime += delayTime;

		if(m_fPlayTime <= 0.1f) {
			m_eTimeMode = TIME_MODE.TM_END;
		}

		switch(m_eTimeMode) {
			case TIME_MODE.TM_NONE:

				// m_fHardTime grows in every mode but is checked only here, so the 7-second coin
				// check waits for the next plain tick.
				if(m_fHardTime >= 7f) {
					m_fHardTime = 0;
					m_GameMgr.IsCoinTime();
				}

	
				yield return new WaitForSeconds(delayTime);
				StartCoroutine("countTime",0.01f);
				break;
			case TIME_MODE.TM_ADD:

				// Steps the animation at ten times the tick, 0.1 per 0.01 s tick.
				TimeProgress(delayTime * 10f);
				yield return new WaitForSeconds(delayTime);
				StartCoroutine("countTime",0.01f);
				break;
			case TIME_MODE.TM_SUB:
				TimeProgress(delayTime * 10f);
				yield return new WaitForSeconds(delayTime);
				StartCoroutine("countTime",0.01f);
				break;
			case TIME_MODE.TM_END:
				if(m_GameMgr.m_eGameType == GAME_MODE.GM_HELL &&
					m_GameMgr.m_bHellFailed == true) {
					m_eTimeMode = TIME_MODE.TM_NONE;
					yield return null;
				}
				else {
					m_eTimeMode = TIME_MODE.TM_NONE;
					m_GameMgr.PlayEnd();
					yield return null;
				}
				break;
		}
	}

	public void setTimeLabel() {
		int nTemp;
		nTemp = (int)m_fPlayTime;
	}

	public void TimeProgress(float fTime) {
		if(m_eTimeMode == TIME_MODE.TM_ADD) {
			if(m_fCurTime >= m_fResultTime) {
				// Snaps to the value saved by SetTimeStatus, discarding the countdown made during
				// the animation: prev 20, add 3, max 30 gives 23; prev 28 caps at 30.
				if(m_fPrevTime + m_fResultTime >= m_GameMgr.m_fMaxTime) {
					m_fPlayTime = m_GameMgr.m_fMaxTime;
				}
				else {
					m_fPlayTime = m_fPrevTime + m_fResultTime;
				}

				m_fCurTime = 0;
				m_eTimeMode = TIME_MODE.TM_NONE;
				m_bOnce = false;
			}
			else {
				m_fCurTime += fTime;
				m_fPlayTime += fTime;
			}
		}
		else if(m_eTimeMode == TIME_MODE.TM_SUB) {
			if(m_fCurTime >= m_fResultTime) {
				if(m_fPlayTime <= 0.0f) {
					m_fPlayTime = 0;
				}
				else {
					m_fPlayTime = m_fPrevTime - m_fResultTime;
				}

				m_fCurTime = 0;
				m_eTimeMode = TIME_MODE.TM_NONE;
			}
			else {
				m_fCurTime += fTime;
				m_fPlayTime -= fTime;
			}
		}
		else {
			

			Debug.Log("TimeProgress Error");
			Log.log("TimeProgress Error");
		}
	}

	public void SetTimeStatus(float fTime, TIME_MODE eType) {
		m_fPrevTime = m_fPlayTime;
		m_fResultTime = fTime;
		m_eTimeMode = eType;
	}

	/// <summary>
	/// Reports a mode change once: the first call after a change returns false and records it, and
	/// later calls return true.
	/// </summary>
	public bool IsSamePrevStatus() {
		if(m_ePrevTimeMode == m_eTimeMode) {
			return true;
		}

		m_ePrevTimeMode = m_eTimeMode;

		return false;
	}
}
