/*
 * Keeps a list of callbacks for one argument type; Publish calls each in the order it was
 * subscribed.
 */
using System.Collections.Generic;
using UnityEngine;

public class BaseEvent<T>
{
    protected readonly List<System.Action<T>> _callbacks = new List<System.Action<T>>();

    public EventSubscription Subscribe(System.Action<T> callback)
    {
		_callbacks.Add (callback);
        // The returned subscription removes one matching entry, so a callback added twice stays
        // subscribed once.
        return new EventSubscription(
            () => 
            {
                _callbacks.Remove(callback);
            });
    }

    public void Publish(T arg)
    {
        foreach(var c in _callbacks)
            c.Invoke(arg);
    }
}
