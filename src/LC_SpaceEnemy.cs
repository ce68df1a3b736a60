/*
 * Moves one enemy per call along m_Direction at m_Speed, and its type decides how the direction is
 * chosen. Straight keeps the direction, Follow re-aims at the current player each frame, and Curve
 * heads for the points of m_Path in turn. A Curve enemy past its last point, or a Follow enemy
 * with no player, keeps its last direction.
 */
using System.Collections.Generic;
using UnityEngine;
/*-------------------------------------------//
 * 类名    ：LC_SpaceEnemy
 * 功能说明：敌机：直线、跟随、曲线
//-------------------------------------------*/
public class LC_SpaceEnemy : LC_LogicObjectBase
{
    public enum EnemyType
    {
        Straight,
        Follow,
        Curve,
    }

    public EnemyType m_EnemyType;

    public float m_Speed;

    public Vector3 m_Direction;

    public List<Vector3> m_Path;

    public int m_PathIndex;

    public override void UpdateLogic(float fDeltaTime)
    {
        Vector3 pos = transform.localPosition;
        if (m_EnemyType == EnemyType.Follow && ClientAPP.Instance.m_kGamePlayer != null)
        {
            m_Direction = (ClientAPP.Instance.m_kGamePlayer.transform.localPosition - pos).normalized;
        }
        else if (m_EnemyType == EnemyType.Curve && m_PathIndex < m_Path.Count)
        {
            m_Direction = (m_Path[m_PathIndex] - pos).normalized;
            // A point counts as reached once it is within one step. For example, with speed 2 and
            // dt 0.1, the index advances within 0.2 of the point.
            if (Vector3.Distance(m_Path[m_PathIndex], pos) <= m_Speed * fDeltaTime)
            {
                m_PathIndex++;
            }
        }
        transform.localPosition = pos + m_Direction * m_Speed * fDeltaTime;
    }
}
