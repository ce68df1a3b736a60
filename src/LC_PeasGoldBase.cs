/*
 * Base behaviour for a collectible coin on the grid. Init plays a creation effect at its position,
 * InitCoin records the type and cell and sets the scale, and EatTriggerEffect raises a score event
 * with the configured single-coin score.
 */
using UnityEngine;

/// <summary>
/// 吃豆人金币类
/// </summary>
public class LC_PeasGoldBase : LC_LogicObjectBase
{
	//金币类型
    public PeasGoldType m_CoinType;

	//当前x,y
	public int m_X;
	public int m_Y;

    public override void Init()
    {
        base.Init();

		GameObject createEffect=UT_PrefabPoolManager.Instance.Alloc(UT_PrefabPoolManager.PrefabType.PT_MODEL,"GoldCreateEffect") as GameObject;
		if(createEffect!=null)
		{
			createEffect.transform.parent=this.transform.parent;
			createEffect.transform.localPosition=this.transform.localPosition;
			createEffect.transform.localEulerAngles=Vector3.zero;
			createEffect.transform.localScale=Vector3.one;

			GameObject.Destroy(createEffect,1.5f);
		}
    }

	/// <summary>
	/// Called after Init by the gold manager; m_X and m_Y are used later to free the node when the
	/// coin is removed.
	/// </summary>
	public virtual void InitCoin(PeasGoldType _CoinType, int _X, int _Y)
    {
        m_X = _X;
        m_Y = _Y;
		m_CoinType=_CoinType;

		this.transform.localScale=new Vector3(PeasConfig.WIDTH_R,PeasConfig.HEIGHT_R,1);
    }


	public virtual void EatTriggerEffect()
    {
		UT_EventDispatcher.Instance.TriggerEvent(UT_EventDispatcher.EVENT_ID.Player_Add_Score,PeasConfig.PEAS_GOLD_ONE_SCORE);
    }

    /// <summary>
    /// 销毁产生的效果
    /// </summary>
    public virtual void DestroyTriggerEffect()
    {
       
    }

   
}
