/*
 * Lazily created singleton that throws meteors at the player. OnUpdate spawns one every
 * METEOR_CREATE_TIME seconds on a circle around the player, moves each toward the point it was
 * aimed at, and removes it on a hit or once it is far away. Meteors come from and go back to the
 * prefab pool, so every removal must go through _RemoveMeteor. CleanMeteor empties the list and
 * restarts the spawn timer, and nothing happens while there is no current player.
 */
using System.Collections.Generic;
using UnityEngine;
/*-------------------------------------------//
 * 类名    ：LC_PlanetMeteorManager
 * 功能说明：陨石生成、飞向玩家、命中伤害
//-------------------------------------------*/
public class LC_PlanetMeteorManager
{
    private static LC_PlanetMeteorManager instance;
    public static LC_PlanetMeteorManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new LC_PlanetMeteorManager();
            }
            return instance;
        }
    }

    public static float METEOR_CREATE_TIME = 3f;
    public static float METEOR_CREATE_DISTANCE = 12f;
    public static float METEOR_MOVE_SPEED = 3f;
    public static float METEOR_HIT_RANGE = 0.8f;
    public static float METEOR_HURT_DAMAGE = 5f;

    public List<LC_PlanetMeteor> m_MeteorList = new List<LC_PlanetMeteor>();

    private float _TimeCount = 0f;

    public void OnUpdate(float _dt)
    {
        if (ClientAPP.Instance.m_kGamePlayer == null)
        {
            return;
        }
        Vector3 playerPos = ClientAPP.Instance.m_kGamePlayer.transform.position;

        _TimeCount += _dt;
        if (_TimeCount >= METEOR_CREATE_TIME)
        {
            // Resetting to zero drops any time past the interval.
            _TimeCount = 0f;
            _CreateMeteor(playerPos);
        }

        // Index loop: after a removal, i steps back so the meteor that shifts into slot i is not
        // skipped.
        for (int i = 0; i < m_MeteorList.Count; i++)
        {
            LC_PlanetMeteor kMeteor = m_MeteorList[i];
            kMeteor.UpdateLogic(_dt);
            // A meteor aims where the player was when it spawned. If the player moves, it misses
            // and is removed once 24 units away, which is twice the 12-unit spawn radius.
            float distance = Vector3.Distance(kMeteor.transform.position, playerPos);
            // A hit hurts the player; a meteor that has flown past goes away too.
            if (distance < METEOR_HIT_RANGE || distance > METEOR_CREATE_DISTANCE * 2f)
            {
                _RemoveMeteor(kMeteor);
                i--;
                // Only a hit hurts the player; a far-away removal is silent.
                if (distance < METEOR_HIT_RANGE)
                {
                    UT_EventDispatcher.Instance.TriggerEvent(UT_EventDispatcher.EVENT_ID.Player_Hurt, METEOR_HURT_DAMAGE);
                }
            }
        }
    }

    private void _CreateMeteor(Vector3 playerPos)
    {
        float angle = Random.Range(0f, 360f) * Mathf.Deg2Rad;
        Vector3 dir = new Vector3(Mathf.Cos(angle), Mathf.Sin(angle), 0f);

        GameObject go = UT_PrefabPoolManager.Instance.Alloc(UT_PrefabPoolManager.PrefabType.PT_MODEL, "LC_PlanetMeteor") as GameObject;
        // The start point is 12 units from the player in a random direction.
        go.transform.position = playerPos + dir * METEOR_CREATE_DISTANCE;

        LC_PlanetMeteor kMeteor = go.GetComponent<LC_PlanetMeteor>();
        // Reversed so the meteor heads at the player's spawn-time position; the vector has unit
        // length, so speed is in units per second.
        kMeteor.m_Direction = -dir;
        kMeteor.m_Speed = METEOR_MOVE_SPEED;
        m_MeteorList.Add(kMeteor);
    }

    private void _RemoveMeteor(LC_PlanetMeteor kMeteor)
    {
        m_MeteorList.Remove(kMeteor);

        UT_PrefabPoolManager.Instance.Dealloc(UT_PrefabPoolManager.PrefabType.PT_MODEL, kMeteor.gameObject, true);
    }

    public void CleanMeteor()
    {
        foreach (var kMeteor in m_MeteorList.ToArray())
        {
            _RemoveMeteor(kMeteor);
        }
        // Restarts the timer so the next meteor comes a full interval after cleaning.
        _TimeCount = 0f;
    }
}
