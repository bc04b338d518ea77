/*
 * Drives the circle's existing TweenPosition and TweenRotation, which Start caches. SetTweenAction
 * loops a fall from y 241 to -1000 every 0.9 seconds and a full spin every 0.6 seconds.
 * EndTweenAction switches both to Once with equal endpoints and snaps the transform back to the
 * start point and identity rotation, keeping the components for the next call.
 */
using UnityEngine;

public class CircleTweensc : MonoBehaviour
{
	TweenPosition m_TweenPos;
	TweenRotation m_TweenRot;
	// Use this for initialization
	void Start ()	
	{ 
		m_TweenPos = GetComponent<TweenPosition>();
		m_TweenRot = GetComponent<TweenRotation>();
	}
	
	// Update is called once per frame
	void Update ()	{ }

	public void SetTweenAction()
	{
		m_TweenPos.from = new Vector3 (-1.0f, 241.0f, 0);
		m_TweenPos.to = new Vector3 (-1.0f, -1000.0f, 0);
		m_TweenPos.duration = 0.9f;
		m_TweenPos.style = UITweener.Style.Loop;
		m_TweenPos.Play ();

		m_TweenRot.from = new Vector3 (0, 0, 0);
		m_TweenRot.to = new Vector3 (0, 0, 360.0f);
		m_TweenRot.duration = 0.6f;
		m_TweenRot.style = UITweener.Style.Loop;
		m_TweenRot.Play ();
	}

	public void EndTweenAction()
	{
		m_TweenPos.style = UITweener.Style.Once;
		m_TweenPos.from = new Vector3 (-1.0f, 241.0f, 0);
		m_TweenPos.to = new Vector3 (-1.0f, 241.0f, 0);
		transform.localPosition = new Vector3 (-1.0f, 241.0f, 0);

		m_TweenRot.style = UITweener.Style.Once;
		m_TweenRot.from = new Vector3 (0, 0, 0);
		m_TweenRot.to = new Vector3 (0, 0, 0);
		transform.localRotation = Quaternion.identity;
	}
}
