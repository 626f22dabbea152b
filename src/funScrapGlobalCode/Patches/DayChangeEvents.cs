using System;
using UnityEngine;

namespace funScrapGlobalCode.Patches;

internal static class DayChangeEvents
{
    public static event Action OnDayChanged;

    internal static void RaiseDayChanged()
    {
        // With no subscribers the event is null, so there is nothing to invoke.
        if (OnDayChanged == null) return;

        // Each handler is called separately so one failure cannot skip the rest.
        foreach (Action handler in OnDayChanged.GetInvocationList())
        {
            // Isolate each subscriber: an exception in one must not stop the others
            // from running, and must not propagate back into the game's patch call.
            try { handler(); }
            catch (Exception ex) { Debug.LogError($"[DayChangeEvents] A subscriber threw: {ex}"); }
        }
    }
}
