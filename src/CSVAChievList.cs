/*
 * Splits flat CSV values into parallel title and description lists.
 */
using UnityEngine;
using System.Collections.Generic;

public class CSVAChievList : CSVParser 
{
	public List<string>	m_listTitle;
	public List<string>	m_listDes;

	//=================================================================
	// CSV
	//=================================================================
	public override void Parse(string[] inputData)
	{
		m_listTitle = new List<string>();
		m_listDes = new List<string>();
		for (int i = 0; i < inputData.Length; i++)
		{
			// At each even count the previous value is a title and this one is its description, so
			// the values A a B b C give titles A and B and drop C.
			int nCount = i + 1;
            if (nCount % 2 == 0)
            {
                m_listTitle.Add(inputData[i-1]);
                m_listDes.Add(inputData[i]);
            }
        }
	}
}
