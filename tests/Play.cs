using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The game keeps its state in the engine's statics, so one test runs at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>One start of the program, driven by typed commands, with its own saved data.</summary>
public class Play
{
	public readonly Host Host = new Host();
	public readonly string Launch;

	public Play(SystemLanguage language = SystemLanguage.English, string dataPath = null)
	{
		Application.persistentDataPath = dataPath ?? Path.Combine(Path.GetTempPath(), "quiz-tests", Guid.NewGuid().ToString("N"));
		Application.systemLanguage = language;
		Launch = Checked(Host.Start());
	}

	static string Checked(string screen)
	{
		Assert.DoesNotContain("Exception", screen);
		return screen;
	}

	/// <summary>Runs the commands and returns their screens.</summary>
	public string Do(params string[] commands)
	{
		return string.Concat(commands.Select(c => Checked(Host.Command(c))));
	}

	/// <summary>Keys the answer to the question shown, or a wrong one with as many digits.</summary>
	public string Answer(bool bRight)
	{
		int nAnswer = Gm.m_nTargetNumber - Gm.m_nQuestion;
		if (!bRight)
			nAnswer += nAnswer % 10 == 0 ? 1 : -1;
		return Do(nAnswer.ToString().Select(d => "ButtonClick" + d).ToArray());
	}

	public static T Find<T>(string name) { return GameObject.Find(name).GetComponent<T>(); }
	public static bool Shown(string name) { return GameObject.Find(name) != null; }
	public GameManager Gm { get { return Find<GameManager>("GameMgr"); } }
	public TimeUpdate Clock { get { return Find<TimeUpdate>("Time"); } }
	public UserData User { get { return Find<Playersc>("Player").m_UserData; } }
	public BackKey Back { get { return Find<BackKey>("BackKey"); } }
}
