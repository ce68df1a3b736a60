/*-------------------------------------------//
 * 类名    ：LC_BufferBase
 * 功能说明：buffer，持续一段时间后结束
//-------------------------------------------*/
public class LC_BufferBase
{
    public enum BufferType
    {
        EatDistanceBig,
        EatDistanceSmall,
        Invincible,
        BloodPackage,
    }

    public BufferType m_BufferType;

    /// <summary>
    /// Seconds left, counted down by UpdateLogic.
    /// </summary>
    public float m_Time = 0f;

    /// <summary>
    /// For a blood package, the hit points healed; the eat-distance buffers get a range from
    /// LC_BufferManager.
    /// </summary>
    public float m_Value = 0f;

    /// <summary>
    /// Once set, LC_GamePlayerBase drops the buffer on its next update.
    /// </summary>
    public bool m_IsEnd = false;

    public LC_BufferBase(BufferType bufferType, float time, float value)
    {
        m_BufferType = bufferType;
        m_Time = time;
        m_Value = value;
    }

    // A blood package heals at once and ends.
    public virtual void BufferStart(LC_GamePlayerBase kPlayer)
    {
        if (m_BufferType == BufferType.BloodPackage)
        {
            // Healing stops at the maximum: HP 8, max 10 and value 5 give 10.
            kPlayer.m_HP = UnityEngine.Mathf.Min(kPlayer.m_MaxHP, kPlayer.m_HP + m_Value);
            m_IsEnd = true;
        }
    }

    public virtual void UpdateLogic(LC_GamePlayerBase kPlayer, float fDeltaTime)
    {
        m_Time -= fDeltaTime;
        if (m_Time <= 0f)
        {
            m_IsEnd = true;
        }
    }
}
