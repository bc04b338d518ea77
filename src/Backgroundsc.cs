/*
 * Loads the CSV data on wake, then shows the objects in m_listLogo one at a time and loads
 * StageScene when they are done. LogoStart runs by Invoke after m_fDelayTime, activates the logo
 * at m_nCount and starts its tween. Update waits for that logo's Logosc to set m_bEnd, then hides
 * it, advances m_nCount and schedules the next LogoStart.
 */
using UnityEngine;
using System.Collections.Generic;

public class Backgroundsc : MonoBehaviour 
{	
	public List<GameObject>		m_listLogo = new List<GameObject>();
	private int m_nCount;
	public float  m_fDelayTime = 2.0f;
	private bool  m_bLogoEnd;
	public UISprite m_Sprite;

	//=================================================================
	// Mono
	//=================================================================
	void Awake() { CSVDataMgr.Instance.Load(); }
	
	// Use this for initialization
	void Start () {
		Invoke("LogoStart", m_fDelayTime);
	}
	
	// Update is called once per frame
	void Update () 
	{
		// With an empty list the else branch runs on the first frame, so the scene loads at once.
		if (m_nCount < m_listLogo.Count)
		{
			if (m_listLogo[m_nCount].GetComponent<Logosc>().m_bEnd && m_listLogo[m_nCount].activeSelf)
			{
				m_listLogo[m_nCount].SetActive(false);
				m_nCount++;
				m_Sprite.color = new Color32 (255, 255, 255, 255);
				Invoke("LogoStart", m_fDelayTime);
			}
		}
		else
			m_bLogoEnd = true;

		if (m_bLogoEnd)
			Application.LoadLevel("StageScene");
	}
	
	void LogoStart()
	{
		if (m_listLogo.Count > 0)
		{
			m_listLogo[m_nCount].SetActive(true);
			m_listLogo[m_nCount].GetComponent<Logosc>().setTweenLogo(TWEEN_TYPE.TT_ONCEREPEAT, 0.01f);
		}
	}

	void OnPress()
	{

	}
}
