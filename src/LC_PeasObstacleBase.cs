/*
 * Grid obstacle whose image fades in over half a second on Init and fades out on
 * PlayDestroyEffect. The object is destroyed at 0.6 seconds, so the fade finishes first.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
/// <summary>
/// 吃豆人障碍物类
/// </summary>
public class LC_PeasObstacleBase : LC_LogicObjectBase
{
	//当前x,y
	public int m_X;
	public int m_Y;

	protected Image _image;

    public override void Init()
    {
        base.Init();

		// Init requires an Image on this object.
		_image=this.transform.GetComponent<Image>();
		_image.color=new Color(_image.color.r,_image.color.g,_image.color.b,0);
		_image.DOFade(1,0.5f);
    }

    /// <summary>
    /// 初始化
    /// </summary>
	public virtual void InitObstacle(int _X, int _Y)
    {
        m_X = _X;
        m_Y = _Y;

		this.transform.localScale=new Vector3(PeasConfig.WIDTH_R,PeasConfig.HEIGHT_R,1);
    }

    public virtual void PlayDestroyEffect()
    {
		_image.DOFade(0,0.5f);
		GameObject.Destroy(this.gameObject,0.6f);
    }

}
