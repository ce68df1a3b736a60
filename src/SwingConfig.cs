/*
 * Static tuning values for the swing mode: jump and rope forces, health, coin spawning, pickup and
 * removal distances, fireball damage and spawning, prop drop chances and buff durations. All are
 * public static fields that any code can overwrite.
 */
using SimpleJson;
using UnityEngine;

public class SwingConfig
{
    public static bool m_IsReadXML = false;
    public static float SWING_PLAYER_JUMP_FORCE = 30000;
    public static float SWING_PLAYER_ROPE_CONNECT_FORCE = 600f;
    public static float SWING_PLAYER_RIGHT_MOVE_FORCE = 240f;
    public static float SWING_PLAYER_LEFT_MOVE_FORCE = 240f;
    public static int SWING_PLAYER_MAX_JUMP_COUNT = 2;

    public static float SWING_PLAYER_MAX_HP_VALUE = 10;
    //当相机位置 - 角色位置 > 10,表示玩家向右位移,需要在右边创建金币
    public static float SWING_NEED_CREATE_COIN_DISTANCE = 10;
    //玩家位置 到金币位置 小于1.1 是移动
    public static float SWING_NEED_EAT_COIN_DISTANCE = 1.1f;

    public static float SWING_NEED_EAT_DESTROY_COIN_DISTANCE = 0.2f;
    //金币位置 - 角色位置 > 30,表示金币已经超过最左边,需要销毁
    public static float SWING_NEED_DESTROY_COIN_DISTANCE = 30;
    //金币 和任意相机距离 < 6.5 则不会销毁
    public static float SWING_NEED_CHECK_LOST_DISTANCE = 6.5f;
    //金币移动速度,到了角色位置需要销毁
    public static float SWING_COIN_MOVE_SPEED = 18;
    //遗失金币移动速度
    public static float SWING_LOST_COIN_MOVE_SPEED = 20f;

    public static float SWING_FIREBALL_HURT_DAMAGE = 1;
    //1个金币等于3个分数
    public static int SWING_ONE_COIN_SCORE = 3;

    public static float SWING_PROP_DROP_PROBABILITY = 0.18f; //掉道具的概率

    public static float SWING_EAT_DISTANCE_BUFFER_TIME_BIG = 5f;

    /// <summary>
    /// The four probability ranges sit side by side and cover 0 to 1 in quarters: big coin 0 to
    /// 0.25, small 0.25 to 0.5, invincible 0.5 to 0.75 and blood 0.75 to 1. If they are read as
    /// slices of one roll, moving a bound means moving its neighbour too, or a gap or overlap
    /// appears.
    /// </summary>
    public static Vector2 SWING_CREATE_CHANGE_BIG_COIN_PROBABILITY = new Vector2(0, 0.25f);

    public static Vector2 SWING_CREATE_CHANGE_SMALL_COIN_PROBABILITY = new Vector2(0.25f, 0.5f);

    /// <summary>
    /// The big buffer's radius of 2.5 pairs with its 5 second duration; the small buffer uses 0.3
    /// below.
    /// </summary>
    public static float SWING_EAT_DISTANCE_BUFFER_MAX_RANGE = 2.5f;

    public static float SWING_EAT_DISTANCE_BUFFER_TIME_SMALL = 5f;

    public static float SWING_EAT_DISTANCE_BUFFER_SMALL_RANGE = 0.3f;

    public static float SWING_INVINCIBLE_BUFFER_TIME = 5f; //持续时间

    public static Vector2 SWING_CREATE_INVINCIBLE_COIN_PROBABILITY = new Vector2(0.5f, 0.75f);

    public static float SWING_BLOOD_PACKAGE_VALUE = 3f;

    public static Vector2 SWING_CREATE_BLOOD_COIN_PROBABILITY = new Vector2(0.75f, 1f);

    public static float SWING_GRAVITY_VALUE = 10;
    public static float SWING_FIREBALL_CHECK_RANGE = 1.2f;
    public static float SWING_FIREBALL_CREATE_TIME_DIS = 0.4f;
    public static int SWING_FIREBALL_CREATE_ONE_COUNT = 1;


    public static float SWING_CONNECT_Y_OFFSET = 3;

    public static float SWING_CONNECT_X_OFFSET = 4;
}
