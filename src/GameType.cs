/*
 * Game-wide enums with implicit values counting from 0 in declared order, so inserting or
 * reordering members changes their integers.
 */
using UnityEngine;


public enum PANEL_TYPE
{
    PT_START,
    PT_MODE_SELECT,
    PT_STAGE,
    PT_END,
}

public enum COLOR_TYPE
{
    CT_WHITE,
    CT_RED,
    CT_BLUE,
}

public enum FAILED_ACTION_TYPE
{
    FAY_NONE,
    FAY_SUVIVAL,
    FAY_TIMEATTACK,
}

public enum GAME_MODE
{
    GM_TIME,
    GM_CLASSIC,
    GM_HELL,
    GM_MAKE99,
}

public enum ITEM_TYPE
{
    /// <summary>
    /// IT_DEFAULT is 0, so each IT_n has integer value n, e.g. IT_12 is 12.
    /// </summary>
    IT_DEFAULT,
    IT_1,
    IT_2,
    IT_3,
    IT_4,
    IT_5,
    IT_6,
    IT_7,
    IT_8,
    IT_9,
    IT_10,
    IT_11,
    IT_12,
}

public enum TIME_MODE
{
    TM_NONE,
    TM_ADD,
    TM_SUB,
    TM_END,
}

public enum TWEEN_TYPE
{
    TT_NONE,
    TT_ONCE,
    TT_LOOP,
    TT_ONCEREPEAT,
}
