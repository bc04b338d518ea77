/*
 * Holds the handlers that UI buttons call and forwards nearly every press to the GameManager taken
 * from m_GameMgr in Start. Digit buttons feed InputNumber, and mode buttons close the mode panel
 * and then restart in a given GAME_MODE. Panel buttons come in pairs: each Show or On handler has
 * the manager show a panel and registers it with m_BackKey through AddObj, and its Close or Off
 * partner hides it and calls RemoveObj. Other handlers reach ads, store pages, sharing and Google
 * Play through objects found by name or through singletons.
 */
using UnityEngine;

public class ButtonClicked : MonoBehaviour
{
	public GameObject m_GameMgr;
	private GameManager m_GameMgrsc;
	public UIButton		m_ButtonNormalSprite;
	/// <summary>
	/// Records the open panels for the back key; Show handlers add to it and Close handlers remove
	/// from it, so the two must stay paired.
	/// </summary>
	public BackKey		m_BackKey;

	//button sound
	public bool m_bSound = true;

	//=================================================================
	// Mono
	//=================================================================
	void Start () { m_GameMgrsc = m_GameMgr.GetComponent<GameManager>(); }
	void Update () { }

	//=================================================================
	// Button function
	//=================================================================
	public void ButtonClick0()
	{
		// The digit goes straight to GameManager; the other digit handlers below do the same with
		// their own value.
		m_GameMgrsc.InputNumber(0);
		if (Debug.isDebugBuild)
			Log.log("log Test");
	}

	public void ButtonClick1() { m_GameMgrsc.InputNumber(1); }
	public void ButtonClick2() { m_GameMgrsc.InputNumber(2); }
	public void ButtonClick3() { m_GameMgrsc.InputNumber(3); }
	public void ButtonClick4() { m_GameMgrsc.InputNumber(4); }
	public void ButtonClick5() { m_GameMgrsc.InputNumber(5); }
	public void ButtonClick6() { m_GameMgrsc.InputNumber(6); }
	public void ButtonClick7() { m_GameMgrsc.InputNumber(7); }
	public void ButtonClick8() { m_GameMgrsc.InputNumber(8); }
	public void ButtonClick9() { m_GameMgrsc.InputNumber(9); }

	public void ButtonEnter()
	{
	}

	public void ButtonDelete()
	{
		m_GameMgrsc.DeleteNumber();
	}

	public void GameEnd()
	{
		// Player data is saved before Application.Quit so it is written before the app closes;
		// this needs a scene object named Player that carries Playersc.
		GameObject.Find("Player").GetComponent<Playersc>().Save();
		Application.Quit();
	}

	/// <summary>
	/// Each mode start closes the mode panel first, which also removes one entry from m_BackKey,
	/// and then restarts the manager in its mode.
	/// </summary>
	public void Restart()	{ CloseModePanel(); m_GameMgrsc.Restart(GAME_MODE.GM_HELL); }
	public void TimeStart()	{ CloseModePanel(); m_GameMgrsc.Restart(GAME_MODE.GM_TIME); }
	public void ClassicStart() { CloseModePanel(); m_GameMgrsc.Restart(GAME_MODE.GM_CLASSIC); }
	public void FlashStart() { CloseModePanel(); }
	public void Make99Start() { CloseModePanel(); m_GameMgrsc.Restart(GAME_MODE.GM_MAKE99); }

	/// <summary>
	/// Returns to the start screen: drops the playing panel from m_BackKey, stops play, switches to
	/// the main audio, hides the pen sprite and swaps the panels so only the start panel is active.
	/// </summary>
	public void HomeButton()
	{
		m_BackKey.RemovePlayingPanel();

		m_GameMgrsc.m_bPlay = false;
		m_GameMgrsc.ChangeMainAudio();
		m_GameMgrsc.m_Pensc.HideSprite();
		m_GameMgrsc.m_ePanelType = PANEL_TYPE.PT_START;

		m_GameMgrsc.m_Circle.SetActive(false);

		m_GameMgrsc.m_StartPanel.SetActive(true);
		m_GameMgrsc.m_StagePanel.SetActive(false);
		m_GameMgrsc.m_EndPanel.SetActive(false);
	}

