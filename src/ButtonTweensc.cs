/*
 * Makes a button fall and spin in a loop, then snaps it back. Start records the resting local
 * position in m_vPos. ButtonTweenStart creates or reuses the tweeners through Begin and sets both
 * to loop after fDelay. ButtonTweenEnd returns the transform to m_vPos with identity rotation and
 * destroys both tweeners, so the next start must create them again.
 */
using UnityEngine;

public class ButtonTweensc : MonoBehaviour
{
	TweenPosition m_TweenPos;
	TweenRotation m_TweenRot;
	Vector3 m_vPos;

	//=================================================================
	// 모노
	//=================================================================
	void Start ()	
	{
		m_TweenPos = GetComponent<TweenPosition>();
		m_TweenRot = GetComponent<TweenRotation>();
		m_vPos = transform.localPosition;
	}
	
	void Update ()	{ }

	public void ButtonTweenStart(float fDelay)
	{
		// The fall starts from the current position, not from m_vPos, and drops 3000 units in each
		// 1.6 second loop.
		m_TweenPos = TweenPosition.Begin(gameObject, 1.0f, transform.localPosition + new Vector3(0, -3000.0f, 0));
		m_TweenPos.from = transform.localPosition;
		m_TweenPos.to = transform.localPosition + new Vector3(0, -3000.0f, 0);
		m_TweenPos.duration = 1.6f;
		m_TweenPos.delay = fDelay;
		m_TweenPos.style = UITweener.Style.Loop;
		m_TweenPos.Play ();

		m_TweenRot = TweenRotation.Begin (gameObject, 1.0f, Quaternion.identity);
		m_TweenRot.from = new Vector3(0, 0, 0);
		m_TweenRot.to = new Vector3(0, 0, 360.0f);
		m_TweenRot.duration = 0.5f;
		m_TweenRot.delay = fDelay;
		m_TweenRot.style = UITweener.Style.Loop;
		m_TweenRot.Play ();
	}

	public void ButtonTweenEnd()
	{
		m_TweenPos.style = UITweener.Style.Once;
		m_TweenPos.from = m_vPos;
		m_TweenPos.to = m_vPos;
		transform.localPosition = m_vPos;
		Destroy(m_TweenPos);

		m_TweenRot.style = UITweener.Style.Once;
		m_TweenRot.from = new Vector3(0, 0, 0);
		m_TweenRot.to = new Vector3(0, 0, 0);
		transform.localRotation = Quaternion.identity;
		Destroy (m_TweenRot);
	}
}
