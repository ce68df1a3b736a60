/*-------------------------------------------//
 * 类名    ：LC_BufferManager
 * 功能说明：按ID创建buffer
//-------------------------------------------*/
public class LC_BufferManager
{
    private static LC_BufferManager instance;
    /// <summary>
    /// Created on first access; later accesses return the same object.
    /// </summary>
    public static LC_BufferManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new LC_BufferManager();
            }
            return instance;
        }
    }

    // The id is the BufferType; an unknown id gives null.
    public LC_BufferBase CreateBuffer(int bufferID)
    {
        // The cast follows declaration order: 0 EatDistanceBig, 1 EatDistanceSmall, 2 Invincible,
        // 3 BloodPackage.
        switch ((LC_BufferBase.BufferType)bufferID)
        {
            case LC_BufferBase.BufferType.EatDistanceBig:
                return new LC_BufferBase(LC_BufferBase.BufferType.EatDistanceBig, SwingConfig.SWING_EAT_DISTANCE_BUFFER_TIME_BIG, SwingConfig.SWING_EAT_DISTANCE_BUFFER_MAX_RANGE);
            case LC_BufferBase.BufferType.EatDistanceSmall:
                return new LC_BufferBase(LC_BufferBase.BufferType.EatDistanceSmall, SwingConfig.SWING_EAT_DISTANCE_BUFFER_TIME_SMALL, SwingConfig.SWING_EAT_DISTANCE_BUFFER_SMALL_RANGE);
            case LC_BufferBase.BufferType.Invincible:
                // Invincibility has a value of 0; its duration is what counts.
                return new LC_BufferBase(LC_BufferBase.BufferType.Invincible, SwingConfig.SWING_INVINCIBLE_BUFFER_TIME, 0f);
            case LC_BufferBase.BufferType.BloodPackage:
                // Zero time is enough because BufferStart heals and ends a blood package at once.
                return new LC_BufferBase(LC_BufferBase.BufferType.BloodPackage, 0f, SwingConfig.SWING_BLOOD_PACKAGE_VALUE);
        }
        // Any other id, such as 7, matches no case.
        return null;
    }
}