	public void SoundOnOff()
	{
		// The state is flipped first, so the branches and ButtonSound see the new value: on sets
		// full volume and the sound_on sprite, and off mutes the source and shows sound_off.
		m_bSound = !m_bSound;

		if (m_bSound)
		{
			m_GameMgrsc.m_AudioSource.volume = 1.0f;
			m_ButtonNormalSprite.normalSprite = "sound_on";
			m_GameMgrsc.ButtonSound(m_bSound);
		}

		else
		{
			m_GameMgrsc.m_AudioSource.volume = 0;
			m_ButtonNormalSprite.normalSprite = "sound_off";
			m_GameMgrsc.ButtonSound(m_bSound);
		}
	}

	public void ShopOnButton()
	{
		m_GameMgrsc.ShopClick(true);
		m_BackKey.AddObj(m_GameMgrsc.m_ShopPanel);
	}

	public void ShopOffButton()
	{
		m_GameMgrsc.ShopClick(false);
		m_BackKey.RemoveObj();
	}
	
	//=================================================================
	// Shop function
	//=================================================================
	public void ShopItemClick1() { ShopItemClickCheck(ITEM_TYPE.IT_1); }
	public void ShopItemClick2() { ShopItemClickCheck(ITEM_TYPE.IT_2); }
	public void ShopItemClick3() { ShopItemClickCheck(ITEM_TYPE.IT_3); }
	public void ShopItemClick4() { ShopItemClickCheck(ITEM_TYPE.IT_4); }
	public void ShopItemClick5() { ShopItemClickCheck(ITEM_TYPE.IT_5); }
	public void ShopItemClick6() { ShopItemClickCheck(ITEM_TYPE.IT_6); }
	public void ShopItemClick7() { ShopItemClickCheck(ITEM_TYPE.IT_7); }
	public void ShopItemClick8() { ShopItemClickCheck(ITEM_TYPE.IT_8); }
	public void ShopItemClick9() { ShopItemClickCheck(ITEM_TYPE.IT_9); }
	public void ShopItemClick10() { ShopItemClickCheck(ITEM_TYPE.IT_10); }
	public void ShopItemClick11() { ShopItemClickCheck(ITEM_TYPE.IT_11); }
	public void ShopItemClick12() { ShopItemClickCheck(ITEM_TYPE.IT_12); }

	private void ShopItemClickCheck(ITEM_TYPE eType)
	{
	}
	
	public void CloseMessageBox()
	{
		// Hides the banner on the object named Admob before closing the message box and removing
		// it from m_BackKey.
		GameObject.Find("Admob").GetComponent<Admobsc>().BannerHide();
		m_GameMgrsc.CloseMessageBox();
		m_BackKey.RemoveObj();
	}

	public void BuyItem()
	{
		m_GameMgrsc.BuyItem();
		// Unlike the Close handlers, this clears all entries in m_BackKey, not just one.
		m_BackKey.RemoveAllObj();
	}
	
	//video button function
	public void VideoButton()
	{
		// VideoEnd is subscribed before the video is shown and unsubscribes itself when the ad
		// finishes, so each subscription handles one finish event.
		VungleManager.OnAdFinishedEvent += VideoEnd;
		VungleMgr.GetInstance.ShowVideoVungle();
	}

	public void VideoEnd(AdFinishedEventArgs args)
	{
		VungleManager.OnAdFinishedEvent -= VideoEnd;
	}

	//full banner admob function
	public void FullBannerShow()
	{
		GameObject.Find("Admob").GetComponent<Admobsc>().FullShowAD();
	}

