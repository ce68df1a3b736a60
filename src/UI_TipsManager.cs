/*-------------------------------------------//
 * 类名    ：UI_TipsManager
 * 功能说明：游戏提示，显示一小段时间
//-------------------------------------------*/
public class UI_TipsManager
{
    private static UI_TipsManager instance;
    public static UI_TipsManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new UI_TipsManager();
            }
            return instance;
        }
    }

    /// <summary>
    /// How long a tip stays, in whatever unit OnUpdate's delta uses.
    /// </summary>
    private float TIPS_SHOW_TIME = 2f;

    private float _TipsTime = 0f;

    public string m_CurrentTips = string.Empty;

    public void ShowGameTips(string tips)
    {
        m_CurrentTips = tips;

        // A new tip replaces the current one and restarts the full time.
        _TipsTime = TIPS_SHOW_TIME;
    }

    public void OnUpdate(float fDeltaTime)
    {
        // With 0.5 per update, a tip shown now is cleared on the fourth update. The timer keeps
        // going negative afterwards, and the clearing simply repeats.
        _TipsTime -= fDeltaTime;
        if (_TipsTime <= 0f)
        {
            m_CurrentTips = string.Empty;
        }
    }
}
