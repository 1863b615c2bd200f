using UnityEngine;

public class EventData
{
    public GameObject listener;
    public System.Action<object> action;

    public EventData(GameObject listener, System.Action<object> action)
    {
        this.listener = listener;
        this.action = action;
    }
}
