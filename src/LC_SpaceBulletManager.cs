/*
 * Lazily created singleton that owns every live bullet. CreateBullet takes one from the prefab
 * pool and puts it under the current player's parent, so bullets share the player's local space.
 * OnUpdate moves each bullet, then on a hit removes it together with the nearest enemy and raises
 * Player_Add_Score with 1, or removes it alone once it is far from that space's origin. Every
 * removal returns the object to the pool through RemoveBullet.
 */
using System.Collections.Generic;
using UnityEngine;
/*-------------------------------------------//
 * 类名    ：LC_SpaceBulletManager
 * 功能说明：子弹飞行、命中敌机、飞出销毁
//-------------------------------------------*/
public class LC_SpaceBulletManager
{
    private static LC_SpaceBulletManager instance;
    public static LC_SpaceBulletManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new LC_SpaceBulletManager();
            }
            return instance;
        }
    }

    public List<LC_SpaceBullet> m_BulletList = new List<LC_SpaceBullet>();

    public void CreateBullet(Vector3 localPos, Vector3 direction)
    {
        GameObject go = UT_PrefabPoolManager.Instance.Alloc(UT_PrefabPoolManager.PrefabType.PT_MODEL, "LC_SpaceBullet") as GameObject;
        // Requires a current player, since its parent is read here.
        go.transform.parent = ClientAPP.Instance.m_kGamePlayer.transform.parent;
        go.transform.localPosition = localPos;

        LC_SpaceBullet kBullet = go.GetComponent<LC_SpaceBullet>();
        kBullet.m_Direction = direction;
        m_BulletList.Add(kBullet);
    }

    public void OnUpdate(float _dt)
    {
        // Iterates a copy because bullets are removed inside the loop.
        foreach (var kBullet in m_BulletList.ToArray())
        {
            kBullet.UpdateLogic(_dt);

            LC_SpaceEnemy kEnemy = LC_SpaceEnemyManager.Instance.GetNearestEnemy(kBullet.transform.localPosition);
            // Testing only the nearest enemy is enough, because if any enemy is in range the
            // nearest one is; a bullet takes out at most one enemy.
            if (kEnemy != null && Vector3.Distance(kEnemy.transform.localPosition, kBullet.transform.localPosition) < SpaceConfig.SPACE_BULLET_CHECK_RANGE)
            {
                LC_SpaceEnemyManager.Instance.RemoveEnemy(kEnemy);
                RemoveBullet(kBullet);
                UT_EventDispatcher.Instance.TriggerEvent(UT_EventDispatcher.EVENT_ID.Player_Add_Score, 1);
            }
            else if (kBullet.transform.localPosition.magnitude > SpaceConfig.SPACE_PLAYER_IN_OVAL_A * 3f)
            {
                // Bullets farther than three times SPACE_PLAYER_IN_OVAL_A from the local origin
                // are dropped.
                RemoveBullet(kBullet);
            }
        }
    }

    public void RemoveBullet(LC_SpaceBullet kBullet)
    {
        m_BulletList.Remove(kBullet);
        UT_PrefabPoolManager.Instance.Dealloc(UT_PrefabPoolManager.PrefabType.PT_MODEL, kBullet.gameObject, true);
    }

    public void CleanBullet()
    {
        foreach (var kBullet in m_BulletList.ToArray())
        {
            RemoveBullet(kBullet);
        }
    }
}
