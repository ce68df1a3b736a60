/*
 * Steers the space player toward the last tapped point, fires bullets and runs the energy wave.
 * Shoot and EnergyWave only set the target, restart cooldowns or start the wave. Each frame,
 * UpdateLogic moves, turns and clamps the ship and grows the wave. The wave removes enemies from
 * LC_SpaceEnemyManager's list as it reaches them.
 */
using UnityEngine;
/*-------------------------------------------//
 * 类名    ：LC_SpaceGamePlayer
 * 功能说明：太空戎机玩家：飞向点击处，射击，能量波
//-------------------------------------------*/
public class LC_SpaceGamePlayer : LC_GamePlayerBase
{
    public int m_Score = 0;

    // Below zero while no wave is out.
    public float m_WaveRadius = -1f;

    private Vector3 _MoveTarget = Vector3.zero;

    /// <summary>
    /// Both timers start at float.MaxValue so the first shot and the first wave are allowed at
    /// once; adding frame time leaves that value unchanged.
    /// </summary>
    private float _ShootTime = float.MaxValue;

    private float _EnergyTime = float.MaxValue;

    public override void UpdateLogic(float fDeltaTime)
    {
        base.UpdateLogic(fDeltaTime);

        _ShootTime += fDeltaTime;
        _EnergyTime += fDeltaTime;

        Vector3 toTarget = _MoveTarget - transform.localPosition;
        // Within 1 unit the ship neither turns nor moves, and the oval clamp is skipped as well.
        if (toTarget.magnitude > 1f)
        {
            // The −90 makes the ship's local up axis face the target.
            float angle = Mathf.Atan2(toTarget.y, toTarget.x) * Mathf.Rad2Deg - 90f;
            transform.localEulerAngles = new Vector3(0, 0, Mathf.MoveTowardsAngle(transform.localEulerAngles.z, angle, SpaceConfig.SPACE_PLAYER_ROTATE_SPEED * fDeltaTime));
            transform.localPosition += toTarget.normalized * Mathf.Min(SpaceConfig.SPACE_PLAYER_MOVE_SPEED * fDeltaTime, toTarget.magnitude);
            // Kept inside the oval x²/a² + y²/b² <= 1.
            Vector3 pos = transform.localPosition;
            float oval = Mathf.Sqrt(pos.x * pos.x / (SpaceConfig.SPACE_PLAYER_IN_OVAL_A * SpaceConfig.SPACE_PLAYER_IN_OVAL_A) + pos.y * pos.y / (SpaceConfig.SPACE_PLAYER_IN_OVAL_B * SpaceConfig.SPACE_PLAYER_IN_OVAL_B));
            if (oval > 1f)
            {
                // Dividing by the oval value puts the point on the edge: with A = 4, B = 2 and pos
                // (4, 2), oval = √2, so the ship ends up near (2.83, 1.41).
                transform.localPosition = pos / oval;
            }
        }

        if (m_WaveRadius >= 0f)
        {
            // The wave grows by SPACE_ENERGY_WAVE_SPEED × A per second and is switched off once it
            // passes 2 × A.
            m_WaveRadius += SpaceConfig.SPACE_ENERGY_WAVE_SPEED * SpaceConfig.SPACE_PLAYER_IN_OVAL_A * fDeltaTime;
            foreach (var kEnemy in LC_SpaceEnemyManager.Instance.m_EnemyList.ToArray())
            {
                if (Vector3.Distance(kEnemy.transform.localPosition, transform.localPosition) <= m_WaveRadius)
                {
                    LC_SpaceEnemyManager.Instance.RemoveEnemy(kEnemy);
                }
            }
            if (m_WaveRadius > SpaceConfig.SPACE_PLAYER_IN_OVAL_A * 2f)
            {
                m_WaveRadius = -1f;
            }
        }
    }

    // Flies toward the point and fires at it, no more often than SPACE_PLAYER_SHOOT_DISTANCE.
    public void Shoot(Vector2 localPos)
    {
        // The target is updated even while the shot is still cooling down.
        _MoveTarget = localPos;
        if (_ShootTime < SpaceConfig.SPACE_PLAYER_SHOOT_DISTANCE)
        {
            return;
        }
        _ShootTime = 0f;
        LC_SpaceBulletManager.Instance.CreateBullet(transform.localPosition, ((Vector3)localPos - transform.localPosition).normalized);
        UT_AudioManager.Instance.Play(UT_AudioManager.AudioChannelType.ACT_DEFAULT, "space_shoot");
    }

    public void EnergyWave()
    {
        if (_EnergyTime < SpaceConfig.SPACE_PLAYER_ENERGY_CD)
        {
            return;
        }
        _EnergyTime = 0f;
        m_WaveRadius = 0f;
    }
}
