/*
 * Integrates one body per call: velocity first gains acceleration × dt, then the new velocity
 * moves the transform. From rest with acceleration 10 and dt 0.1, that moves it 0.1.
 */
using UnityEngine;
/*-------------------------------------------//
 * 类名    ：LC_Physics
 * 功能说明：加速度与速度，按帧积分到位置
//-------------------------------------------*/
public class LC_Physics
{
    public Vector3 Acceleration = Vector3.zero;

    public Vector3 Velocity = Vector3.zero;

    public void UpdateLogic(Transform target, float fDeltaTime)
    {
        Velocity += Acceleration * fDeltaTime;

        target.position += Velocity * fDeltaTime;
    }
}
