/*
 * Shows one achievement card. SetAchievenment copies the title and description for an index from
 * the CSV achievement data and picks a sprite name. OnEnable then pushes those stored values into
 * the sprite and labels. Clicking the card pops it from the BackKey stack and calls
 * GameManager.CheckAchievebment.
 */
using UnityEngine;
using System.Collections.Generic;

public class AwardAchsc : MonoBehaviour {

    public UISprite m_Sprite;
    public UILabel m_NameLabel;
    public UILabel m_DescriptionLabel;
    public string m_strSpriteName;
    public string m_strAchName;
    public string m_strDescription;
    public List<string> m_listName = new List<string>();
    // Use this for initialization
    void Start()
    {

    }

    void OnEnable()
    {
        // Values are applied only on enable, so SetAchievenment must run before the object is
        // activated for the card to show them.
        m_Sprite.spriteName = m_strSpriteName;
        // Resizes the sprite to the native size of the newly chosen image.
        m_Sprite.MakePixelPerfect();
        m_NameLabel.text = m_strAchName;
        m_DescriptionLabel.text = m_strDescription;
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Each call appends, so calling it twice duplicates all twelve entries.
    /// </summary>
    public void InitText()
    {
        
        m_listName.Add("Conte");
        m_listName.Add("Sumer");
        m_listName.Add("Richard Feyman");
        m_listName.Add("Henri Poincare");
        m_listName.Add("ZeroOne");
        m_listName.Add("Euclid");
        m_listName.Add("Stephen Hawking");
        m_listName.Add("Mauchly and Eckert");
        m_listName.Add("Isaac Newton");
        m_listName.Add("Galileo Galilei");
        m_listName.Add("Copernicus");
        m_listName.Add("Thales");
    }

    public void SetAchievenment(int nIndex)
    {
        CSVAChievList AchievData = CSVDataMgr.Instance.AChievDataList;

        m_strAchName = AchievData.m_listTitle[nIndex];
        m_strDescription = AchievData.m_listDes[nIndex];

        // Indices 0 through 11 each map to a fixed sprite name. Any other index logs an error and
        // leaves m_strSpriteName as it was.
        if (nIndex == 0)
        {
            m_strSpriteName = "conte";
        }
        else if (nIndex == 1)
        {
            m_strSpriteName = "sumer";
        }
        else if (nIndex == 2)
        {
            m_strSpriteName = "richard";
        }
        else if (nIndex == 3)
        {
            m_strSpriteName = "henri";
        }
        else if (nIndex == 4)
        {
            m_strSpriteName = "zeroone";
        }
        else if (nIndex == 5)
        {
            m_strSpriteName = "euclid";
        }
        else if (nIndex == 6)
        {
            m_strSpriteName = "stephen";
        }
        else if (nIndex == 7)
        {
            m_strSpriteName = "mauchly";
        }
        else if (nIndex == 8)
        {
            m_strSpriteName = "isaacnewton";
        }
        else if (nIndex == 9)
        {
            m_strSpriteName = "galileo";
        }
        else if (nIndex == 10)
        {
            m_strSpriteName = "einstein";
        }
        else if (nIndex == 11)
        {
            m_strSpriteName = "thales";
        }
        else
        {
            Debug.Log("SetAchievenment Error");
            Log.log("SetAchievenment Error");
        }
    }

    public void OnClick()
    {
        // A click closes the card as the back key does, which pops its BackKey entry.
        GameObject.Find("BackKey").GetComponent<BackKey>().RemoveObj();
        GameObject.Find("GameMgr").GetComponent<GameManager>().CheckAchievebment();
    }
}
