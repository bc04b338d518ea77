// Plays Unity's part and no more: builds the logo scene and StageScene out of the game's classes,
// wired as the scenes would be, runs frames of 1/60 s, takes typed commands and prints the screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Builds the two scenes in code and drives Engine from typed text. The constructor registers
/// BuildLogoScene and BuildStageScene in Engine.m_dicScene. Any load of those level names then runs
/// the matching builder, whether it comes from Start or from the game's own Application.LoadLevel.
/// Start resets the engine, loads the logo scene and runs frames until the level changes, keeping
/// one screen per simulated second. Command turns one typed line into a key press, a click, a
/// ButtonClicked method or a run of frames. Screen reads the shown objects by name and empties
/// Engine.m_listOutput, so each screen carries only what was printed since the last one.
/// </summary>
public class Host
{
	/// <summary>
	/// Used both as the scene key and as the test in Start for whether the logos are still running.
	/// </summary>
	public const string LogoScene = "LogoScene";

	public Host()
	{
		// Engine.LoadLevel looks the builder up by exact level name and indexes the dictionary
		// directly, so loading a level that is not registered here throws.
		Engine.m_dicScene[LogoScene] = BuildLogoScene;
		Engine.m_dicScene["StageScene"] = BuildStageScene;
	}

	/// <summary>Starts as Unity does and runs the logos until StageScene shows, a screen a second.</summary>
	public string Start()
	{
		// Reset destroys every root object, kept ones too, and forgets the PlayerPrefs file, so a
		// second Start begins as a fresh launch would.
		Engine.Reset();
		// Engine.LoadLevel builds and wakes the scene at once, whereas Application.LoadLevel only
		// queues the load for the end of a frame.
		Engine.LoadLevel(LogoScene);
		// Sent after the scene exists, because Broadcast reaches only behaviours on active
		// objects.
		Engine.Broadcast("OnApplicationFocus", true);
		StringBuilder screens = new StringBuilder();
		// Stops in the frame whose queued load replaces the logo scene, or after 3599 frames, just
		// under a simulated minute, if the logos never hand over.
		for (int nFrame = 1; Application.loadedLevelName == LogoScene && nFrame < 60 * 60; nFrame++)
		{
			Engine.Frame();
			// Every 60th frame is one simulated second, so screens are taken at frames 60, 120,
			// 180 and so on.
			if (nFrame % 60 == 0)
				screens.Append(Screen());
		}
		// A load only wakes the new scene (Awake, OnEnable), and Start runs on the next Frame, so
		// this frame lets StageScene start before its first screen.
		Engine.Frame();
		return screens.Append(Screen()).ToString();
	}

	/// <summary>Runs one typed command, with the frames it takes, and returns the screen.</summary>
	public string Command(string line)
	{
		// A count of 2 keeps everything after the first word together, so "click Circle" gives the
		// word "click" and the argument "Circle".
		string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
		// The remainder can keep spaces that followed the command word, so it is trimmed before it
		// is used as a name or a number.
		string arg = words.Length > 1 ? words[1].Trim() : "";
		// A line of only spaces trims to empty and splits into no words, which falls into the
		// empty case.
		switch (words.Length == 0 ? "" : words[0])
		{
			case "":
				// No frame runs and the output list is left alone, so anything printed still shows
				// on the next screen.
				return "";
			case "quit":
				// Program's read loop checks Engine.m_bQuit and stops, so no screen is printed for
				// quit.
				Engine.m_bQuit = true;
				return "";
			case "back":
				// Frame holds Escape down for this one frame only and clears it at the end, so
				// GetKeyDown sees exactly one press.
				Engine.Frame(KeyCode.Escape);
				break;
			case "wait":
				// "wait 1.5" runs 90 frames, and a missing or unparsable number runs none.
				Run(Seconds(arg));
				break;
			case "away":
				float fSeconds = Seconds(arg);
				// Behaviours see focus lost, play on for the given time, then see it come back, as
				// when the app is sent to the background and reopened.
				Engine.Broadcast("OnApplicationFocus", false);
				Run(fSeconds);
				Engine.Broadcast("OnApplicationFocus", true);
				// One more frame lets Start and Update react to the regained focus before the
				// screen is taken.
				Engine.Frame();
				break;
			case "click":
				// Find searches only objects whose whole parent chain is active, so a button on a
				// hidden panel counts as not shown.
				GameObject target = GameObject.Find(arg);
				if (target == null)
					Engine.Print("nothing named " + arg + " is shown");
				else
					target.SendMessage("OnClick");
				// A frame runs even after a failed click, so a "nothing named" message comes out
				// with the usual frame work.
				Engine.Frame();
				break;
			default:
				GameObject buttonMgr = GameObject.Find("ButtonMgr");
				// Matches only a public, parameterless instance method declared on ButtonClicked
				// itself, by exact case, so inherited methods such as Update and methods taking an
				// argument are refused.
				MethodInfo method = typeof(ButtonClicked).GetMethod(words[0], BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly, Type.EmptyTypes);
				// ButtonMgr exists only in StageScene, so during the logos every such command is
				// reported as unknown.
				if (buttonMgr == null || method == null)
					Engine.Print("unknown command: " + line.Trim());
				else
					buttonMgr.SendMessage(words[0]);
				Engine.Frame();
				break;
		}
		return Screen();
	}

