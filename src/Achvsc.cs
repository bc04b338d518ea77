/*
 * Evaluates twelve achievements and records each one that is cleared. CheckAchievenment walks the
 * player's m_nAchievClear flags. For every index still at zero, it goes through TypeAchievenment
 * to a numbered check, and a passing check sets its own flag to 1. Checks read the Player object's
 * Playersc user data or the GameMgr object's GameManager session state, found by name on each
 * call. Both objects must therefore exist in the scene.
 */
using UnityEngine;
using System.Collections.Generic ;


public class Achvsc : MonoBehaviour {


	/// <summary>
	/// The threshold numbered N is read by IsAchievenment_N, which owns flag index N-1; float
	/// thresholds compare with play time, int thresholds with counts.
	/// </summary>
	public static  float g_Achiev_2_Value    =    60.0f ;
	public static  int        g_Achiev_3_Value    =    100 ;
	public static  int        g_Achiev_4_Value    =       5;
	public static float      g_Achiev_5_Value    =        20.0f ;
	public static  int        g_Achiev_6_Value    =      25 ;
	public static float       g_Achiev_7_Value    =      50.0f ;
	public static float       g_Achiev_8_Value    =      60.0f ;
	public static  int        g_Achiev_9_Value    =      10 ;
	public static int         g_Achiev_10_Value    =     50 ;
	public static  int        g_Achiev_11_Value    =      50 ;


	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}



	static public void CheckAchievenment( List<int> listIndex )
	{
		// Checks write into this same array, so flags set earlier in the loop are already 1 when
		// index 11, the all-others check, runs later in the same pass.
		int[]  flag = GameObject.Find("Player").GetComponent<Playersc>().m_UserData.m_nAchievClear ;
		bool bAchieve = false ;
		for(int i = 0 ; i < flag.Length ; i ++ )
		{
			// Cleared achievements are skipped, so an index is never added twice. listIndex is
			// only appended to, never cleared.
			if(flag[i] == 0){
				
				bAchieve = TypeAchievenment(i) ;
				if(bAchieve){

					listIndex.Add(i);
				}
				
			}

		}

	
	}

	static public bool TypeAchievenment(int nType )
	{
		// The 0-based flag index calls the check numbered one higher; for example, index 2 calls
		// IsAchievenment_3.
		switch(nType){

		case 0 : return IsAchievenment_1();
		case 1 : return IsAchievenment_2();
		case 2 : return IsAchievenment_3();
		case 3 : return IsAchievenment_4();
		case 4 : return IsAchievenment_5();
		case 5 : return IsAchievenment_6();
		case 6 : return IsAchievenment_7();
		case 7 : return IsAchievenment_8();
		case 8 : return IsAchievenment_9();
		case 9 : return IsAchievenment_10();
		case 10 : return IsAchievenment_11();
		case 11 : return IsAchievenment_12();
		// Any index outside 0 to 11, for example from a flag array longer than twelve, is logged
		// and counts as not achieved.
		default:
			Debug.Log("TypeAchievement Error");
			Log.log("TypeAchievement Erroe");
			break ;

		}

		return false;
	}



	static public  bool IsAchievenment_1()
	{
		int[] counts = GameObject.Find("Player").GetComponent<Playersc>().m_UserData.m_nTypePlayCount ;
		// This passes only when every mode's play count is positive. {3,0,1} fails, while an empty
		// array passes.
		for( int i =0 ; i < counts.Length; i ++ )
		{
			if(counts[i]<= 0 ){
				return false ;
			}
		}

		GameObject.Find("Player").GetComponent<Playersc>().m_UserData.m_nAchievClear[0] = 1 ;
		return true ;
	
	}
	// 고전 플레이에 60초 넘게 걸렸다면 (초 단위)
	static public  bool IsAchievenment_2()
	{
		GameManager gm =  GameObject.Find("GameMgr").GetComponent<GameManager>();
	
		if(gm.m_fRealPlayTime >= g_Achiev_2_Value  && gm.m_eGameType == GAME_MODE.GM_CLASSIC){
			GameObject.Find("Player").GetComponent<Playersc>().m_UserData.m_nAchievClear[1] = 1 ;
			return true ;
		}
		return false ;
	}
	// 공식 문제 풀기를  100회 플레이
	static public  bool IsAchievenment_3()
	{
		int count =  GameObject.Find("Player").GetComponent<Playersc>().m_UserData.m_nTotalAnswerCount ;
		if(count >=  g_Achiev_3_Value){
			GameObject.Find("Player").GetComponent<Playersc>().m_UserData.m_nAchievClear[2] = 1 ;
			return true ;
		}
		return false ;
	}
	// 고전으로 문장끼워 맞추기에서  5회 이상 정답 맞추기
	static public  bool IsAchievenment_4()
	{
		GameManager gm =  GameObject.Find("GameMgr").GetComponent<GameManager>();

		if(gm.m_eGameType ==GAME_MODE.GM_CLASSIC&&  gm.m_nTotalSucessCount >= g_Achiev_4_Value ){
			GameObject.Find("Player").GetComponent<Playersc>().m_UserData.m_nAchievClear[3] = 1 ;
			return true ;
		}
		return false ;
	}
	/// <summary>
	/// This check always reports not achieved and never sets flag index 4.
	/// </summary>
	static public  bool IsAchievenment_5()
	{
		return false ;
	}
	static public bool IsAchievenment_6()
	{
		int[] counts = GameObject.Find("Player").GetComponent<Playersc>().m_UserData.m_nTypePlayCount ;
		int totCount = 0 ;
		// This sums play counts over all modes. {10,8,7} gives 25, which meets this bar but not
		// the 50 used by IsAchievenment_10.
		for(int i =  0 ; i < counts.Length ; i ++)
		{
			totCount += counts[i];
		
		}

		if( totCount >= g_Achiev_6_Value ){
			GameObject.Find("Player").GetComponent<Playersc>().m_UserData.m_nAchievClear[5] = 1 ;
			return true ;
		}

		return false ;
	}
	// 60x60 에서 50초 이상 걸린다면
	static public bool IsAchievenment_7()
	{
		GameManager gm  = GameObject.Find("GameMgr").GetComponent<GameManager>();
		if(gm.m_eGameType ==GAME_MODE.GM_MAKE99 &&  gm.m_fRealPlayTime  >= g_Achiev_7_Value){
			GameObject.Find("Player").GetComponent<Playersc>().m_UserData.m_nAchievClear[6] = 1 ;
			return true ;
		}

		return false ;
	}
	// 지옥에서 60초 이상 걸린다면
	static public bool IsAchievenment_8()
	{
		GameManager gm  = GameObject.Find("GameMgr").GetComponent<GameManager>();
		if(gm.m_eGameType ==GAME_MODE.GM_HELL  &&  gm.m_fRealPlayTime  >= g_Achiev_8_Value){
			GameObject.Find("Player").GetComponent<Playersc>().m_UserData.m_nAchievClear[7] = 1 ;
			return true ;
		}
		return false ;
	}

	// 고전에서 10회  플레이가 정답  
	static public  bool IsAchievenment_9()
	{
		GameManager gm =  GameObject.Find("GameMgr").GetComponent<GameManager>();
		
		// This is the same test as IsAchievenment_4 with a higher bar. A classic session with 10
		// successes passes both and flags indices 3 and 8 in one pass.
		if(gm.m_eGameType ==GAME_MODE.GM_CLASSIC&&  gm.m_nTotalSucessCount >= g_Achiev_9_Value ){
			GameObject.Find("Player").GetComponent<Playersc>().m_UserData.m_nAchievClear[8] = 1 ;
			return true ;
		}
		return false ;
	}
	static public bool IsAchievenment_10()
	{
		int[] counts = GameObject.Find("Player").GetComponent<Playersc>().m_UserData.m_nTypePlayCount ;
		int totCount = 0 ;
		for(int i =  0 ; i < counts.Length ; i ++)
		{
			totCount += counts[i];
			
		}
		
		if( totCount >= g_Achiev_10_Value ){
			GameObject.Find("Player").GetComponent<Playersc>().m_UserData.m_nAchievClear[9] = 1 ;
			return true ;
		}

		return false ;
	}
	// 60x60  50회 달성
	static public bool IsAchievenment_11()
	{
		GameManager gm =  GameObject.Find("GameMgr").GetComponent<GameManager>();
		
		if(gm.m_eGameType ==GAME_MODE.GM_MAKE99&&  gm.m_nTotalSucessCount >= g_Achiev_11_Value ){
			GameObject.Find("Player").GetComponent<Playersc>().m_UserData.m_nAchievClear[10] = 1 ;
			return true ;
		}

		return false ;
	}
	// 나머지 업적을 모두 클리어 했다면
	static public bool IsAchievenment_12()
	{

		int[] counts = GameObject.Find("Player").GetComponent<Playersc>().m_UserData.m_nAchievClear ;
		// The Length-1 bound skips the last index. With twelve flags, indices 0 to 10 must all be
		// nonzero.
		for( int i =0 ; i < counts.Length -1; i ++ )
		{
			if(counts[i] == 0 ){
				return false ;
			}
		}
		
		GameObject.Find("Player").GetComponent<Playersc>().m_UserData.m_nAchievClear[11] = 1 ;

		return true ;
	}	
}
