/*
 * List entry for one saved space config. Init shows the entry's name and keeps a click callback,
 * and OnItemClick passes the entry itself to that callback. Without a callback, a click does
 * nothing.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
/*-------------------------------------------//
 * 类名    ：SaveConfigItem
 * 功能说明：配置列表中的一项
//-------------------------------------------*/
public class SaveConfigItem : MonoBehaviour
{
    public SpaceConfigSaveData m_Data;

    public Button m_Button;

    public Text m_TextName;

    private Action<SaveConfigItem> _OnClick;

    public void Init(SpaceConfigSaveData data, Action<SaveConfigItem> onClick)
    {
        m_Data = data;
        _OnClick = onClick;
        m_TextName.text = data.m_Name;
    }

    public void OnItemClick()
    {
        if (_OnClick != null)
        {
            _OnClick(this);
        }
    }
}
