/*
 * Keeps a stack of open UI panels and handles the Android back key. In the stage scene, back
 * closes the topmost panel through the matching GameManager call and pops it; with no panels open,
 * it toggles a pause menu instead. Panels register with AddObj and are popped with RemoveObj.
 * PauseButton and BackButton share m_RealPrefab and m_bBackClick. One press creates the menu,
 * freezes time and stops the music; the next destroys it and restores time and sound.
 */
using UnityEngine;
using System.Collections.Generic;


public class BackKey : MonoBehaviour {

	public GameObject m_Prefab;
    public GameObject m_PrefabPlaying;
    public GameObject m_RealPrefab;
    public GameManager m_GameMgr;
    /// <summary>
    /// Open panels in opening order; the last entry is the one the back key closes.
    /// </summary>
    public List<GameObject> m_listPop = new List<GameObject>();

    private List<string> m_listPanelName = new List<string>();
    /// <summary>
    /// True while the pause menu from PauseButton is showing; each PauseButton call flips it.
    /// </summary>
    private bool m_bBackClick;

    
	// Use this for initialization
	void Start () {
	    m_bBackClick = false;
	}
	
	// Update is called once per frame
	void Update () {

            if (Application.platform == RuntimePlatform.Android)
            {
                // The A key is accepted along with Escape, which Unity reports for the Android
                // back button.
                if (Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.A))
                {
                    // Outside StageScene the back key does nothing at all, not even the pause
                    // menu.
                    if (Application.loadedLevelName != "StageScene")
                    {
                        return;
                    }
                    // Panels are matched by GameObject name, and a name not listed here is simply
                    // deactivated. Either way the entry is popped afterwards.
                    if (m_listPop.Count > 0)
                    {
                        if (m_listPop[m_listPop.Count - 1].name == "ShopPanel")
                        {
                            m_GameMgr.ShopClick(false);
                        }
                        else if (m_listPop[m_listPop.Count - 1].name == "OptionPanel")
                        {
                            m_GameMgr.ShowOption(false);
                        }
                        else if (m_listPop[m_listPop.Count - 1].name == "WepPanel")
                        {
                            m_GameMgr.ShowWepPanel(false);
                        }
                        else if (m_listPop[m_listPop.Count - 1].name == "ModePanel")
                        {
                            m_GameMgr.ShowModePanel(false);
                        }
                        else if (m_listPop[m_listPop.Count - 1].name == "TutoPanel")
                        {
                            m_GameMgr.ShowTutorial(false);
                        }
                        else if (m_listPop[m_listPop.Count - 1].name == "Popup")
                        {
                            m_GameMgr.ShowModePopup(false);
                        }
                        else if (m_listPop[m_listPop.Count - 1].name == "GiftPanel")
                        {
                            m_GameMgr.ShowGiftBox(false);
                        }
                        else if (m_listPop[m_listPop.Count - 1].name == "Achievenment")
                        {
                            m_GameMgr.CheckAchievebment();
                        }
                        else if(m_listPop[m_listPop.Count-1].name=="RestoreFrontBG")
                        {
                            m_GameMgr.ShowRestoreMessage(false);
                        }else
                        {
                            m_listPop[m_listPop.Count - 1].SetActive(false);
                        }

                        RemoveObj();
                     
                    }else
                    {
                    // With nothing stacked, back opens the pause menu, or closes it if it is
                    // already shown.
                    PauseButton();
                    }
                }
            }
    }

    public void RemovePlayingPanel()
    {
        BackButton();
    }

    public void AddObj(GameObject panelObj)
    {
        m_listPop.Add(panelObj);
    }

    public void RemoveObj()
    {
        if (m_listPop.Count > 0)
        {
            // Pops only the top entry and does nothing on an empty stack. The panel itself is not
            // hidden or destroyed here.
            m_listPop.Remove(m_listPop[m_listPop.Count - 1]);
        }
    }

    public void RemoveAllObj()
    {
     
            while(m_listPop.Count>0)
            { RemoveObj();
            }
       
    }

    public void PauseButton()
    {
         m_bBackClick = !m_bBackClick;
        if (m_bBackClick)
        {
            // The mid-play menu sends its main button to ButtonMgr and its other two buttons to
            // this object; the other menu routes all three buttons here.
            if (m_GameMgr.m_bPlay)
            {
                m_RealPrefab = (GameObject)Instantiate(m_PrefabPlaying);
                m_RealPrefab.transform.Find("EndBG").transform.Find("FrontBG").transform.Find("MainButton").
                    GetComponent<UIButtonMessage>().target = GameObject.Find("ButtonMgr");

            m_RealPrefab.transform.Find("EndBG").transform.Find("FrontBG").transform.Find("ContinueButton").
                    GetComponent<UIButtonMessage>().target = GameObject.Find("BackKey");

                m_RealPrefab.transform.Find("EndBG").transform.Find("FrontBG").transform.Find("Button").
                    GetComponent<UIButtonMessage>().target = GameObject.Find("BackKey");
            }
            else
            {
                m_RealPrefab = (GameObject)Instantiate(m_Prefab);

                m_RealPrefab.transform.Find("EndBG").transform.Find("FrontBG").transform.Find("EndButton").
                    GetComponent<UIButtonMessage>().target = GameObject.Find("BackKey");

                m_RealPrefab.transform.Find("EndBG").transform.Find("FrontBG").transform.Find("ContinueButton").
                    GetComponent<UIButtonMessage>().target = GameObject.Find("BackKey");

                m_RealPrefab.transform.Find("EndBG").transform.Find("FrontBG").transform.Find("Button").
                    GetComponent<UIButtonMessage>().target = GameObject.Find("BackKey");
            }

            // Parented under the UI anchor, with local scale reset to one after reparenting so the
            // menu keeps its prefab size.
            m_RealPrefab.transform.parent = GameObject.Find("Anchor").transform;
            m_RealPrefab.transform.localScale = Vector3.one;

            if (Application.loadedLevelName.Equals("StageScene"))
            {
                // Time is frozen only in StageScene; elsewhere the menu appears while time keeps
                // running.
                Time.timeScale = 0;

                GameObject.Find("GameMgr").GetComponent<GameManager>().m_AudioSource.Stop();
            }

        }else
        {
            BackButton();
        }
    }

	public void GameEnd()
	{
		Application.Quit ();
	}

	public void BackButton()
	{
		// Clears the pause state and restores normal time. Music resumes only when
		// ButtonClicked.m_bSound is on. Also reached from RemovePlayingPanel and from the second
		// PauseButton press.
		Destroy (m_RealPrefab);
		m_bBackClick = false;
        if (GameObject.Find("ButtonMgr").GetComponent<ButtonClicked>().m_bSound)
        {
            GameObject.Find("GameMgr").GetComponent<GameManager>().m_AudioSource.Play();
        }
        Time.timeScale = 1;
	}

}
