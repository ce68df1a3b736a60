/*
 * Checks the start-up sequence: the loading view counts up to 100% and then gives way to the hub.
 * Hub buttons enter a game and Game_Exit returns to the city state. RecordingState logs each
 * callback to show the order in which the state machine ends and starts states.
 */
using System.Collections.Generic;
using Xunit;

public class StartTests : GameTest
{
    [Fact]
    public void StartShowsLoadingThenHub()
    {
        // Starts again even though the constructor already ran 30 frames, so the loading view is
        // shown afresh.
        HostScene.Start();
        Frames(2);
        Assert.NotNull(View<UI_LoadingView>());
        Assert.Null(View<UI_CityView>());
        Frames(9);
        // After 11 frames the progress text must read 100.0%, and the view must close on the very
        // next frame.
        Assert.Equal("100.0%", View<UI_LoadingView>().m_TextProgress.text);
        Frames(1);
        Assert.Null(View<UI_LoadingView>());
        Assert.NotNull(View<UI_CityView>());
        Assert.Equal(LC_StateFactory.StateType.StateType_Game_City, State);
    }

    [Fact]
    public void HubButtonStartsGameAndExitReturns()
    {
        StartFromHub(v => v.OnBtnPlanetClick());
        Assert.Equal(LC_StateFactory.StateType.StateType_Gaming_Planet, State);
        UT_EventDispatcher.Instance.TriggerEvent(UT_EventDispatcher.EVENT_ID.Game_Exit);
        Frames(15);
        Assert.Equal(LC_StateFactory.StateType.StateType_Game_City, State);
        Assert.NotNull(View<UI_CityView>());
    }

    /// <summary>
    /// Logs start, end and process calls under its own name; process always reports that it can
    /// finish.
    /// </summary>
    private class RecordingState : LC_StateBase
    {
        private readonly List<string> _log;
        private readonly string _name;
        public RecordingState(LC_StateFactory.StateType type, string name, List<string> log) { m_iStateType = (int)type; _name = name; _log = log; }
        public override void StateStart(LC_StateMachineBase m, float t, float dt) => _log.Add("start " + _name);
        public override void StateEnd(LC_StateMachineBase m, float t, float dt) => _log.Add("end " + _name);
        public override StateProcessResult StateProcess(LC_StateMachineBase m, float t, float dt, float pt) { _log.Add("process " + _name); return StateProcessResult.PROCESS_CANFINISH; }
    }

    [Fact]
    public void FixCurrentStateEndsOldBeforeNewStarts()
    {
        var log = new List<string>();
        var machine = new LC_StateMachineBase();
        machine.AddState(new RecordingState(LC_StateFactory.StateType.StateType_Game_City, "city", log));
        machine.AddState(new RecordingState(LC_StateFactory.StateType.StateType_Gaming_Planet, "planet", log));
        // City is fixed at time 0 and planet at time 1, then one update runs at 1.1. The expected
        // log has city ended before planet starts, one process call for planet and none for city.
        machine.FixCurrentState(LC_StateFactory.StateType.StateType_Game_City, 0f, false, false);
        machine.FixCurrentState(LC_StateFactory.StateType.StateType_Gaming_Planet, 1f, false, false);
        machine.Update(1.1f, 0.1f);
        Assert.Equal(new[] { "start city", "end city", "start planet", "process planet" }, log);
    }
}