	static float Seconds(string arg)
	{
		// Invariant culture makes "0.5" read the same in every locale, and any failure reads as
		// zero seconds.
		return float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : 0f;
	}

	static void Run(float fSeconds)
	{
		// Seconds are turned into whole frames at 60 per second, so "wait 0.5" runs 30 frames. The
		// loop also ends early once something quits the game.
		for (int i = 0; i < Math.Round(fSeconds * 60) && !Engine.m_bQuit; i++)
			Engine.Frame();
	}

	/// <summary>The level, the shown panels, every shown label, the ring, the result sprite, the card and what was printed.</summary>
	public string Screen()
	{
		// The level name comes from Application.loadedLevelName, which changes only when a load
		// actually runs.
		StringBuilder screen = new StringBuilder("== " + Application.loadedLevelName + " ==\n");
		GameObject anchor = GameObject.Find("Anchor");
		// In StageScene the panels are Anchor's direct children, listed whether shown or not and
		// filtered next. In the logo scene, which has no Anchor, they are the active root objects
		// instead.
		IEnumerable<Transform> panels = anchor != null ? Enumerable.Range(0, anchor.transform.childCount).Select(anchor.transform.GetChild) : Engine.Objects(true).Select(go => go.transform).Where(t => t.parent == null);
		// Tests activeSelf, the panel's own switch, so a panel stays listed even while something
		// above it is hidden.
		screen.Append("panels: " + string.Join(", ", panels.Where(t => t.gameObject.activeSelf).Select(t => t.name)) + "\n");
		// Walks the active trees depth first in root order, which fixes the order in which labels
		// are printed.
		foreach (GameObject go in Engine.Objects(true))
		{
			// Reports each logo's current fade, to two decimals, from its UISprite colour.
			if (go.GetComponent<Logosc>() != null)
				screen.AppendFormat(CultureInfo.InvariantCulture, "logo {0}: alpha {1:0.00}\n", go.name, go.GetComponent<UISprite>().color.a);
			UILabel label = go.GetComponent<UILabel>();
			// Inactive objects are already skipped by Objects(true), so this check only drops
			// labels whose component is disabled. Newlines become " / " to keep each label on one
			// row.
			if (label != null && label.enabled)
				screen.Append("  " + go.name + ": " + label.text.Replace("\n", " / ") + "\n");
		}
		// Circle is found only while StagePanel is active, so the ring line appears during a round
		// and disappears with the panel.
		GameObject ring = GameObject.Find("Circle");
		if (ring != null)
			screen.AppendFormat(CultureInfo.InvariantCulture, "ring: fill {0:0.00}, colour {1}\n", ring.GetComponent<UISprite>().fillAmount, ring.GetComponent<UISprite>().color);
		GameObject result = GameObject.Find("ResultButton");
		if (result != null)
		{
			Videosc videosc = result.GetComponent<Videosc>();
			// Only the enabled sprites are listed, which shows the result Videosc has switched to.
			UISprite[] sprites = { videosc.m_LeaderBoardSprite, videosc.m_ReviewSprite, videosc.m_ShareSprite };
			screen.Append("result sprite: " + string.Join(", ", sprites.Where(s => s.enabled).Select(s => s.spriteName)) + "\n");
		}
		// The name keeps the spelling used by BuildStageScene; the card is listed only while that
		// panel is active.
		GameObject card = GameObject.Find("Achievenment");
		if (card != null)
			screen.Append("card: " + card.GetComponent<UISprite>().spriteName + "\n");
		// GameMgr and ButtonMgr are built together by BuildStageScene, so buttonMgr is used
		// without its own null check.
		GameObject gameMgr = GameObject.Find("GameMgr"), buttonMgr = GameObject.Find("ButtonMgr");
		// Music volume is read from GameMgr's AudioSource, the button state from the sound
		// button's normalSprite, and effect volume from ButtonMgr's AudioSource.
		if (gameMgr != null)
			screen.AppendFormat("sound: music {0}, button {1}, effects {2}\n", gameMgr.GetComponent<AudioSource>().volume,
				buttonMgr.GetComponent<ButtonClicked>().m_ButtonNormalSprite.normalSprite, buttonMgr.GetComponent<AudioSource>().volume);
		// Each printed line is prefixed with "> ", and so is every inner line of a multi-line
		// message.
		foreach (string line in Engine.m_listOutput)
			screen.Append("> " + line.Replace("\n", "\n> ") + "\n");
		// Clearing here makes each screen show only the output of the frames that ran since the
		// last one.
		Engine.m_listOutput.Clear();
		return screen.ToString();
	}

