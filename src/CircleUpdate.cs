/*
 * Draws a circular timer: each frame while the stage is shown and play is on, it fills the sprite
 * by the remaining play time and colors it from TimeUpdate's time mode. Blue marks add time and
 * white marks normal time, and the circle blinks red once time falls to m_fColorTime outside add
 * mode. SetFailedType picks a failure animation, which FailedAction then plays through the tweens
 * fetched in Start.
 */
using UnityEngine;



public class CircleUpdate : MonoBehaviour {

    /// <summary>
    /// Set through SetFailedType; decides which animation FailedAction plays.
    /// </summary>
    private FAILED_ACTION_TYPE          m_eFailType;

    public COLOR_TYPE                   m_eColorType;

    private TweenPosition               m_TweenPos;

    private TweenRotation               m_TweenRot;

    private UISprite                    m_UISprite;

    /// <summary>
    /// Play time that fills the whole circle; Update divides by it, so 4 seconds left gives
    /// fillAmount 0.5.
    /// </summary>
    public float                        m_nMaxTime = 8.0f;

    public float                        m_fColorTime;

    /// <summary>
    /// Current red alpha, stepped by UpdateAlpha between 0 and 255 so the byte cast in SetColor
    /// stays in range.
    /// </summary>
    private int                         m_nAlpha;

    private bool                        m_bAlpha;

    public TimeUpdate                   m_TimeUpdate;

    public GameManager                  m_GameMgr;

    // Use this for initialization
    void Start () {
        m_TweenPos  = GetComponent<TweenPosition>();
        m_TweenRot  = GetComponent<TweenRotation>();
        m_UISprite  = GetComponent<UISprite>();
        m_nAlpha    = 255;
        m_bAlpha    = true;
	}
	
	// Update is called once per frame
	void Update () {

        if(!m_GameMgr.m_StagePanel.active || !m_GameMgr.m_bPlay)
        {
            return;
        }
        

        // Play time is read from the object named Time, not from m_TimeUpdate; at zero or below
        // the circle is emptied and no color check runs.
        var  fTime = GameObject.Find("Time").GetComponent<TimeUpdate>().m_fPlayTime;

        if (fTime <= 0.0f)
        {
            m_UISprite.fillAmount = 0.0f;
            return;
        }

        m_UISprite.fillAmount = fTime / m_nMaxTime;


        //색상체크
        ColorTypeCheck();
    }

    public void    ColorTypeCheck()
    {
        // 이전 시간 모드가 다를때마다 색 수정
        if(!m_TimeUpdate.IsSamePrevStatus())
        {
            //시간 추가 모드
            if(m_TimeUpdate.m_eTimeMode == TIME_MODE.TM_ADD)
            {
                m_eColorType = COLOR_TYPE.CT_BLUE;
            }
            //시간 기본 모드
            else if(m_TimeUpdate.m_eTimeMode == TIME_MODE.TM_NONE)
            {
                m_eColorType = COLOR_TYPE.CT_WHITE;
            }

            // Runs only on a mode change; a mode other than add or none keeps the old color type.
            SetColor();
        }

        //플레이 타임이 정해진 타임보다 작은 경우이면서 기본시간 모드일 경우에만 체크
        if ( m_TimeUpdate.m_fPlayTime <= m_fColorTime && m_TimeUpdate.m_eTimeMode != TIME_MODE.TM_ADD)
        {
            m_eColorType = COLOR_TYPE.CT_RED;
            // The red is drawn with the current alpha before it is stepped, so each new alpha
            // shows on the next frame.
            SetColor();
            UpdateAlpha();
        }
    }

    public void    SetColor()
    {
        switch (m_eColorType)
        {
            case COLOR_TYPE.CT_WHITE:
                  // Leaving red resets the blink so the next warning starts fully opaque and
                  // fading.
                  m_nAlpha = 255;
                  m_bAlpha = true;
                  setCircleColor(new Color32(255, 255, 255, 255));
                  break;
            case COLOR_TYPE.CT_BLUE:
                  m_nAlpha = 255;
                  m_bAlpha = true;
                  setCircleColor(new Color32(34, 152, 253, 255));
                  break;
            case COLOR_TYPE.CT_RED:
                  setCircleColor(new Color32(255, 0, 84, (byte)m_nAlpha));
                  break;
            default:
                Debug.Log("CircleUpdate Update Error");
                Log.log("CircleUpdate Update Error");
                break;

        }
    }
    
    

    public void    UpdateAlpha()
    {
        // 알파값이 10 이하면 점점 진하게
        if (m_nAlpha <= 10)
        {
            m_bAlpha = false;
        }
        // 알파값이 245 이상이면 점점 옅게
        if (m_nAlpha >= 245)
        {
            m_bAlpha = true;
        }

        // From 255 the flag turns true and alpha falls 240, 225 … 0; at 0 it turns false and
        // climbs back to 255.
        if(m_bAlpha)
        {
            m_nAlpha -= 15;
        }
        else
        {
            m_nAlpha += 15;
        }
    }

    public void    FailedAction()
    {
        switch(m_eFailType)
        {
            case FAILED_ACTION_TYPE.FAY_NONE:  // 액션 없는 경우// 다시 원상복귀
                // Stops looping and pins both tweens and the transform at the origin, undoing
                // either animation below.
                m_TweenPos.style = UITweener.Style.Once;
                m_TweenPos.from = Vector3.zero;
                m_TweenPos.to = Vector3.zero;
                transform.localPosition = Vector3.zero;
                
                m_TweenRot.style = UITweener.Style.Once;
                m_TweenRot.from = Vector3.zero;
                m_TweenRot.to = Vector3.zero;
                transform.localRotation = Quaternion.identity;

                break;
            case FAILED_ACTION_TYPE.FAY_SUVIVAL:  // 생존모드 //빙글 빙글 돌면서 밑으로 내려감
                m_TweenPos.from     = new Vector3(0.0f, 0.0f, 0.0f);
                // Loops a one-second drop of 1300 units while spinning a full turn per second.
                m_TweenPos.to       = new Vector3(0.0f, -1300.0f, 0.0f);
                m_TweenPos.duration = 1.0f;
                m_TweenPos.style    = UITweener.Style.Loop;
                m_TweenPos.Play();

                m_TweenRot.from = new Vector3(0.0f, 0.0f, 0.0f);
                m_TweenRot.to = new Vector3(0.0f, 0.0f, 360.0f);
                m_TweenRot.duration = 1.0f;
                m_TweenRot.style = UITweener.Style.Loop;
                m_TweenRot.Play();

                break;
            case FAILED_ACTION_TYPE.FAY_TIMEATTACK:  // 타임 어택  // 타임 어택 좌우 흔들거리게
                // Shakes the position between (5, 2) and (-5, -2) every 0.01 seconds; rotation is
                // left alone.
                m_TweenPos.from     = new Vector3(5.0f, 2.0f, 0.0f);
                m_TweenPos.to       = new Vector3(-5.0f, -2.0f, 0.0f);
                m_TweenPos.duration = 0.01f;
                m_TweenPos.style    = UITweener.Style.PingPong;
                m_TweenPos.Play();
                break;
        }
    }
    
    public void setCircleColor(Color32 color)
    {
        GetComponent<UISprite>().color = color;
    }

    public void         SetFailedType(FAILED_ACTION_TYPE eType)
    {
        m_eFailType = eType;
    }
}
