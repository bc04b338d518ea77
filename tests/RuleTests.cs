/*
 * Exercises game rules through a Play driver: each test builds a fresh Play, drives it with named
 * commands, answers and waits, then checks state or scene objects. Fields are set directly between
 * steps to reach boundaries, so step order matters.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>The rules, branches and error paths that play rests on.</summary>
public class RuleTests
{
	[Fact]
	public void Grading_UsesEachModesTargetAndOnlyWhilePlaying()
	{
		Play play = new Play();
		play.Do("ButtonClick1");
		// With no mode started, an answer is not counted.
		Assert.Equal(0, play.User.m_nTotalAnswerCount);

		play.Do("Make99Start");
		play.Answer(true);
		Assert.Equal(1, play.Gm.m_nTotalSucessCount);

		play.Do("TimeStart");
		play.Answer(true);
		// After TimeStart the success count stays at 1 and the clock mode reads TM_NONE.
		Assert.Equal(1, play.Gm.m_nTotalSucessCount);
		Assert.Equal(TIME_MODE.TM_NONE, play.Clock.m_eTimeMode);
	}

	[Fact]
	public void TimeBonus_ClampsAtMaxTime()
	{
		Play play = new Play();
		play.Do("ClassicStart");
		// A correct answer at 7.9 cannot push time past the cap, so after half a second of drain
		// it lands between 7.5 and 8.
		play.Clock.m_fPlayTime = 7.9f;
		play.Answer(true);
		play.Do("wait 0.5");
		Assert.InRange(play.Clock.m_fPlayTime, 7.5f, 8f);
	}

	[Fact]
	public void Coins_StopAtRoundMaximum()
	{
		Play play = new Play();
		play.Do("ClassicStart");
		// Eight coin checks give only seven coins, in both label and user record.
		for (int i = 0; i < 8; i++)
			play.Gm.IsCoinTime();
		Assert.Equal("7", Play.Find<UILabel>("CoinLabel").text);
		Assert.Equal(7, play.User.m_nCoin);
	}

	[Fact]
	public void FailureAnimation_FollowsMode()
	{
		Play play = new Play();
		play.Do("Restart");
		play.Answer(false);
		play.Do("wait 0.5");
		Assert.True(GameObject.Find("Circle").transform.localPosition.y < -300f);

		play.Do("TimeStart");
		// With 0.2 seconds left, time runs out during the wait and the circle shakes in place.
		play.Clock.m_fPlayTime = 0.2f;
		play.Do("wait 0.5");
		Vector3 shake = GameObject.Find("Circle").transform.localPosition;
		Assert.InRange(shake.x, -5f, 5f);
		Assert.InRange(shake.y, -2f, 2f);
		Assert.Equal(UITweener.Style.PingPong, Play.Find<TweenPosition>("Circle").style);
	}

	[Fact]
	public void Achievements_CheckTheirThresholdsOnce()
	{
		Play play = new Play();
		play.Do("ClassicStart");
		play.Gm.m_fRealPlayTime = 60f;
		Assert.True(Achvsc.IsAchievenment_2());
		// 60 seconds is an inclusive threshold; 59.9 fails.
		play.Gm.m_fRealPlayTime = 59.9f;
		Assert.False(Achvsc.IsAchievenment_2());
		play.Gm.m_eGameType = GAME_MODE.GM_HELL;
		Assert.False(Achvsc.IsAchievenment_8());
		play.Gm.m_fRealPlayTime = 60f;
		Assert.True(Achvsc.IsAchievenment_8());

		int[] clear = play.User.m_nAchievClear;
		for (int i = 0; i < 11; i++)
			clear[i] = 1;
		// Achievement 12 needs entries 0 to 10 all set.
		clear[4] = 0;
		Assert.False(Achvsc.IsAchievenment_12());
		clear[4] = 1;
		List<int> listIndex = new List<int> { 9 };
		Achvsc.CheckAchievenment(listIndex);
		Assert.Equal(new List<int> { 9, 11 }, listIndex);
		// Index 11 is not added twice.
		Achvsc.CheckAchievenment(listIndex);
		Assert.Equal(2, listIndex.Count);
	}

	[Fact]
	public void CsvPairs_DropOddTrailingCell()
	{
		CSVAChievList list = new CSVAChievList();
		// Cells pair as title then description; the unpaired cell is dropped.
		list.Parse(new[] { "a", "b", "c" });
		Assert.Equal(new List<string> { "a" }, list.m_listTitle);
		Assert.Equal(new List<string> { "b" }, list.m_listDes);
	}

	[Fact]
	public void ReviewResult_OpensReviewAfterShareResult()
	{
		Play play = new Play();
		play.Do("Restart");
		play.Answer(false);
		Assert.Contains("ResultLabel: SHARE", play.Do("wait 0.1"));
		// One recorded play switches the result button from SHARE to REVIEW.
		play.User.m_nTypePlayCount[0] = 1;
		play.Do("RestartButton");
		Assert.Contains("ResultLabel: REVIEW", play.Answer(false));
		Assert.Contains("> OpenURL market://details?id=", play.Do("click ResultButton"));
	}
}
