// Stand-in for the Google Analytics V3 Unity plug-in (GoogleAnalyticsV3 component and
// EventHitBuilder): hits are queued locally and "sent" by writing them to the log; nothing
// goes over the network.
using System;
using System.Collections.Generic;
using UnityEngine;

public class GoogleAnalyticsV3 : MonoBehaviour
{
    // Every hit this component has dispatched, in order, as the text written to the log.
    public List<string> Dispatched = new List<string>();

    private readonly List<string> queuedHits = new List<string>();
    private bool sessionStarted;

    public void StartSession()
    {
        sessionStarted = true;
        Debug.Log("GoogleAnalyticsV3 -> session started");
    }

    public void LogEvent(EventHitBuilder builder)
    {
        if (builder == null)
        {
            Debug.Log("GoogleAnalyticsV3 -> LogEvent called without a hit");
            return;
        }

        string hit = "event: category " + builder.GetEventCategory()
            + ", action " + builder.GetEventAction();
        if (builder.GetEventLabel() != null)
        {
            hit += ", label " + builder.GetEventLabel();
        }
        if (builder.HasEventValue())
        {
            hit += ", value " + builder.GetEventValue();
        }
        Queue(hit);
    }

    public void LogScreen(string title)
    {
        Queue("screen: " + title);
    }

    /// <summary>
    /// Hits leave the queue only when this is called; the device plug-in also dispatches them on
    /// its own at a set period.
    /// </summary>
    public void DispatchHits()
    {
        foreach (string hit in queuedHits)
        {
            Debug.Log("GoogleAnalyticsV3 -> dispatched " + hit);
            Dispatched.Add(hit);
        }
        queuedHits.Clear();
    }

    private void Queue(string hit)
    {
        if (!sessionStarted)
        {
            Debug.Log("GoogleAnalyticsV3 -> hit queued before StartSession: " + hit);
        }
        queuedHits.Add(hit);
    }
}

public class EventHitBuilder
{
    private string eventCategory;
    private string eventAction;
    private string eventLabel;
    private long eventValue;
    private bool hasEventValue;

    public EventHitBuilder SetEventCategory(string eventCategory)
    {
        this.eventCategory = eventCategory;
        return this;
    }

    public EventHitBuilder SetEventAction(string eventAction)
    {
        this.eventAction = eventAction;
        return this;
    }

    public EventHitBuilder SetEventLabel(string eventLabel)
    {
        this.eventLabel = eventLabel;
        return this;
    }

    public EventHitBuilder SetEventValue(long eventValue)
    {
        this.eventValue = eventValue;
        hasEventValue = true;
        return this;
    }

    public string GetEventCategory()
    {
        return eventCategory;
    }

    public string GetEventAction()
    {
        return eventAction;
    }

    public string GetEventLabel()
    {
        return eventLabel;
    }

    public long GetEventValue()
    {
        return eventValue;
    }

    internal bool HasEventValue()
    {
        return hasEventValue;
    }
}
