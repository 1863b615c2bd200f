using System.Collections.Generic;
using UnityEngine;

public class EventManager : MonoBehaviour
{
    static EventManager instance;
    public static EventManager Instance
    {
        get { return instance; }
    }

    Dictionary<int, List<EventData>> listeners = new Dictionary<int, List<EventData>>();

    void Awake()
    {
        if (instance)
        {
            DestroyImmediate(gameObject);
            return;
        }
        instance = this;
    }

    public void AddListener(int eventId, EventData eventData)
    {
        if (listeners.ContainsKey(eventId) == false)
        {
            listeners.Add(eventId, new List<EventData>());
        }
        listeners[eventId].Add(eventData);
    }

    /// <summary>
    /// Listeners whose GameObject has been destroyed are dropped; the others get the poster.
    /// </summary>
    public void EventPost(int eventId, object poster)
    {
        if (listeners.ContainsKey(eventId) == false)
        {
            return;
        }

        List<EventData> eventDatas = listeners[eventId];
        eventDatas.RemoveAll(eventData => !eventData.listener);
        foreach (EventData eventData in eventDatas.ToArray())
        {
            eventData.action(poster);
        }
    }
}
