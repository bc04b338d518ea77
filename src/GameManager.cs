/*
 * Runs one round of the number game and its end. Restart fixes the target (99 or 100) and resets
 * the counters. It then shows the stage panel, restarts TimeUpdate's countTime coroutine and asks
 * the first question. InputNumber collects digits and grades once there are as many as the answer
 * has; a wrong answer costs time, or in hell mode ends the round. PlayEnd stops the timer and
 * counts the play, runs the end animations, shows the result and saves the player. Earned
 * achievements then come up one card at a time through CheckAchievebment.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Runs a round: asks for the number that makes the target with the one shown, grades what the
/// number keys enter, and ends the round with its animations, results and achievements. Also opens
/// and closes the panels for ButtonClicked and BackKey.
/// </summary>
public class GameManager : MonoBehaviour
{
	// Round
	public GAME_MODE m_eGameType;
	/// <summary>
	/// Set by Restart, PlayEnd and ShowModePanel to the screen now in front.
	/// </summary>
	public PANEL_TYPE m_ePanelType;
	public bool m_bPlay;
	public bool m_bHellFailed;
	public bool bShare;
	/// <summary>
	/// The time a round starts with, handed to TimeUpdate by Restart.
	/// </summary>
	public float m_fMaxTime = 8.0f;
	public float m_fRealPlayTime;
	public int m_nTotalSucessCount;
	public int m_nQuestion;
	/// <summary>
	/// Restart sets 99 for GM_MAKE99 and 100 for every other mode.
	/// </summary>
	public int m_nTargetNumber = 100;
	private string m_strInput = "";
	/// <summary>
	/// Coins given in this round; Restart zeroes it and IsCoinTime caps it.
	/// </summary>
	private int m_nRoundCoin;
	/// <summary>
	/// Set by PlayEnd so that the next Restart knows the end animations must be undone.
	/// </summary>
	private bool m_bEndAction;
	/// <summary>
	/// Filled through Achvsc.CheckAchievenment and used from the front, one card at a time.
	/// </summary>
	public List<int> m_listClearAchvIndex = new List<int>();

	// Panels
	public GameObject m_StartPanel;
	public GameObject m_StagePanel;
	public GameObject m_EndPanel;
	public GameObject m_ShopPanel;
	public GameObject m_OptionPanel;
	public GameObject m_GooglePanel;
	public GameObject m_WepPanel;
	public GameObject m_ModePanel;
	public GameObject m_TutoPanel;
	public GameObject m_PopupPanel;
	public GameObject m_GiftPanel;
	public GameObject m_Restore;
	public GameObject m_MessageBox;
	public GameObject m_AchievPanel;
	public GameObject m_Circle;

	// Parts
	public TimeUpdate m_TimeUpdate;
	public CircleUpdate m_CircleUpdate;
	public CircleTweensc m_CircleTweensc;
	public ButtonTweensc[] m_arrButtonTween;
	public EndBackGround m_EndBackGround;
	public Videosc m_Videosc;
	public AwardAchsc m_AwardAchsc;
	public Coinsc m_Coinsc;
	public Pensc m_Pensc;
	public BackKey m_BackKey;
	public DataFile m_Datafile;
	public UILabel m_QuestionLabel;
	public UILabel m_InputLabel;
	public UILabel m_ScoreLabel;

	// Sound
	public AudioSource m_AudioSource;
	public AudioClip m_MainClip;
	public AudioClip m_StageClip;
	public Audiosc m_ButtonAudio;

	//=================================================================
	// Mono
	//=================================================================
	void Awake()
	{
		// Both are sibling components on the same object, looked up once here.
		m_AudioSource = GetComponent<AudioSource>();
		m_Datafile = GetComponent<DataFile>();
	}

	void Start() { ChangeMainAudio(); }

	//=================================================================
	// Round
	//=================================================================
	public void Restart(GAME_MODE eType)
	{
		m_eGameType = eType;
		// With target 100, Random.Range(1, 100) gives a question from 1 to 99, so the answer is
		// also 1 to 99.
		m_nTargetNumber = eType == GAME_MODE.GM_MAKE99 ? 99 : 100;
		m_nTotalSucessCount = 0;
		m_fRealPlayTime = 0;
		m_bHellFailed = false;
		m_nRoundCoin = 0;

		m_ePanelType = PANEL_TYPE.PT_STAGE;
		m_StartPanel.SetActive(false);
		m_EndPanel.SetActive(false);
		m_StagePanel.SetActive(true);
		m_Circle.SetActive(true);
		m_Pensc.ShowSprite();
		ResetEndAction();

		// Stopped by name first so that a restart during play never leaves two countTime
		// coroutines running.
		m_TimeUpdate.StopCoroutine("countTime");
		m_TimeUpdate.m_fPlayTime = m_fMaxTime;
		m_TimeUpdate.initTime();
		m_bPlay = true;
		m_TimeUpdate.StartCoroutine("countTime", 0.01f);

		// SoundOnOff mutes by volume, so the clip is set and played either way.
		m_AudioSource.clip = m_StageClip;
		m_AudioSource.Play();
		NextQuestion();
	}

	// Puts back what the last PlayEnd moved, and the ring's colour.
	private void ResetEndAction()
	{
		m_CircleUpdate.m_eColorType = COLOR_TYPE.CT_WHITE;
		m_CircleUpdate.SetColor();
		// The ring colour is always reset; the rest is undone only after a PlayEnd has run.
		if (!m_bEndAction)
			return;

		m_bEndAction = false;
		m_CircleUpdate.SetFailedType(FAILED_ACTION_TYPE.FAY_NONE);
		m_CircleUpdate.FailedAction();
		m_CircleTweensc.EndTweenAction();
		foreach (ButtonTweensc button in m_arrButtonTween)
			button.ButtonTweenEnd();
	}

	private void NextQuestion()
	{
		// The upper bound is excluded, so with target 100 a question of 37 asks for 63.
		m_nQuestion = Random.Range(1, m_nTargetNumber);
		m_strInput = "";
		m_QuestionLabel.text = m_nQuestion.ToString();
		m_InputLabel.text = m_strInput;
	}

	/// <summary>
	/// Grades once as many digits as the answer has are keyed.
	/// </summary>
	public void InputNumber(int nNumber)
	{
		if (!m_bPlay)
			return;

		m_strInput += nNumber;
		m_InputLabel.text = m_strInput;
		// For question 37 the answer 63 has two digits, so "6" only waits and "63" is graded.
		// Question 93 needs 7, which is graded after one key.
		int nAnswer = m_nTargetNumber - m_nQuestion;
		if (m_strInput.Length < nAnswer.ToString().Length)
			return;

		// Counts every graded answer, whether right or wrong.
		GameObject.Find("Player").GetComponent<Playersc>().m_UserData.m_nTotalAnswerCount++;
		if (int.Parse(m_strInput) == nAnswer)
		{
			m_nTotalSucessCount++;
			// Time mode gives no bonus time for a right answer.
			if (m_eGameType != GAME_MODE.GM_TIME)
				m_TimeUpdate.SetTimeStatus(1, TIME_MODE.TM_ADD);
			m_ButtonAudio.SinglePlaySound(0);
		}
		else if (m_eGameType == GAME_MODE.GM_HELL)
		{
			// The return skips NextQuestion, so in hell mode the wrong input stays on screen after
			// the round ends.
			m_bHellFailed = true;
			PlayEnd();
			return;
		}
		else
		{
			m_TimeUpdate.SetTimeStatus(1, TIME_MODE.TM_SUB);
		}
		NextQuestion();
	}

	public void DeleteNumber()
	{
		// Deleting with nothing entered does nothing.
		if (m_strInput.Length == 0)
			return;

		m_strInput = m_strInput.Substring(0, m_strInput.Length - 1);
		m_InputLabel.text = m_strInput;
	}

	public void IsCoinTime()
	{
		// The cap comes from TimeUpdate.m_nMaxCoinCount and counts only this round.
		if (m_nRoundCoin >= m_TimeUpdate.m_nMaxCoinCount)
			return;

		m_nRoundCoin++;
		m_Coinsc.AddCoin(1);
	}

	public void PlayEnd()
	{
		m_bPlay = false;
		m_bEndAction = true;
		m_TimeUpdate.StopCoroutine("countTime");

		Playersc player = GameObject.Find("Player").GetComponent<Playersc>();
		int[] arrPlayCount = player.m_UserData.m_nTypePlayCount;
		// Indexed by the mode's enum value; the array is sized to the number of modes.
		arrPlayCount[(int)m_eGameType]++;

		if (m_eGameType == GAME_MODE.GM_HELL)
			m_CircleUpdate.SetFailedType(FAILED_ACTION_TYPE.FAY_SUVIVAL);
		else if (m_eGameType == GAME_MODE.GM_TIME)
			m_CircleUpdate.SetFailedType(FAILED_ACTION_TYPE.FAY_TIMEATTACK);
		else
			m_CircleUpdate.SetFailedType(FAILED_ACTION_TYPE.FAY_NONE);
		m_CircleUpdate.FailedAction();
		m_CircleTweensc.SetTweenAction();
		// Button i starts after i × 0.1 s, so the tenth key starts at 0.9 s.
		for (int i = 0; i < m_arrButtonTween.Length; i++)
			m_arrButtonTween[i].ButtonTweenStart(i * 0.1f);

		// Videosc starts blinking in OnEnable, so the result is set before the panel shows.
		int nAllPlayCount = 0;
		for (int i = 0; i < arrPlayCount.Length; i++)
			nAllPlayCount += arrPlayCount[i];
		// Cycles through results 1, 2 and 3 by total plays; after 4 plays in all, 1 + 4 % 3 = 2.
		m_Videosc.SetResult(1 + nAllPlayCount % 3);

		m_ePanelType = PANEL_TYPE.PT_END;
		m_EndPanel.SetActive(true);
		m_ScoreLabel.text = m_nTotalSucessCount.ToString();
		m_EndBackGround.EndAction();

		// Achvsc is handed the list, and the next call shows its first entry.
		Achvsc.CheckAchievenment(m_listClearAchvIndex);
		CheckAchievebment();
		// Saved after the play count and the answer counts have changed.
		player.Save();
	}

	/// <summary>
	/// Shows the next earned achievement on the card and pushes the card on BackKey, or hides the
	/// card when none is left.
	/// </summary>
	public void CheckAchievebment()
	{
		// With nothing left the card hides, which also closes the last one after it has been seen.
		if (m_listClearAchvIndex.Count == 0)
		{
			m_AchievPanel.SetActive(false);
			return;
		}

		m_AwardAchsc.SetAchievenment(m_listClearAchvIndex[0]);
		m_listClearAchvIndex.RemoveAt(0);
		// OnEnable fills the card, so it opens afresh for each achievement.
		m_AchievPanel.SetActive(false);
		m_AchievPanel.SetActive(true);
		m_BackKey.AddObj(m_AchievPanel);
	}

	//=================================================================
	// Panels
	//=================================================================
	public void ShopClick(bool bShow) { m_ShopPanel.SetActive(bShow); }
	public void ShowOption(bool bShow) { m_OptionPanel.SetActive(bShow); }
	public void ShowGoogle(bool bShow) { m_GooglePanel.SetActive(bShow); }
	public void ShowWepPanel(bool bShow) { m_WepPanel.SetActive(bShow); }
	public void ShowTutorial(bool bShow) { m_TutoPanel.SetActive(bShow); }
	public void ShowModePopup(bool bShow) { m_PopupPanel.SetActive(bShow); }
	public void ShowGiftBox(bool bShow) { m_GiftPanel.SetActive(bShow); }
	public void ShowRestoreMessage(bool bShow) { m_Restore.SetActive(bShow); }

	public void ShowModePanel(bool bShow)
	{
		m_ModePanel.SetActive(bShow);
		// Closing the mode panel puts the panel state back to the start screen.
		m_ePanelType = bShow ? PANEL_TYPE.PT_MODE_SELECT : PANEL_TYPE.PT_START;
	}

	public void CloseMessageBox() { m_MessageBox.SetActive(false); }

	public void BuyItem()
	{
		// Only closes the message box and the shop; no purchase is made here.
		m_MessageBox.SetActive(false);
		m_ShopPanel.SetActive(false);
	}

	//=================================================================
	// Sound
	//=================================================================
	public void ChangeMainAudio()
	{
		m_AudioSource.clip = m_MainClip;
		m_AudioSource.Play();
	}

	public void ButtonSound(bool bSound) { m_ButtonAudio.VolumeOnOff(bSound); }
}
