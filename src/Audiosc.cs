/*
 * Wraps the AudioSource on the same GameObject and plays clips from m_listClip by index. Clips
 * play immediately, layered as one-shots, or after a delay through coroutines. Delayed sequences
 * walk the array with the shared m_nIndex cursor, one clip per interval.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class Audiosc : MonoBehaviour {

	private AudioSource m_Audio;
	public List<AudioClip> m_listClip;
	private int m_nIndex;
	// Use this for initialization
	void Awake () {
		m_Audio = this.gameObject.GetComponent<AudioSource>();
	
	}

	public AudioSource Audio
	{
		get{return m_Audio;}
		set{m_Audio = value;}
	}

	//Play Func
	public void PlayMainSound(int nClipIndex)
	{
		// Assigning the clip and calling Play restarts the source on the new clip.
		m_Audio.clip = m_listClip[nClipIndex];
		m_Audio.Play ();
	}

	public void SinglePlaySound(int nClipIndex)
	{
		m_Audio.PlayOneShot (m_listClip [nClipIndex]);
	}

	public void MultiPlaySound(int[] nArrClipIndex)
	{
		foreach(int m_nIndex in nArrClipIndex)
		{
			m_Audio.PlayOneShot(m_listClip[m_nIndex]);
		}
	}

	public void DelayTimeSinglePlaySound(int nClipIndex, float fTime)
	{
		StartCoroutine (DelaySinglePlay(nClipIndex, fTime));
	}

	public void DelayTimeMultiPlaySound(int[] nClipIndex, float fTime)
	{
		StartCoroutine (DelayMultiPlay(nClipIndex, fTime));
	}

	//Stop Func
	public void SoundStop()
	{
		m_Audio.Stop ();
	}

	//Volume
	public void VolumeOnOff(bool bVolume)
	{
		if (bVolume) {
			m_Audio.volume = 1f;
		} else {
			m_Audio.volume = 0f;
		}
	}

	//Delay
	IEnumerator DelaySinglePlay(int nClipIndex, float fTime)
	{
		yield return new WaitForSeconds(fTime);

		m_Audio.PlayOneShot (m_listClip [nClipIndex]);
	}

	IEnumerator DelayMultiPlay(int[] nClipIndex, float fTime)
	{
		// m_nIndex persists between coroutine runs. With three indices and fTime 0.5, the clips
		// play at 0, 0.5 and 1.0 seconds. At 1.5 the cursor is past the end, so it resets to 0 and
		// the chain stops.
		if (nClipIndex.Length <= m_nIndex ) {
			m_nIndex = 0;
			yield return null;
		}else{

		m_Audio.PlayOneShot (m_listClip [nClipIndex [m_nIndex]]);
		m_nIndex++;

		yield return new WaitForSeconds(fTime);

		StartCoroutine(DelayMultiPlay(nClipIndex, fTime));
		}
	}
}
