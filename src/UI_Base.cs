/*
 * Base for the views UI_Manager drives. Its public Init, Show, Hide and UpdateLogic do the shared
 * work and call protected hooks that subclasses override. Show activates the object before its
 * hook and Hide runs its hook before deactivating, so both hooks run while the object is active.
 */
using UnityEngine;
/*-------------------------------------------//
 * 类名    ：UI_Base
 * 功能说明：界面基类，UI_Manager 调用
//-------------------------------------------*/
public class UI_Base : MonoBehaviour
{
    public string m_uiName = string.Empty;

    public void Init(string uiName, object[] args)
    {
        m_uiName = uiName;
        _init(args);
    }

    public void Show(object[] args)
    {
        LC_Helper.SetActive(gameObject, true);
        _show(args);
    }

    public void Hide()
    {
        _hide();
        LC_Helper.SetActive(gameObject, false);
    }

    public void UpdateLogic(float fCurrentTime)
    {
        _updateLogic(fCurrentTime);
    }

    protected virtual void _init(object[] args)
    {
    }

    protected virtual void _show(object[] args = null)
    {
    }

    protected virtual void _unInit()
    {
    }

    protected virtual void _updateLogic(float fCurrentTime)
    {
    }

    protected virtual void _updateFromLogic(object[] args)
    {
    }

    protected virtual void _hide()
    {
    }

    public virtual void ShowAinmation()
    {
    }
}
