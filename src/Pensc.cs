using UnityEngine;

/// <summary>
/// The pen sprite that a round shows.
/// </summary>
public class Pensc : MonoBehaviour
{
	public void ShowSprite() { GetComponent<UISprite>().enabled = true; }
	public void HideSprite() { GetComponent<UISprite>().enabled = false; }
}
