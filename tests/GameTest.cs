using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the program afresh, as the host does, with its own PlayerPrefs folder.</summary>
public abstract class GameTest : IDisposable
{
    protected GameTest()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS_DIR", Path.Combine(Path.GetTempPath(), "minigames-tests-" + Guid.NewGuid().ToString("N")));
        UnityEngine.Random.InitState(7);
        HostScene.Start();
        Frames(30);
    }

    public void Dispose() => EngineLoop.Reset();

    protected static void Frames(int count)
    {
        for (int i = 0; i < count; i++) EngineLoop.Frame(HostCommands.FrameTime);
    }

    protected LC_StateFactory.StateType State => (LC_StateFactory.StateType)ClientAPP.Instance.m_kGameStateMachine.m_CurrentState.m_iStateType;

    protected static T View<T>() where T : UI_Base => UI_Manager.Instance.m_OpenUIList.OfType<T>().FirstOrDefault();

    /// <summary>Starts a game from the hub's button and waits out the loading view.</summary>
    protected void StartFromHub(Action<UI_CityView> button)
    {
        button(View<UI_CityView>());
        Frames(15);
    }
}
