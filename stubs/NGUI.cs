// Stand-in for the NGUI widgets that the game uses, not NGUI: the widgets keep their state (text,
// sprite name, colour, fill, enabled), a button message sends its function to its target on a click,
// and the tweens move the transform over time as their style says.
using System;
using UnityEngine;

/// <summary>
/// Widgets only hold their values and draw nothing. UISprite.MakePixelPerfect does nothing here,
/// unlike NGUI, where it resizes the widget to its sprite's pixel size.
/// </summary>
public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
}

public class UISprite : UIWidget
{
	public string spriteName = "";
	public float fillAmount = 1f;
	public void MakePixelPerfect() { }
}

public class UILabel : UIWidget
{
	public string text = "";
}

public class UIButton : MonoBehaviour
{
	public string normalSprite = "";
}

public class UIButtonMessage : MonoBehaviour
{
	public GameObject target;
	public string functionName = "";

	void OnClick()
	{
		if (enabled && target != null)
			target.SendMessage(functionName, gameObject);
	}
}

public abstract class UITweener : MonoBehaviour
{
	public enum Style { Once, Loop, PingPong }

	public Style style;
	public float duration = 1f;
	public float delay;
	float m_fFactor;
	float m_fWait;
	bool m_bPlaying;

	public void Play()
	{
		m_fFactor = 0f;
		m_fWait = delay;
		m_bPlaying = true;
		enabled = true;
	}

	void Update()
	{
		if (!m_bPlaying)
			return;
		if (m_fWait > 0f)
		{
			m_fWait -= Time.deltaTime;
			return;
		}
		m_fFactor += duration > 0f ? Time.deltaTime / duration : 1f;
		if (style == Style.Once && m_fFactor >= 1f)
		{
			m_fFactor = 1f;
			m_bPlaying = false;
		}
		float t = style == Style.Once ? m_fFactor : style == Style.Loop ? m_fFactor % 1f : 1f - Math.Abs(m_fFactor % 2f - 1f);
		Sample(t);
	}

	protected abstract void Sample(float t);
}

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void Sample(float t) { transform.localPosition = from + (to - from) * t; }

	public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
	{
		TweenPosition tween = go.GetComponent<TweenPosition>() ?? go.AddComponent<TweenPosition>();
		tween.from = go.transform.localPosition;
		tween.to = pos;
		tween.duration = duration;
		tween.Play();
		return tween;
	}
}

public class TweenRotation : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void Sample(float t) { transform.localRotation = Quaternion.Euler(from + (to - from) * t); }

	public static TweenRotation Begin(GameObject go, float duration, Quaternion rot)
	{
		TweenRotation tween = go.GetComponent<TweenRotation>() ?? go.AddComponent<TweenRotation>();
		tween.from = go.transform.localRotation.eulerAngles;
		tween.to = rot.eulerAngles;
		tween.duration = duration;
		tween.Play();
		return tween;
	}
}