	//google play services
	public void ShowLeaderBoards() { SA_Singleton<GooglePlayManager>.Instance.ShowLeaderBoardsUI(); }
	/// <summary>
	/// Replays the mode currently stored in m_eGameType.
	/// </summary>
	public void RestartButton() { m_GameMgrsc.Restart(m_GameMgrsc.m_eGameType); }
	public void SharingButton()
	{
		AndroidSocialGate.StartShareIntent("Share Make100", m_GameMgrsc.m_Datafile.ShareDescription, string.Empty);
		// Marks on the manager that a share was started.
		m_GameMgrsc.bShare = true;
	}

	public void ShowAchievement() { SA_Singleton<GooglePlayManager>.Instance.ShowAchievementsUI(); }
	public void SaveData() { }

	public void OptionButton()
	{
		m_GameMgrsc.ShowOption(true);
		m_BackKey.AddObj(m_GameMgrsc.m_OptionPanel);
	}

	public void CloseOption()
	{
		m_GameMgrsc.ShowOption(false);
		m_BackKey.RemoveObj();
	}
	
	public void GoogleButton()
	{
		m_GameMgrsc.ShowGoogle(true);
		m_BackKey.AddObj(m_GameMgrsc.m_GooglePanel);
	}

	public void CloseGoogle()
	{
		m_GameMgrsc.ShowGoogle(false);
		m_BackKey.RemoveObj();
	}

	public void CashBuy()
	{
		// Starts a purchase of the fixed product id testcash.
		GPaymnetManagerExample.purchase("testcash");
	}

	//==========================================
	//Web UrL 
	//==========================================
	public void WebURL_1()
	{
		// The market scheme opens the listing in the device's store app.
		Application.OpenURL("market://details?id=com.raltania.superballadv");
	}

	public void WebURL_2()
	{
		
	}

	public void WebURL_3()
	{
		Application.OpenURL("market://details?id=com.raltania.crashclimber");
	}

	public void Review()
	{
		Application.OpenURL("market://details?id=com.examplestudio.Make100");
	}

	public void ShowPanel()
	{
		m_GameMgrsc.ShowWepPanel(true);
		m_BackKey.AddObj(m_GameMgrsc.m_WepPanel);
	}

	public void CloseWepPanel()
	{
		m_GameMgrsc.ShowWepPanel(false);
		m_BackKey.RemoveObj();
	}

	public void ShowModePanel()
	{
		m_GameMgrsc.ShowModePanel(true);
		m_BackKey.AddObj(m_GameMgrsc.m_ModePanel);
	}

	/// <summary>
	/// Every mode start handler above calls this, so each of them removes one m_BackKey entry.
	/// </summary>
	public void CloseModePanel()
	{
		m_GameMgrsc.ShowModePanel(false);
		m_BackKey.RemoveObj();
	}

	public void ShowTutorial()
	{
		m_GameMgrsc.ShowTutorial(true);
		m_BackKey.AddObj(m_GameMgrsc.m_TutoPanel);
	}

	public void CloseTutorial()
	{
		m_GameMgrsc.ShowTutorial(false);
		m_BackKey.RemoveObj();
	}

	public void CloseModePopup()
	{
		m_GameMgrsc.ShowModePopup(false);
		m_BackKey.RemoveObj();
	}

	public void ShowGiftBox()
	{
		m_GameMgrsc.ShowGiftBox(true);
		m_BackKey.AddObj(m_GameMgrsc.m_GiftPanel);
	}

	public void CloseGiftBox()
	{
		m_GameMgrsc.ShowGiftBox(false);
		m_BackKey.RemoveObj();
	}

	public void RestoreButton()
	{
		m_GameMgrsc.ShowRestoreMessage(true);
		m_BackKey.AddObj(m_GameMgrsc.m_Restore);
	}

	public void CloseRestore()
	{
		m_GameMgrsc.ShowRestoreMessage(false);
		m_BackKey.RemoveObj();
	}
}
