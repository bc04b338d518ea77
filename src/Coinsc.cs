/*
 * Keeps the coin count as the label's text: Start fills it from the Player's user data, and
 * AddCoin or UseCoin parse it, add or subtract, rewrite it and pass the new total to
 * Playersc.setCoin.
 */
using UnityEngine;

public class Coinsc : MonoBehaviour {

    public UILabel m_CoinLabel;

    // Use this for initialization
	void Start () {
        var data = GameObject.Find("Player").GetComponent<Playersc>().m_UserData;
        m_CoinLabel.text = string.Format("{0:0}", data.m_nCoin);
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    public void     AddCoin(int nCoin)
    {
        // The label must hold plain integer text, which the "{0:0}" format keeps.
        var nOrgCoin = int.Parse(m_CoinLabel.text);
        nOrgCoin += nCoin;
        
        m_CoinLabel.text = string.Format("{0:0}", nOrgCoin);
        GameObject.Find("Player").GetComponent<Playersc>().setCoin(nOrgCoin);
    }

    public void     UseCoin(int nUseCoin)
    {
        var nOrgCoin = int.Parse(m_CoinLabel.text);

        nOrgCoin -= nUseCoin;

        m_CoinLabel.text = string.Format("{0:0}", nOrgCoin);
        GameObject.Find("Player").GetComponent<Playersc>().setCoin(nOrgCoin);
    }
}
