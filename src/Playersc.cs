using UnityEngine;

public class UserData
{
	public int[] m_nAchievClear = new int[12];
	public int[] m_nTypePlayCount = new int[System.Enum.GetValues(typeof(GAME_MODE)).Length];
	public int m_nTotalAnswerCount;
	public int m_nCoin;
}

/// <summary>
/// The player's progress, kept in PlayerPrefs: Awake loads what Save wrote.
/// </summary>
public class Playersc : MonoBehaviour
{
	public UserData m_UserData = new UserData();

	//=================================================================
	// Mono
	//=================================================================
	void Awake() { Keep(false); }

	public void Save()
	{
		Keep(true);
		PlayerPrefs.Save();
	}

	public void setCoin(int nCoin) { m_UserData.m_nCoin = nCoin; }

	// Writes every value to PlayerPrefs when bSave is set, else reads each one back.
	private void Keep(bool bSave)
	{
		for (int i = 0; i < m_UserData.m_nAchievClear.Length; i++)
			m_UserData.m_nAchievClear[i] = Keep("AchievClear" + i, m_UserData.m_nAchievClear[i], bSave);
		for (int i = 0; i < m_UserData.m_nTypePlayCount.Length; i++)
			m_UserData.m_nTypePlayCount[i] = Keep("TypePlayCount" + i, m_UserData.m_nTypePlayCount[i], bSave);
		m_UserData.m_nTotalAnswerCount = Keep("TotalAnswerCount", m_UserData.m_nTotalAnswerCount, bSave);
		m_UserData.m_nCoin = Keep("Coin", m_UserData.m_nCoin, bSave);
	}

	private int Keep(string strKey, int nValue, bool bSave)
	{
		if (!bSave)
			return PlayerPrefs.GetInt(strKey, nValue);
		PlayerPrefs.SetInt(strKey, nValue);
		return nValue;
	}
}
