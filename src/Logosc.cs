using UnityEngine;

/// <summary>
/// Fades its sprite's alpha by the step each frame: TT_ONCE up, TT_ONCEREPEAT up then down, and
/// both then set m_bEnd; TT_LOOP goes up and down for ever.
/// </summary>
public class Logosc : MonoBehaviour
{
	public bool m_bEnd;
	private UISprite m_Sprite;
	private TWEEN_TYPE m_eTweenType;
	private float m_fStep;
	private bool m_bUp;

	public void setTweenLogo(TWEEN_TYPE eType, float fStep)
	{
		m_Sprite = GetComponent<UISprite>();
		m_eTweenType = eType;
		m_fStep = fStep;
		m_bUp = true;
		m_bEnd = false;
		SetAlpha(0f);
	}

	void Update()
	{
		if (m_eTweenType == TWEEN_TYPE.TT_NONE || m_bEnd)
			return;

		float fAlpha = m_Sprite.color.a + (m_bUp ? m_fStep : -m_fStep);
		if (fAlpha >= 1f)
		{
			fAlpha = 1f;
			m_bUp = false;
			m_bEnd = m_eTweenType == TWEEN_TYPE.TT_ONCE;
		}
		else if (fAlpha <= 0f)
		{
			fAlpha = 0f;
			m_bUp = true;
			m_bEnd = m_eTweenType == TWEEN_TYPE.TT_ONCEREPEAT;
		}
		SetAlpha(fAlpha);
	}

	private void SetAlpha(float fAlpha)
	{
		Color color = m_Sprite.color;
		color.a = fAlpha;
		m_Sprite.color = color;
	}
}
