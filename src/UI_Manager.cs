/*
 * Loads views from Resources/UI by name, keeps one instance per name and tracks open views in the
 * order they were shown. ShowUI reuses the cached view or creates one, moves it to the end of the
 * open list and shows it. The hide methods take a view off the list before hiding it, and Update
 * ticks the open views every frame.
 */
using System.Collections.Generic;
using UnityEngine;
/*-------------------------------------------//
 * 类名    ：UI_Manager
 * 功能说明：界面管理，按名字加载、打开、关闭界面
//-------------------------------------------*/
public class UI_Manager
{
    private static UI_Manager instance;
    public static UI_Manager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new UI_Manager();
            }
            return instance;
        }
    }

    private Dictionary<string, UI_Base> _AllUI = new Dictionary<string, UI_Base>();

    public List<UI_Base> m_OpenUIList = new List<UI_Base>();

    public UI_Base ShowUI(string uiName, params object[] args)
    {
        UI_Base ui = null;
        _AllUI.TryGetValue(uiName, out ui);
        // A view destroyed with its scene is loaded again.
        if (ui == null)
        {
            GameObject go = GameObject.Instantiate(Resources.Load("UI/" + uiName) as GameObject);
            ui = go.GetComponent<UI_Base>();
            // Init runs once per instance and receives only the arguments of the first show.
            ui.Init(uiName, args);
            _AllUI[uiName] = ui;
        }
        // Removing before adding keeps each view in the list once, at the end.
        m_OpenUIList.Remove(ui);
        m_OpenUIList.Add(ui);
        ui.Show(args);
        return ui;
    }

    public void HideUI(string uiName)
    {
        // Only views on the open list are found, so hiding a closed view does nothing.
        UI_Base ui = m_OpenUIList.Find(u => u.m_uiName == uiName);
        if (ui == null)
        {
            return;
        }
        m_OpenUIList.Remove(ui);
        ui.Hide();
    }

    public void HideAllUI(string exceptName)
    {
        // Iterates over a copy because HideUI changes the list.
        foreach (var ui in m_OpenUIList.ToArray())
        {
            if (ui.m_uiName != exceptName)
            {
                HideUI(ui.m_uiName);
            }
        }
    }

    public void HideAllOpenUI()
    {
        HideAllUI(string.Empty);
    }

    public void Update(float fCurrentTime)
    {
        // Views destroyed by Unity compare equal to null and are dropped here before the tick.
        m_OpenUIList.RemoveAll(u => u == null);
        foreach (var ui in m_OpenUIList.ToArray())
        {
            ui.UpdateLogic(fCurrentTime);
        }
    }
}
