/*
 * Picks the share text once by system language: Korean gets the built-in text, any other language
 * gets the DataEnglish text asset.
 */
using UnityEngine;

public class DataFile : MonoBehaviour {

    public bool m_bKorea;
    public static string m_FilePathen = "DataEnglish";
    private string m_strShareDescription;

    public string ShareDescription
    {
        get
        {
            return m_strShareDescription;
        }
    }
    // Use this for initialization
    void Awake () {

        // Awake runs before any Start, so other scripts can read ShareDescription there.
        SystemLanguage  eLanguage = Application.systemLanguage;

        m_bKorea = true;

        if (eLanguage == SystemLanguage.Korean)
        {
            m_strShareDescription = "#Make100!\n 당신의 좌뇌를 자극하는 심플한 퀴즈!\n 지금 다운로드 받고, 당신의 두뇌를 똑똑하게!\n https://play.google.com/store/apps/details?id=com.example.Make100";
        }
        else
        {
            m_strShareDescription = LoadTextFile(m_FilePathen);
        }
        
    }
	
	void Start () {
	
	}

    void Update()
    {
    }

    // txt 파일 읽어오는 함수 
    public string LoadTextFile(string filePath)
    {
        // Loads from the Resources Data folder; a missing asset is logged and gives null, which
        // then becomes ShareDescription.
        TextAsset file = Resources.Load<TextAsset>("Data/" + filePath);

        if (file == null)
        {
            Debug.Log("LoadTextFile Error");
            Log.log("LoadTextFile Error");
            return null;
        }
        return file.text;
    }

}
