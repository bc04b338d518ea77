/*
 * Loads the achievement text for the device language and shares it through a singleton that is
 * found or created on first use. Load picks the Korean or English file and uses its path as the
 * dictionary key. AChievDataList reads back through m_strLangKey, so Load must run before that
 * property is read.
 */
using UnityEngine;
using System.Collections.Generic;

public class CSVDataMgr : MonoBehaviour
{
    public static CSVDataMgr m_Instance;
	public static string g_strKorFilePath = "CSV/KorAchievment";
	public static string g_strEngFilePath = "CSV/EngAchievment";
	private Dictionary<string, CSVParser> m_dicData;
	public string m_strLangKey;

	public CSVAChievList AChievDataList { get { return m_dicData[m_strLangKey] as CSVAChievList; } }

    public static CSVDataMgr Instance 
	{
		get 
		{
			if (m_Instance == null) 
			{	
				m_Instance = FindObjectOfType(typeof(CSVDataMgr)) as CSVDataMgr;
				
				// 그래도 없으면 새로 만든다
				if (m_Instance == null) 
				{
					// A holder created here persists across scene loads; an instance found in the
					// scene is not marked that way here.
					GameObject newGameobj = new GameObject();
					m_Instance = newGameobj.AddComponent<CSVDataMgr>();
					newGameobj.name = "(singleton) "+typeof(CSVDataMgr).ToString();
					DontDestroyOnLoad(newGameobj);
				}
			}
			
			return m_Instance;
		}
	}

	//=================================================================
	// data load
	//=================================================================
	public void Load()
	{
		m_dicData = new Dictionary<string, CSVParser>();
		CSVAChievList obj = new CSVAChievList();
		if (Application.systemLanguage == SystemLanguage.Korean)
		{
			obj.LoadFile(g_strKorFilePath);
			m_strLangKey = g_strKorFilePath;
		}
		else
		{
			obj.LoadFile(g_strEngFilePath);
			m_strLangKey = g_strEngFilePath;
		}
		
		m_dicData.Add(m_strLangKey, obj);
	}
}
