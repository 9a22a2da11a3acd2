using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Hands named events, such as the moves, from who sends them to who listens. One lives in the
/// scene, so its listeners go with it.
/// </summary>
public class EventManager : MonoBehaviour {
    private static EventManager             instance;
    private Dictionary<string, Action>      eventDictionary = new Dictionary<string, Action>();

    private void Awake() {
        instance = this;
    }

    public static void StartListening(string eventName, Action listener) {
        Action thisEvent;
        instance.eventDictionary.TryGetValue(eventName, out thisEvent);
        instance.eventDictionary[eventName] = thisEvent + listener;
    }

    /// <summary>
    /// A name that nobody listens to does nothing.
    /// </summary>
    public static void TriggerEvent(string eventName) {
        Action thisEvent;
        if (instance.eventDictionary.TryGetValue(eventName, out thisEvent)) {
            thisEvent();
        }
    }
}
