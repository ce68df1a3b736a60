using System;
using UnityEngine;
using UnityEngine.SceneManagement;
/*-------------------------------------------//
 * 类名    ：UT_MapLoader
 * 功能说明：异步加载地图
//-------------------------------------------*/
public class UT_MapLoader
{
    private static UT_MapLoader instance;
    public static UT_MapLoader Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new UT_MapLoader();
            }
            return instance;
        }
    }

    private AsyncOperation _LoadOperation = null;

    private Action _OnLoaded = null;

    public bool IsLoading = false;

    public float LoadProgress = 0f;

    public void LoadMap(SceneType sceneType, Action onLoaded)
    {
        _LoadOperation = SceneManager.LoadSceneAsync(sceneType.ToString());
        _OnLoaded = onLoaded;
        LoadProgress = 0f;
        IsLoading = true;
    }

    // The frame after the load ends, the loading view has shown 100% once; then the map is entered.
    public void OnUpdate()
    {
        if (_OnLoaded == null)
        {
            return;
        }
        if (IsLoading)
        {
            LoadProgress = _LoadOperation.progress;
            IsLoading = !_LoadOperation.isDone;
            return;
        }
        Action onLoaded = _OnLoaded;
        _OnLoaded = null;
        onLoaded();
    }
}
