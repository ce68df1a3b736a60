/*
 * Base for objects whose managers update them by calling UpdateLogic themselves; both hooks are
 * empty here.
 */
using UnityEngine;
/*-------------------------------------------//
 * 类名    ：LC_LogicObjectBase
 * 功能说明：逻辑对象基类
//-------------------------------------------*/
public class LC_LogicObjectBase : MonoBehaviour
{
    public virtual void Init()
    {
    }

    public virtual void UpdateLogic(float fDeltaTime)
    {
    }
}
