/*
 * Moves the object straight along m_Direction at m_Speed per second on each call; the manager
 * gives it a unit direction.
 */
using UnityEngine;
/*-------------------------------------------//
 * 类名    ：LC_PlanetMeteor
 * 功能说明：陨石，直线飞行
//-------------------------------------------*/
public class LC_PlanetMeteor : LC_LogicObjectBase
{
    public Vector3 m_Direction = Vector3.zero;

    public float m_Speed = 0f;

    public override void UpdateLogic(float fDeltaTime)
    {
        transform.position += m_Direction * m_Speed * fDeltaTime;
    }
}