	//=================================================================
	// Scenes
	//=================================================================
	static GameObject Make(string name, Transform parent, bool bActive = true)
	{
		// A new GameObject registers itself as a root; setting the parent then moves it under that
		// transform.
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		// While a scene is being built the load suppresses waking, so this only records whether
		// the object will be woken once the load activates the tree.
		go.SetActive(bActive);
		return go;
	}

	static UILabel Label(string name, Transform parent, string text = "")
	{
		UILabel label = Make(name, parent).AddComponent<UILabel>();
		label.text = text;
		return label;
	}

	static UISprite Sprite(string name, Transform parent, string spriteName)
	{
		UISprite sprite = Make(name, parent).AddComponent<UISprite>();
		sprite.spriteName = spriteName;
		return sprite;
	}

	/// <summary>
	/// A click on the made object sends functionName to target through UIButtonMessage.OnClick,
	/// which does nothing while target is null.
	/// </summary>
	static UIButtonMessage Button(string name, Transform parent, GameObject target, string functionName)
	{
		UIButtonMessage message = Make(name, parent).AddComponent<UIButtonMessage>();
		message.target = target;
		message.functionName = functionName;
		return message;
	}

	/// <summary>Blank placeholder clips.</summary>
	static AudioClip Clip(string name) { return new AudioClip { name = name }; }

	static void BuildLogoScene()
	{
		GameObject background = Make("Background", null);
		Backgroundsc backgroundsc = background.AddComponent<Backgroundsc>();
		backgroundsc.m_Sprite = background.AddComponent<UISprite>();
		for (int i = 1; i <= 2; i++)
		{
			// The logos start hidden and fully transparent, and they are listed in m_listLogo in
			// the order Logo1, Logo2.
			GameObject logo = Make("Logo" + i, background.transform, false);
			logo.AddComponent<UISprite>().color = new Color(1, 1, 1, 0);
			logo.AddComponent<Logosc>();
			backgroundsc.m_listLogo.Add(logo);
		}
		Admobsc admob = Make("Admob", null).AddComponent<Admobsc>();
		admob.adUnitID = "banner-unit";
		admob.adUnitID_FULL = "interstitial-unit";
		GameObject vungle = Make("VungleMgr", null);
		vungle.AddComponent<VungleMgr>();
		// Marked to survive loads, so the switch to StageScene does not destroy VungleMgr.
		Object.DontDestroyOnLoad(vungle);
	}

