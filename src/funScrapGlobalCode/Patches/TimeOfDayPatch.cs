/*
 * Runs after the game's own day change and forwards it to the subscribers of DayChangeEvents.
 */
using HarmonyLib;

namespace funScrapGlobalCode.Patches
{
    [HarmonyPatch(typeof(TimeOfDay))]
    class TimeOfDayPatch
    {
        [HarmonyPatch("OnDayChanged")]
        [HarmonyPostfix]
        static void OnDayChanged()
        {
            DayChangeEvents.RaiseDayChanged();
        }
    }
}
