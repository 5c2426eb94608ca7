/*
 * Wraps an unsubscribe action, and Unsubscribe runs it on each call, as when BaseEvent removes its
 * callback.
 */
using UnityEngine;

public class EventSubscription
{
    private readonly System.Action unsubscribeAction;

    public EventSubscription(System.Action unsubscribeAction)
    {
        this.unsubscribeAction = unsubscribeAction;
    }

    public void Unsubscribe()
    {
        unsubscribeAction();
    }
}
