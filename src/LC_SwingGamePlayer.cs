/*
 * Swing-game player that holds a rope, a score and a jump count. Each frame, UpdateLogic lets
 * LC_MoveMent move the body, then pulls it back onto the rope's length when it is connected.
 * GetEatRange picks the coin-eating distance from the active buffers.
 */
using UnityEngine;
/*-------------------------------------------//
 * 类名    ：LC_SwingGamePlayer
 * 功能说明：荡绳玩家：绳子、跳跃次数、分数
//-------------------------------------------*/
public class LC_SwingGamePlayer : LC_GamePlayerBase
{
    public float m_Mass = 60f;

    public int m_Score = 0;

    public int m_JumpCount = 0;

    public bool m_IsConnect = false;

    public Vector3 m_Anchor = Vector3.zero;

    public float m_RopeLength = 0f;

    public LC_MoveMent m_MoveMent = new LC_MoveMent();

    public override void Init()
    {
        // Set before base.Init so the value is already in place when the base runs.
        m_MaxHP = SwingConfig.SWING_PLAYER_MAX_HP_VALUE;

        base.Init();

        // A fresh movement object, so no velocity carries over from a previous round.
        m_MoveMent = new LC_MoveMent();
    }

    public override void UpdateLogic(float fDeltaTime)
    {
        base.UpdateLogic(fDeltaTime);

        m_MoveMent.UpdateLogic(transform, fDeltaTime);

        // The rope does not stretch: at its length the outward speed is taken away.
        Vector3 fromAnchor = transform.position - m_Anchor;
        if (m_IsConnect && fromAnchor.magnitude > m_RopeLength)
        {
            Vector3 dir = fromAnchor.normalized;
            transform.position = m_Anchor + dir * m_RopeLength;
            Vector3 velocity = m_MoveMent.m_Physics.Velocity;
            // With dir (1, 0, 0), velocity (3, 2, 0) becomes (0, 2, 0), while (−3, 2, 0) keeps its
            // inward part unchanged.
            m_MoveMent.m_Physics.Velocity = velocity - dir * Mathf.Max(0f, Vector3.Dot(velocity, dir));
        }
    }

    public float GetEatRange()
    {
        // The first buffer of either eat type wins; with none, the configured default applies.
        foreach (var buffer in m_BufferList)
        {
            if (buffer.m_BufferType == LC_BufferBase.BufferType.EatDistanceBig || buffer.m_BufferType == LC_BufferBase.BufferType.EatDistanceSmall)
            {
                return buffer.m_Value;
            }
        }
        return SwingConfig.SWING_NEED_EAT_COIN_DISTANCE;
    }
}
