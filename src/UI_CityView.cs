/*
 * Hub view with one button per minigame. Each handler asks LC_WorldManager to load the City scene
 * and then start the matching gaming state, so all five differ only in the state type.
 */
using UnityEngine.UI;
/*-------------------------------------------//
 * 类名    ：UI_CityView
 * 功能说明：主城界面，每个游戏一个按钮
//-------------------------------------------*/
public class UI_CityView : UI_Base
{
    public Button m_ButtonPlanet;
    public Button m_ButtonSpace;
    public Button m_ButtonPeas;
    public Button m_ButtonJump;
    public Button m_ButtonSwing;

    public void OnBtnPlanetClick()
    {
        LC_WorldManager.Instance.ChangeMap(SceneType.City, LC_StateFactory.StateType.StateType_Gaming_Planet);
    }

    public void OnBtnSpaceClick()
    {
        LC_WorldManager.Instance.ChangeMap(SceneType.City, LC_StateFactory.StateType.StateType_Game_Gaming_Space);
    }

    public void OnBtnPeasClick()
    {
        LC_WorldManager.Instance.ChangeMap(SceneType.City, LC_StateFactory.StateType.StateType_Game_Gaming_Peas);
    }

    public void OnBtnJumpClick()
    {
        LC_WorldManager.Instance.ChangeMap(SceneType.City, LC_StateFactory.StateType.StateType_Game_Gaming_JumpToJump);
    }

    public void OnBtnSwingClick()
    {
        LC_WorldManager.Instance.ChangeMap(SceneType.City, LC_StateFactory.StateType.StateType_Game_Gaming_Swing);
    }
}
