/*
 * Holds a player's physics state and a grounded flag; UpdateLogic only hands the transform to the
 * physics step.
 */
using UnityEngine;
/*-------------------------------------------//
 * 类名    ：LC_MoveMent
 * 功能说明：玩家移动，物理与着地状态
//-------------------------------------------*/
public class LC_MoveMent
{
    public LC_Physics m_Physics = new LC_Physics();

    public bool m_IsGround = false;

    public void UpdateLogic(Transform target, float fDeltaTime)
    {
        m_Physics.UpdateLogic(target, fDeltaTime);
    }
}
