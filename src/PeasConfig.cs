/*
 * Static tuning values for the peas mode: grid size, gold and obstacle refresh timing, player and
 * enemy speeds, and score per gold. All are public, static and writable, so any code can change
 * them at run time.
 */
using SimpleJson;
using UnityEngine;
public class PeasConfig
{

    public static int X_MAX_COUNT = 18;
    public static int Y_MAX_COUNT = 9;
    public static float WIDTH_R = 1f;
    public static float HEIGHT_R = 1f;
    public static float POSTION_ERROR = 1f;
    public static float PEAS_CREATE_BIG_GOLD_R = 0.05f;
    //金币随机刷新时间
    public static float PEAS_GOLD_REFRESH_TIME = 5f;
    public static int PEAS_GOLD_REFRESH_COUNT = 1;
    //生成墙壁
    public static int PEAS_CREATE_OBSTACLE_COUNT = 30;
    //障碍墙壁随机更换时间
    public static float PEAS_CREATE_OBSTACLE_CHANGE_TIME = 30;
    /// <summary>
    /// Packs two counts, x = 5 and y = 7, into one Vector2.
    /// </summary>
    public static Vector2 PEAS_CREATE_OBSTACLE_CHANGE_COUNT = new Vector2(5, 7);
    public static float PEAS_PLAYER_MOVE_SPEED = 130f;
    public static int PEAS_GOLD_ONE_SCORE = 20;
    public static float PEAS_BIG_GOLD_BUFFER_TIME = 10f;
    public static float PEAS_BIG_GOLD_BUFFER_SPEED = 260;
    public static int PEAS_ENEMY_INIT_COUNT = 4;
    public static float PEAS_ENEMY_REFRESH_TIME = 30f;
    public static int PEAS_ENEMY_REFRESH_COUNT = 1;
    public static float PEAS_ENEMY_MOVE_SPEED = 130f;
    public static float PEAS_ENEMY_REFRESH_SPEED_TIME = 30f;
    public static float PEAS_ENEMY_REFRESH_SPEED_ADD = 0.05f;
    /// <summary>
    /// Starts false and is not set by this class.
    /// </summary>
    public static bool m_IsReadXML = false;
}