	static void BuildStageScene()
	{
		// LoadLevel wakes roots in creation order, so Player's Awake reads PlayerPrefs before the
		// other objects wake.
		Make("Player", null).AddComponent<Playersc>();

		GameObject gameMgr = Make("GameMgr", null);
		gameMgr.AddComponent<AudioSource>();
		gameMgr.AddComponent<DataFile>();
		gameMgr.AddComponent<ApplicationFocussc>();
		GameManager gm = gameMgr.AddComponent<GameManager>();
		gm.m_MainClip = Clip("MainMusic");
		gm.m_StageClip = Clip("StageMusic");

		GameObject buttonMgr = Make("ButtonMgr", null);
		buttonMgr.AddComponent<AudioSource>();
		gm.m_ButtonAudio = buttonMgr.AddComponent<Audiosc>();
		// GameManager.InputNumber passes index 0 after a right answer, and index 0 here is
		// Correct.
		gm.m_ButtonAudio.m_listClip = new List<AudioClip> { Clip("Correct"), Clip("Click"), Clip("Wrong") };
		ButtonClicked buttons = buttonMgr.AddComponent<ButtonClicked>();
		buttons.m_GameMgr = gameMgr;

		GameObject backKeyObj = Make("BackKey", null);
		// One BackKey is shared by GameManager and ButtonClicked.
		BackKey backKey = gm.m_BackKey = buttons.m_BackKey = backKeyObj.AddComponent<BackKey>();
		backKey.m_GameMgr = gm;
		// Under an inactive parent the two popup templates and their behaviours never wake; they
		// are only held as BackKey's prefab fields.
		Transform templates = Make("Templates", backKeyObj.transform, false).transform;
		backKey.m_Prefab = PausePopup("PausePopup", templates, "EndButton", "GameEnd");
		backKey.m_PrefabPlaying = PausePopup("PausePlayingPopup", templates, "MainButton", "HomeButton");

		// Anchor's children, in the order made here, are what Screen lists as panels.
		Transform anchor = Make("Anchor", null).transform;
		gm.m_StartPanel = Make("StartPanel", anchor);
		gm.m_StagePanel = Make("StagePanel", anchor, false);
		Transform stage = gm.m_StagePanel.transform;
		gm.m_TimeUpdate = Make("Time", stage).AddComponent<TimeUpdate>();
		gm.m_TimeUpdate.m_GameMgr = gm;
		GameObject circleBG = Make("CircleBG", stage);
		circleBG.transform.localPosition = new Vector3(-1f, 241f, 0);
		circleBG.AddComponent<TweenPosition>();
		circleBG.AddComponent<TweenRotation>();
		gm.m_CircleTweensc = circleBG.AddComponent<CircleTweensc>();
		gm.m_Circle = Sprite("Circle", circleBG.transform, "circle").gameObject;
		gm.m_Circle.AddComponent<TweenPosition>();
		gm.m_Circle.AddComponent<TweenRotation>();
		gm.m_CircleUpdate = gm.m_Circle.AddComponent<CircleUpdate>();
		gm.m_CircleUpdate.m_TimeUpdate = gm.m_TimeUpdate;
		gm.m_CircleUpdate.m_GameMgr = gm;
		gm.m_CircleUpdate.m_fColorTime = 3f;
		gm.m_QuestionLabel = Label("QuestionLabel", stage);
		gm.m_InputLabel = Label("InputLabel", stage);
		UILabel coinLabel = Label("CoinLabel", stage);
		gm.m_Coinsc = coinLabel.gameObject.AddComponent<Coinsc>();
		gm.m_Coinsc.m_CoinLabel = coinLabel;
		// The array index matches the key's digit, and PlayEnd uses that index to stagger the
		// buttons' tweens.
		gm.m_arrButtonTween = new ButtonTweensc[10];
		for (int i = 0; i < 10; i++)
		{
			UIButtonMessage key = Button("Button" + i, stage, buttonMgr, "ButtonClick" + i);
			// Three keys per row, 150 apart: Button4 sits at column 4 % 3 = 1 and row 4 / 3 = 1,
			// so it goes to (150, -450).
			key.transform.localPosition = new Vector3(i % 3 * 150f, -300f - i / 3 * 150f, 0);
			gm.m_arrButtonTween[i] = key.gameObject.AddComponent<ButtonTweensc>();
		}
		Button("DeleteButton", stage, buttonMgr, "ButtonDelete");
		gm.m_Pensc = Sprite("Pen", stage, "pen").gameObject.AddComponent<Pensc>();

		gm.m_EndPanel = Make("EndPanel", anchor, false);
		Transform end = gm.m_EndPanel.transform;
		GameObject endBackGround = Make("EndBackGround", end);
		gm.m_EndBackGround = endBackGround.AddComponent<EndBackGround>();
		Make("ScoreBoard", endBackGround.transform).AddComponent<ScaleAction>();
		Make("ResultBoard", endBackGround.transform).AddComponent<ScaleAction>();
		gm.m_ScoreLabel = Label("ScoreLabel", end);
		// At first the result button sends Review to ButtonMgr.
		UIButtonMessage result = Button("ResultButton", end, buttonMgr, "Review");
		gm.m_Videosc = result.gameObject.AddComponent<Videosc>();
		gm.m_Videosc.m_Message = result;
		gm.m_Videosc.m_LeaderBoardSprite = Sprite("LeaderBoardSprite", result.transform, "myranking");
		gm.m_Videosc.m_ReviewSprite = Sprite("ReviewSprite", result.transform, "review");
		gm.m_Videosc.m_ShareSprite = Sprite("ShareSprite", result.transform, "share");
		gm.m_Videosc.m_Label = Label("ResultLabel", result.transform, "REVIEW");
		gm.m_Videosc.m_fChangeDelayTime = 0.5f;

		gm.m_ShopPanel = Make("ShopPanel", anchor, false);
		gm.m_OptionPanel = Make("OptionPanel", anchor, false);
		// Screen reports this button's normalSprite as the "button" sound state.
		buttons.m_ButtonNormalSprite = Make("SoundButton", gm.m_OptionPanel.transform).AddComponent<UIButton>();
		buttons.m_ButtonNormalSprite.normalSprite = "sound_on";
		gm.m_GooglePanel = Make("GooglePanel", anchor, false);
		gm.m_WepPanel = Make("WepPanel", anchor, false);
		gm.m_ModePanel = Make("ModePanel", anchor, false);
		gm.m_TutoPanel = Make("TutoPanel", anchor, false);
		gm.m_PopupPanel = Make("Popup", anchor, false);
		gm.m_GiftPanel = Make("GiftPanel", anchor, false);
		gm.m_Restore = Make("RestoreFrontBG", anchor, false);
		gm.m_MessageBox = Make("MessageBox", anchor, false);

		// The object name must keep this spelling, because Screen finds the card by it.
		gm.m_AchievPanel = Make("Achievenment", anchor, false);
		gm.m_AwardAchsc = gm.m_AchievPanel.AddComponent<AwardAchsc>();
		gm.m_AwardAchsc.m_Sprite = gm.m_AchievPanel.AddComponent<UISprite>();
		gm.m_AwardAchsc.m_NameLabel = Label("AchievName", gm.m_AchievPanel.transform);
		gm.m_AwardAchsc.m_DescriptionLabel = Label("AchievDescription", gm.m_AchievPanel.transform);
	}

	/// <summary>A pause popup template: EndBG/FrontBG/ with its buttons, their targets set by BackKey.</summary>
	static GameObject PausePopup(string name, Transform parent, string buttonName, string functionName)
	{
		// Every button target starts null, so a click on these buttons sends nothing until a
		// target is set.
		GameObject popup = Make(name, parent);
		Transform front = Make("FrontBG", Make("EndBG", popup.transform).transform).transform;
		Button("ContinueButton", front, null, "BackButton");
		Button("Button", front, null, "BackButton");
		Button(buttonName, front, null, functionName);
		return popup;
	}
}
