using UnityEngine;

/// <summary>
/// setAction grows the object's scale from zero to one over m_fTime seconds.
/// </summary>
public class ScaleAction : MonoBehaviour
{
	public float m_fTime = 0.3f;
	private float m_fScale = 1f;

	public void setAction()
	{
		m_fScale = 0f;
		transform.localScale = Vector3.zero;
	}

	void Update()
	{
		if (m_fScale >= 1f)
			return;

		m_fScale = System.Math.Min(1f, m_fScale + Time.deltaTime / m_fTime);
		transform.localScale = Vector3.one * m_fScale;
	}
}
