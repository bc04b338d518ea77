/*
 * Drives the game one fresh start at a time through Play and checks each player action by the text
 * screens the host prints, the game objects it leaves and the saved data. Each Play gets its own
 * data folder unless one is passed in. Passing an earlier run's Application.persistentDataPath to
 * a new Play is how tests check what survives a restart. Time is advanced with the "wait" and
 * "away" commands, so timer, fade and delayed-sound checks depend on the seconds those commands
 * name. Some tests set GameManager, TimeUpdate or UserData fields directly to reach a state
 * quickly.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>One test for each thing the player does, from the start and typed commands.</summary>
public class PlayerActionTests
{
	[Fact]
	public void Launch_FadesLogosInTurnThenShowsStartScreenInSystemLanguage()
	{
		Play play = new Play();
		// Logo2 must first appear after the last Logo1 line, so the two fades run one after the
		// other rather than overlapping.
		int nLogo1 = play.Launch.IndexOf("logo Logo1"), nLogo2 = play.Launch.IndexOf("logo Logo2");
		Assert.True(nLogo1 >= 0 && nLogo2 > play.Launch.LastIndexOf("logo Logo1"));
		foreach (string logo in new[] { "logo Logo1", "logo Logo2" })
		{
			// Each logo line ends in a four-character alpha such as 0.50. It is parsed with the
			// invariant culture so a comma-decimal system locale cannot break it, and the values
			// keep the order they were printed in.
			float[] alpha = play.Launch.Split('\n').Where(l => l.StartsWith(logo)).Select(l => float.Parse(l.Substring(l.Length - 4), CultureInfo.InvariantCulture)).ToArray();
			int nTop = Array.IndexOf(alpha, alpha.Max());
			// The peak must sit strictly inside the sequence, which means the alpha went up and
			// then came down; a fade that only rose or only fell would put the maximum at an end.
			Assert.True(nTop > 0 && nTop < alpha.Length - 1, logo + " rises, then falls");
		}
		// EndsWith requires these lines to be the very last ones printed at launch, so any later
		// output fails the test.
		Assert.EndsWith("panels: StartPanel\nsound: music 1, button sound_on, effects 1\n> sound GameMgr: plays MainMusic (volume 1)\n", play.Launch);
		// The achievement table is read at start in the system language; the first title and the
		// 12 descriptions are checked here for English and below for Korean.
		Assert.Equal("Conte", CSVDataMgr.Instance.AChievDataList.m_listTitle[0]);
		Assert.Equal(12, CSVDataMgr.Instance.AChievDataList.m_listDes.Count);

		// A second start with a Korean system language makes CSVDataMgr.Instance report the Korean
		// table, so the table is read again on each start.
		Play korean = new Play(SystemLanguage.Korean);
		Assert.Equal("콩트", CSVDataMgr.Instance.AChievDataList.m_listTitle[0]);
		Assert.Equal(12, CSVDataMgr.Instance.AChievDataList.m_listDes.Count);
		Assert.Contains("당신의 좌뇌를 자극하는 심플한 퀴즈!", korean.Do("SharingButton"));
	}

	/// <summary>
	/// The target is 100 in every mode except Make99, where it is 99.
	/// </summary>
	[Theory]
	[InlineData("TimeStart", GAME_MODE.GM_TIME, 100)]
	[InlineData("ClassicStart", GAME_MODE.GM_CLASSIC, 100)]
	[InlineData("Restart", GAME_MODE.GM_HELL, 100)]
	[InlineData("Make99Start", GAME_MODE.GM_MAKE99, 99)]
	public void ModePanel_StartsRoundInEachMode(string command, GAME_MODE eMode, int nTarget)
	{
		Play play = new Play();
		string screen = play.Do("ShowModePanel", command);
		Assert.Contains("panels: StagePanel\n", screen);
		Assert.True(play.Gm.m_bPlay);
		Assert.Equal(eMode, play.Gm.m_eGameType);
		Assert.Equal(nTarget, play.Gm.m_nTargetNumber);
		// Play.Answer keys target minus question, so the question must leave a positive answer;
		// with target 100 it lies in 1..99.
		Assert.InRange(play.Gm.m_nQuestion, 1, nTarget - 1);
		// Starting a round must leave no popups registered with the back key.
		Assert.Empty(play.Back.m_listPop);
	}

	[Fact]
	public void FlashStart_OnlyClosesModePanel()
	{
		Play play = new Play();
		Assert.Contains("panels: StartPanel\n", play.Do("ShowModePanel", "FlashStart"));
		Assert.False(play.Gm.m_bPlay);
	}

	[Fact]
	public void Answers_GradeAddAndSubtractTime()
	{
		Play play = new Play();
		play.Do("ClassicStart");
		// Fixing the question at 50 makes the right classic answer 100 - 50 = 50. Because its last
		// digit is 0, Play.Answer keys 51 for the wrong answer.
		play.Gm.m_nQuestion = 50;
		// Typing 9 and deleting it must empty the input label, so stray input cannot prefix the
		// answer keyed next.
		play.Do("ButtonClick9", "ButtonDelete");
		Assert.Equal("", Play.Find<UILabel>("InputLabel").text);

		// The clock is set to 5 seconds so that both the gain from a right answer and the loss
		// from a wrong one can be measured.
		float fBefore = play.Clock.m_fPlayTime = 5f;
		Assert.Contains("one shot Correct", play.Answer(true));
		// Half a second lets the grading finish before the counts and the clock are read.
		play.Do("wait 0.5");
		Assert.Equal(1, play.Gm.m_nTotalSucessCount);
		Assert.True(play.Clock.m_fPlayTime > fBefore);

		fBefore = play.Clock.m_fPlayTime;
		play.Answer(false);
		play.Do("wait 0.5");
		Assert.Equal(1, play.Gm.m_nTotalSucessCount);
		// The drop includes the half-second wait as well as the penalty for the wrong answer.
		Assert.True(play.Clock.m_fPlayTime < fBefore - 1f);
		// Right and wrong answers both count toward the total, and a wrong answer in classic mode
		// keeps the round going.
		Assert.Equal(2, play.User.m_nTotalAnswerCount);
		Assert.True(play.Gm.m_bPlay);
	}

	[Fact]
	public void HellRound_EndsAtFirstWrongAnswer()
	{
		Play play = new Play();
		play.Do("Restart");
		// One right answer comes first, so the score shown at the end is 1.
		play.Answer(true);
		Assert.True(play.Gm.m_bPlay);
		// In the mode started by Restart, the first wrong answer ends the round at once, with no
		// wait, and sets m_bHellFailed.
		string screen = play.Answer(false);
		Assert.False(play.Gm.m_bPlay);
		Assert.True(play.Gm.m_bHellFailed);
		Assert.Contains("panels: StagePanel, EndPanel", screen);
		Assert.Contains("ScoreLabel: 1\n", screen);
	}

	[Fact]
	public void TimerRing_FillsBlueWhiteRedThenTimeUpEndsRound()
	{
		Play play = new Play();
		play.Do("ClassicStart", "wait 1");
		// Two seconds into a classic round, the ring shows fill 0.8 in 255,255,255,255.
		string screen = play.Do("wait 1");
		Assert.Contains("ring: fill 0.8", screen);
		Assert.Contains("colour 255,255,255,255", screen);
		play.Answer(true);
		// Just after a right answer the ring takes 34,152,253, and a second later it is back to
		// 255,255,255.
		Assert.Contains("colour 34,152,253,255", play.Do("wait 0.1"));
		Assert.Contains("colour 255,255,255,255", play.Do("wait 1"));

		// With 3.5 seconds left the ring turns 255,0,84; the two delete presses only add more
		// screens to sample.
		play.Clock.m_fPlayTime = 3.5f;
		string red = play.Do("wait 1", "ButtonDelete", "ButtonDelete");
		Assert.Contains("colour 255,0,84,", red);
		// The text is split on the colour prefix and the first three characters after it are kept.
		// More than one distinct value means the alpha changes between frames.
		Assert.True(red.Split("colour 255,0,84,").Skip(1).Select(s => s.Substring(0, 3)).Distinct().Count() > 1);
		Assert.True(play.Gm.m_bPlay);
		// Six more seconds run the clock out, and the end panel opens over the stage panel.
		Assert.Contains("panels: StagePanel, EndPanel", play.Do("wait 6"));
		Assert.False(play.Gm.m_bPlay);
	}

	[Fact]
	public void Coins_ComeDuringRoundAreShownAndKept()
	{
		Play play = new Play();
		play.Do("ClassicStart");
		// Twenty seconds on the clock keep the round alive through the 12-second wait, which is
		// long enough for one coin to arrive.
		play.Clock.m_fPlayTime = 20f;
		Assert.Contains("CoinLabel: 1\n", play.Do("wait 12"));
		// Dropping the clock to 0.2 seconds ends the round within the half-second wait.
		play.Clock.m_fPlayTime = 0.2f;
		play.Do("wait 0.5");
		string dataPath = Application.persistentDataPath;
		// A new start on the same data folder must read the coin back and show it when the next
		// round opens.
		Play again = new Play(SystemLanguage.English, dataPath);
		Assert.Equal(1, again.User.m_nCoin);
		Assert.Contains("CoinLabel: 1\n", again.Do("ClassicStart"));
	}

	[Fact]
	public void RoundEnd_AnimatesShowsResultCountsAndShowsAchievementsCardByCard()
	{
		Play play = new Play();
		play.Do("ClassicStart");
		// Three modes are preset to one play each and the answer total to 99. This classic round,
		// with its one right answer, fills the fourth play count and brings the total to 100, so
		// achievements unlock when the round ends.
		play.User.m_nTypePlayCount[0] = play.User.m_nTypePlayCount[2] = play.User.m_nTypePlayCount[3] = 1;
		play.User.m_nTotalAnswerCount = 99;
		play.Answer(true);
		play.Do("wait 0.5");
		// The key's position is taken before the round ends so the later check can see the keypad
		// drop by more than 100 units.
		Vector3 key = GameObject.Find("Button5").transform.localPosition;
		play.Clock.m_fPlayTime = 0.2f;
		string screen = play.Do("wait 1.5");

		Assert.Contains("panels: StagePanel, EndPanel, Achievenment", screen);
		Assert.Contains("ResultLabel: SHARE", screen);
		Assert.Contains("card: conte", screen);
		Assert.Equal(0f, GameObject.Find("Circle").transform.localPosition.y);
		Assert.True(GameObject.Find("CircleBG").transform.localPosition.y < 141f);
		Assert.True(GameObject.Find("Button5").transform.localPosition.y < key.y - 100f);
		Assert.Equal(new[] { 1, 1, 1, 1 }, play.User.m_nTypePlayCount);
		// The first unlocked achievement is written at once to PlayerPrefs.txt in the data folder.
		Assert.Contains("AchievClear0=1", File.ReadAllText(Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt")));

		// Clicking the card brings up the next one and registers one popup with the back key. Back
		// then closes it and leaves no card shown.
		Assert.Contains("card: richard", play.Do("click Achievenment"));
		Assert.Single(play.Back.m_listPop);
		Assert.DoesNotContain("card:", play.Do("back"));
		Assert.Empty(play.Back.m_listPop);
		Assert.Contains("> share: ", play.Do("click ResultButton"));

		// A second round that ends with no new achievement shows the ranking label. Sampling every
		// quarter second catches both of its sprites.
		play.Do("RestartButton");
		play.Clock.m_fPlayTime = 0.2f;
		string blink = play.Do("wait 0.5", "wait 0.25", "wait 0.25", "wait 0.25");
		Assert.Contains("ResultLabel: MY RANKING", blink);
		Assert.Contains("result sprite: myranking\n", blink);
		Assert.Contains("result sprite: myranking2\n", blink);
	}

	[Fact]
	public void RestartAndHome_FromEndPanelAndPausePopup()
	{
		Play play = new Play();
		play.Do("Restart");
		play.Answer(false);
		play.Do("wait 1");
		// RestartButton on the end panel starts the same mode again with the keypad back at y =
		// -300.
		string screen = play.Do("RestartButton");
		Assert.Contains("panels: StagePanel\n", screen);
		Assert.Equal(GAME_MODE.GM_HELL, play.Gm.m_eGameType);
		Assert.Equal(-300f, GameObject.Find("Button0").transform.localPosition.y);
		play.Answer(false);
		Assert.Contains("panels: StartPanel\n", play.Do("HomeButton"));

		// Back during a classic round opens the pause popup, and its MainButton goes home;
		// Time.timeScale must be left at 1.
		play.Do("ClassicStart", "back");
		screen = play.Do("click MainButton");
		Assert.Contains("panels: StartPanel\n", screen);
		Assert.Equal(1f, Time.timeScale);
		Assert.False(play.Gm.m_bPlay);
	}

	[Fact]
	public void BackKey_ClosesTopPanelElseTogglesPausePopup()
	{
		Play play = new Play();
		// Two panels are stacked here. Each back closes the top panel, a back with none open shows
		// the pause popup, and the next back closes it.
		play.Do("ShowModePanel", "OptionButton");
		Assert.Contains("panels: StartPanel, ModePanel\n", play.Do("back"));
		Assert.Contains("panels: StartPanel\n", play.Do("back"));
		Assert.Contains("panels: StartPanel, PausePopup(Clone)\n", play.Do("back"));
		Assert.Contains("panels: StartPanel\n", play.Do("back"));

		play.Do("ClassicStart");
		// During a round, back pauses: the music stops and the clock holds through the one-second
		// wait. Continue restarts the stage music and the clock.
		string screen = play.Do("back");
		Assert.Contains("PausePlayingPopup(Clone)", screen);
		Assert.Contains("sound GameMgr: stops", screen);
		float fTime = play.Clock.m_fPlayTime;
		play.Do("wait 1");
		Assert.Equal(fTime, play.Clock.m_fPlayTime);
		Assert.Contains("plays StageMusic", play.Do("click ContinueButton"));
		play.Do("wait 0.5");
		Assert.True(play.Clock.m_fPlayTime < fTime);
	}

	[Fact]
	public void Panels_OpenAndClose()
	{
		Play play = new Play();
		// Each row is an open command, a close command and a panel name; each pair must show and
		// then hide its panel and leave the back-key list empty.
		string[,] panels = {
			{ "ShopOnButton", "ShopOffButton", "ShopPanel" }, { "OptionButton", "CloseOption", "OptionPanel" },
			{ "GoogleButton", "CloseGoogle", "GooglePanel" }, { "ShowPanel", "CloseWepPanel", "WepPanel" },
			{ "ShowModePanel", "CloseModePanel", "ModePanel" }, { "ShowTutorial", "CloseTutorial", "TutoPanel" },
			{ "ShowGiftBox", "CloseGiftBox", "GiftPanel" }, { "RestoreButton", "CloseRestore", "RestoreFrontBG" } };
		for (int i = 0; i < panels.GetLength(0); i++)
		{
			Assert.Contains("panels: StartPanel, " + panels[i, 2] + "\n", play.Do(panels[i, 0]));
			Assert.Contains("panels: StartPanel\n", play.Do(panels[i, 1]));
			Assert.Empty(play.Back.m_listPop);
		}

		// The mode popup and the message box are opened directly and registered with the back key,
		// so their close commands must also remove them from the list.
		play.Gm.ShowModePopup(true);
		play.Back.AddObj(play.Gm.m_PopupPanel);
		Assert.Contains("panels: StartPanel\n", play.Do("CloseModePopup"));
		play.Do("ShopOnButton");
		play.Gm.m_MessageBox.SetActive(true);
		play.Back.AddObj(play.Gm.m_MessageBox);
		Assert.Contains("> ads: banner hidden", play.Do("CloseMessageBox"));
		Assert.Contains("panels: StartPanel, ShopPanel\n", play.Do("ShopOnButton"));
		play.Gm.m_MessageBox.SetActive(true);
		// BuyItem with the message box open closes both the box and the shop.
		Assert.Contains("panels: StartPanel\n", play.Do("BuyItem"));
		Assert.Empty(play.Back.m_listPop);
	}

	[Fact]
	public void SoundOnOff_SetsMusicButtonAndEffects()
	{
		Play play = new Play();
		// Sound starts on, so the first toggle mutes it and the stage music plays at volume 0. The
		// second toggle restores the sound without changing the clip.
		Assert.Contains("sound: music 0, button sound_off, effects 0", play.Do("SoundOnOff"));
		Assert.Contains("plays StageMusic (volume 0)", play.Do("ClassicStart"));
		Assert.Contains("sound: music 1, button sound_on, effects 1", play.Do("SoundOnOff"));
		Assert.Equal("StageMusic", play.Gm.m_AudioSource.clip.name);
	}

	[Fact]
	public void Ads_BannerLoadsHiddenInterstitialAndVideoShow()
	{
		Play play = new Play();
		Assert.Contains("> ads: banner banner-unit loaded\n> ads: banner hidden\n", play.Launch);
		string screen = play.Do("FullBannerShow");
		// Showing the interstitial destroys it and loads the next one.
		Assert.Contains("> ads: interstitial shown\n> ads: interstitial destroyed\n> ads: interstitial interstitial-unit loaded", screen);
		Assert.Contains("> ads: video ad plays to its end", play.Do("VideoButton"));
	}

	[Fact]
	public void PlayGames_ShowsLeaderboardsAndAchievements()
	{
		Play play = new Play();
		Assert.Contains("> play games: leaderboards UI", play.Do("ShowLeaderBoards"));
		Assert.Contains("> play games: achievements UI", play.Do("ShowAchievement"));
	}

	[Fact]
	public void Share_AwayFiveSecondsEarnsShareAchievement()
	{
		Play play = new Play();
		// Coming back after 2 seconds clears the pending share, so the next 6-second absence earns
		// nothing. A fresh share followed by 6 seconds away unlocks the card and sets the SHARE
		// entry.
		Assert.Contains("\n> A simple quiz that wakes up your left brain!", play.Do("SharingButton"));
		Assert.DoesNotContain("card:", play.Do("away 2"));
		Assert.False(play.Gm.bShare);
		Assert.DoesNotContain("card:", play.Do("away 6"));
		play.Do("SharingButton");
		Assert.Contains("card: zeroone", play.Do("away 6"));
		Assert.Equal(1, play.User.m_nAchievClear[(int)AchievSchemeNum.SHARE]);
	}

	[Fact]
	public void CashBuy_IsUnpaidAndGrantsNothing()
	{
		Play play = new Play();
		Assert.Contains("> billing: testcash not paid, nothing granted", play.Do("CashBuy"));
	}

	[Fact]
	public void Links_OpenTheirAddresses()
	{
		Play play = new Play();
		// Each command prints an OpenURL line, and the text after its fixed prefix is kept; three
		// distinct values mean each command opens its own address.
		string[] urls = new[] { "WebURL_1", "WebURL_3", "Review" }.Select(c => play.Do(c).Split("> OpenURL market://details?id=")[1]).ToArray();
		Assert.Equal(3, urls.Distinct().Count());
	}

	[Fact]
	public void Quit_GameEndSavesAndEndInPausePopupQuits()
	{
		Play play = new Play();
		play.User.m_nCoin = 5;
		// GameEnd saves before quitting, so a later start on the same folder reads back the coin
		// count of 5.
		Assert.Contains("> Application.Quit", play.Do("GameEnd"));
		Assert.True(Engine.m_bQuit);
		Assert.Equal(5, new Play(SystemLanguage.English, Application.persistentDataPath).User.m_nCoin);

		play = new Play();
		// On the start screen, back opens the pause popup without quitting, and its EndButton is
		// what quits.
		play.Do("back");
		Assert.False(Engine.m_bQuit);
		play.Do("click EndButton");
		Assert.True(Engine.m_bQuit);
	}

	[Fact]
	public void Progress_SurvivesSecondStart()
	{
		Play play = new Play();
		play.Do("Restart");
		// One Restart round ended by a wrong answer stores one play in slot 2 and one answer, and
		// a new start reads both back.
		play.Answer(false);
		Play again = new Play(SystemLanguage.English, Application.persistentDataPath);
		Assert.Equal(new[] { 0, 0, 1, 0 }, again.User.m_nTypePlayCount);
		Assert.Equal(1, again.User.m_nTotalAnswerCount);
	}

	[Fact]
	public void Audiosc_PlaysMainOneShotSeveralDelayedStopAndVolume()
	{
		Play play = new Play();
		Audiosc audio = Play.Find<Audiosc>("ButtonMgr");
		// Going by the expected screen, index 0 is Correct, 1 is Click and 2 is Wrong. Volume off
		// makes later shots play at volume 0.
		audio.PlayMainSound(1);
		audio.SinglePlaySound(0);
		audio.MultiPlaySound(new[] { 0, 2 });
		audio.SoundStop();
		audio.VolumeOnOff(false);
		audio.SinglePlaySound(2);
		Assert.Contains("> sound ButtonMgr: plays Click (volume 1)\n> sound ButtonMgr: one shot Correct (volume 1)\n"
			+ "> sound ButtonMgr: one shot Correct (volume 1)\n> sound ButtonMgr: one shot Wrong (volume 1)\n"
			+ "> sound ButtonMgr: stops\n> sound ButtonMgr: one shot Wrong (volume 0)\n", play.Host.Screen());

		audio.VolumeOnOff(true);
		// A 0.5-second delay holds the shot until between 0.4 and 0.6 seconds have passed.
		audio.DelayTimeSinglePlaySound(2, 0.5f);
		Assert.DoesNotContain("one shot", play.Do("wait 0.4"));
		Assert.Contains("one shot Wrong", play.Do("wait 0.2"));

		// The first index, Click, plays at once and the second after the delay; nothing more plays
		// afterwards.
		audio.DelayTimeMultiPlaySound(new[] { 1, 0 }, 0.5f);
		Assert.Contains("one shot Click", play.Host.Screen());
		Assert.DoesNotContain("one shot", play.Do("wait 0.4"));
		Assert.Contains("one shot Correct", play.Do("wait 0.2"));
		Assert.DoesNotContain("one shot", play.Do("wait 2"));
		// A one-entry list plays its only shot at once, leaving nothing delayed.
		audio.DelayTimeMultiPlaySound(new[] { 2 }, 0.5f);
		Assert.Contains("one shot Wrong", play.Host.Screen());
	}
}
