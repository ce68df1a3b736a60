/*
 * Lazily created singleton that maps each EVENT_ID to an ordered list of handlers. RegisterEvent
 * adds a handler once per event and UnRegisterEvent removes it. TriggerEvent calls the handlers in
 * registration order with an optional parameter and stops at the first that returns true.
 */
using System;
using System.Collections.Generic;
/*-------------------------------------------//
 * 类名    ：UT_EventDispatcher
 * 功能说明：事件派发
//-------------------------------------------*/
public class UT_EventDispatcher
{
    public enum EVENT_ID
    {
        Camera_Dead_Effect,
        Camera_Play_Effect,
        Game_Begin,
        Game_Exit,
        Game_Over,
        Game_PlayOrPause,
        Player_Add_Buffer,
        Player_Add_Enemy_Score,
        Player_Add_Score,
        Player_Broken,
        Player_Connect,
        Player_Hurt,
        Player_Jump,
        Player_Left_Down,
        Player_Left_Up,
        Player_Right_Down,
        Player_Right_Up,
        Space_Player_Drag_Shoot,
        Space_Player_Energy_Add,
        Space_Player_Energy_Wave,
        Space_Player_Shoot,
    }

    private static UT_EventDispatcher instance;
    public static UT_EventDispatcher Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new UT_EventDispatcher();
            }
            return instance;
        }
    }

    private Dictionary<EVENT_ID, List<Func<object, bool>>> _Events = new Dictionary<EVENT_ID, List<Func<object, bool>>>();

    public void RegisterEvent(EVENT_ID eventID, Func<object, bool> handler)
    {
        if (!_Events.ContainsKey(eventID))
        {
            // A list is made on the first registration for an event, so events nobody registered
            // for have no entry.
            _Events[eventID] = new List<Func<object, bool>>();
        }
        // The same delegate, with the same method and target, is not added twice.
        if (!_Events[eventID].Contains(handler))
        {
            _Events[eventID].Add(handler);
        }
    }

    public void UnRegisterEvent(EVENT_ID eventID, Func<object, bool> handler)
    {
        if (_Events.ContainsKey(eventID))
        {
            // Removing a handler that was never added does nothing.
            _Events[eventID].Remove(handler);
        }
    }

    // A handler that returns true has used the event up; the later ones are not called.
    public void TriggerEvent(EVENT_ID eventID, object param = null)
    {
        if (!_Events.ContainsKey(eventID))
        {
            return;
        }
        // A snapshot: handlers that register or unregister during a trigger affect only later
        // triggers.
        foreach (var handler in _Events[eventID].ToArray())
        {
            if (handler(param))
            {
                break;
            }
        }
    }
}
