/*
 * Loads a text asset from Resources, splits it on commas only, and passes the pieces to Parse,
 * which subclasses override.
 */
using UnityEngine;

public class CSVParser  {
    public CSVParser()
    {

    }

    ~CSVParser()
    {
    }

    public virtual void Parse(string[] inputData)
    {
       
    }

    public void LoadFile(string filePath)
    {
        TextAsset txt = Resources.Load<TextAsset>(filePath);

        if (txt == null)
        {
            Debug.Log("LoadFile Error");
            Log.log("LoadFile Error");
            return;
        }
        string[] stringList = txt.text.Split(',');

        Parse(stringList);
    }
	


}
