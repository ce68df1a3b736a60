/*
 * Static tuning values for the jump mode; only the best score is persisted, through PlayerPrefs.
 */
using SimpleJson;
using UnityEngine;
public class JumpConfig
{
    private static string JUMP_MAX_SCORE_KEY = "JUMP_MAX_SCORE_KEY";
    public static float JUMP_JUMP_FORCE = 11.5f;
    public static float JUMP_RED_JUMP_FORCE = 23f;
    public static float JUMP_MAX_PREE_TIME = 2;
    public static float JUMP_SCORE_RADIO = 3;
    public static float JUMP_CREATE_RED_PR = 0.1f;
    /// <summary>
    /// Every get and set goes straight to PlayerPrefs; until a score is saved, the getter returns
    /// 0.
    /// </summary>
    public static int m_JumpMaxScore
    {
        get { return PlayerPrefs.GetInt(JUMP_MAX_SCORE_KEY, 0); }
        set { PlayerPrefs.SetInt(JUMP_MAX_SCORE_KEY, value); }
    }
    public static bool m_IsReadXML = false;
}
