/*
 * Makes the main camera: Awake adds a Camera and a BSAndC effect to its own object and registers
 * two handlers that set the effect's saturation, which OnDestroy unregisters with the same
 * methods. With m_Target set, ReSet jumps onto it and OnUpdate, which the JumpToJump state calls
 * each unpaused frame, eases toward it; x and y follow the target while the camera keeps its own
 * z.
 */
using UnityEngine;
/*-------------------------------------------//
 * 类名    ：LC_CameraControll
 * 功能说明：主相机，跟随玩家，播放BSAndC效果
//-------------------------------------------*/
public class LC_CameraControll : MonoBehaviour
{
    private float FOLLOW_SPEED = 5f;

    public Transform m_Target = null;

    public Camera m_Camera = null;

    public BSAndC m_RenderEffect = null;

    private void Awake()
    {
        m_Camera = gameObject.AddComponent<Camera>();
        m_RenderEffect = gameObject.AddComponent<BSAndC>();

        UT_EventDispatcher.Instance.RegisterEvent(UT_EventDispatcher.EVENT_ID.Camera_Play_Effect, _PlayEffect);
        UT_EventDispatcher.Instance.RegisterEvent(UT_EventDispatcher.EVENT_ID.Camera_Dead_Effect, _DeadEffect);
    }

    private void OnDestroy()
    {
        UT_EventDispatcher.Instance.UnRegisterEvent(UT_EventDispatcher.EVENT_ID.Camera_Play_Effect, _PlayEffect);
        UT_EventDispatcher.Instance.UnRegisterEvent(UT_EventDispatcher.EVENT_ID.Camera_Dead_Effect, _DeadEffect);
    }

    public void ReSet()
    {
        // With no target the camera goes to the origin, z included.
        transform.position = m_Target == null ? Vector3.zero : new Vector3(m_Target.position.x, m_Target.position.y, transform.position.z);
    }

    public void OnUpdate(float fDeltaTime)
    {
        if (m_Target == null)
        {
            return;
        }
        Vector3 targetPos = new Vector3(m_Target.position.x, m_Target.position.y, transform.position.z);
        // Each step closes FOLLOW_SPEED times delta of the gap: at 1/60 s about 8 percent, and
        // Lerp clamps the factor at 1 once a step reaches 0.2 s.
        transform.position = Vector3.Lerp(transform.position, targetPos, FOLLOW_SPEED * fDeltaTime);
    }

    // Full colour while playing; grey when the player dies.
    private bool _PlayEffect(object param)
    {
        m_RenderEffect.m_Saturation = 1f;
        return false;
    }

    private bool _DeadEffect(object param)
    {
        m_RenderEffect.m_Saturation = 0f;
        return false;
    }
}
