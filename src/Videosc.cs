/*
 * Switches one result-screen button between review, share and ranking, and in ranking mode blinks
 * its sprite by toggling between two sprite names on a repeating coroutine.
 */
using UnityEngine;
using System.Collections;

public class Videosc : MonoBehaviour {

	public UIButtonMessage m_Message;
	public UISprite m_LeaderBoardSprite;
	public UISprite m_ReviewSprite;
	public UISprite m_ShareSprite;
	public UILabel m_Label;
	public float m_fChangeDelayTime;
	private bool m_bChange = false;

	// Use this for initialization

	void OnEnable() {
		// Blinking starts only on enable, so SetResult(3) on an already active object blinks only
		// after the next disable and enable.
		if(m_bChange) {
			StartCoroutine("SpriteChange", m_fChangeDelayTime);
		}
	}

	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

	}

	/// <summary>
	/// 1 is review, 2 is share, 3 is ranking; each points the button's message at its own function.
	/// Only 3 turns on blinking.
	/// </summary>
	public void SetResult(int nType) {
		switch(nType) {
			case 1:
			m_bChange = false;
			// The button's message is sent under this method name, so renaming the receiving
			// method breaks the button.
			m_Message.functionName = "Review";
			m_LeaderBoardSprite.enabled = false;
			m_ReviewSprite.enabled = true;
			m_ShareSprite.enabled = false;
			m_Label.text = string.Format("REVIEW");
			break;
			case 2:
			m_bChange = false;
			m_Message.functionName = "SharingButton";
			m_LeaderBoardSprite.enabled = false;
			m_ReviewSprite.enabled = false;
			m_ShareSprite.enabled = true;
			m_Label.text = string.Format("SHARE");
			break;
			case 3:
			m_bChange = true;
				m_Message.functionName = "ShowLeaderBoards";
			m_LeaderBoardSprite.enabled = true;
			m_ReviewSprite.enabled = false;
			m_ShareSprite.enabled = false;
			m_Label.text = string.Format("MY RANKING");
			break;
			default:
			Log.log("Set Result Failed");
			break;
		}
	}

	IEnumerator SpriteChange(float fTime) {
		// Once m_bChange is false the chain ends here, stopping the blink at the next tick.
		if(!m_bChange) {
			yield return null;
		}
		else {
			SpriteNameChange();
			yield return new WaitForSeconds(fTime);
			StartCoroutine("SpriteChange", fTime);
		}
	}

	private void SpriteNameChange() {
		// Alternates on each call; any name other than myranking becomes myranking.
		if(m_LeaderBoardSprite.spriteName.Equals("myranking")) {
			m_LeaderBoardSprite.spriteName = "myranking2";
		}
		else {
			m_LeaderBoardSprite.spriteName = "myranking";
		}
	}
}
