/*
 * Homing bullet. On each call it turns its heading toward the nearest enemy by at most
 * SPACE_BULLET_ROTATE_SPEED × dt degrees, then moves along that heading, and with no enemy it
 * flies straight.
 */
using UnityEngine;
/*-------------------------------------------//
 * 类名    ：LC_SpaceBullet
 * 功能说明：子弹，转向最近的敌机
//-------------------------------------------*/
public class LC_SpaceBullet : LC_LogicObjectBase
{
    public Vector3 m_Direction = Vector3.up;

    public override void UpdateLogic(float fDeltaTime)
    {
        LC_SpaceEnemy kTarget = LC_SpaceEnemyManager.Instance.GetNearestEnemy(transform.localPosition);
        if (kTarget != null)
        {
            Vector3 toTarget = (kTarget.transform.localPosition - transform.localPosition).normalized;
            float angle = Mathf.Atan2(m_Direction.y, m_Direction.x) * Mathf.Rad2Deg;
            // MoveTowardsAngle takes the shorter way around 360°. For example, a heading of 90°
            // toward a target at 0°, at 180°/s with dt 0.1, gives 72°.
            angle = Mathf.MoveTowardsAngle(angle, Mathf.Atan2(toTarget.y, toTarget.x) * Mathf.Rad2Deg, SpaceConfig.SPACE_BULLET_ROTATE_SPEED * fDeltaTime) * Mathf.Deg2Rad;
            // Rebuilt from the angle, so the heading has unit length after any turn.
            m_Direction = new Vector3(Mathf.Cos(angle), Mathf.Sin(angle), 0f);
        }
        transform.localPosition += m_Direction * SpaceConfig.SPACE_BULLET_MOVE_SPEED * fDeltaTime;
    }
}
