/*
 * Holds a player's hit points and running buffers. Init refills HP and clears buffers; UpdateLogic
 * ticks every buffer and drops ended ones; Hurt lowers HP unless an Invincible buffer runs and
 * fires Game_Over on reaching zero; AddBuffer replaces a buffer of the same type and starts it.
 */
using System.Collections.Generic;
using UnityEngine;
/*-------------------------------------------//
 * 类名    ：LC_GamePlayerBase
 * 功能说明：玩家基类，血量与buffer
//-------------------------------------------*/
public class LC_GamePlayerBase : LC_LogicObjectBase
{
    public float m_MaxHP = 10f;

    public float m_HP = 10f;

    public List<LC_BufferBase> m_BufferList = new List<LC_BufferBase>();

    public override void Init()
    {
        base.Init();

        m_HP = m_MaxHP;

        m_BufferList.Clear();
    }

    public override void UpdateLogic(float fDeltaTime)
    {
        base.UpdateLogic(fDeltaTime);

        // Walks a copy so ended buffers can be removed from the list during the loop.
        foreach (var buffer in m_BufferList.ToArray())
        {
            buffer.UpdateLogic(this, fDeltaTime);
            if (buffer.m_IsEnd)
            {
                m_BufferList.Remove(buffer);
            }
        }
    }

    public bool HasBuffer(LC_BufferBase.BufferType bufferType)
    {
        return m_BufferList.Exists(buffer => buffer.m_BufferType == bufferType);
    }

    // Hit points fall by the damage; the round is over at zero. An invincible player takes none.
    public virtual void Hurt(float damage)
    {
        if (m_HP <= 0f || HasBuffer(LC_BufferBase.BufferType.Invincible))
        {
            return;
        }
        // Clamped at zero: HP 3 hit for 5 ends at 0, and later hits return early, so Game_Over is
        // not fired again while HP stays there.
        m_HP = Mathf.Max(0f, m_HP - damage);
        if (m_HP <= 0f)
        {
            UT_EventDispatcher.Instance.TriggerEvent(UT_EventDispatcher.EVENT_ID.Game_Over);
        }
    }

    // A buffer of a kind already running starts its time again.
    public virtual void AddBuffer(LC_BufferBase buffer)
    {
        m_BufferList.RemoveAll(b => b.m_BufferType == buffer.m_BufferType);
        m_BufferList.Add(buffer);
        // A blood package ends inside BufferStart and is removed on the player's next UpdateLogic.
        buffer.BufferStart(this);
    }

    public virtual void DestoryVisibleData()
    {
        GameObject.Destroy(gameObject);
    }
}
