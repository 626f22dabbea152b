// Adds Harmony.CreateAndPatchAll(Assembly, string), which Lib.Harmony lacks, handing on to its PatchAll.
using System.Reflection;

namespace HarmonyLib;

public static class HarmonyExtensions
{
    extension(Harmony)
    {
        public static Harmony CreateAndPatchAll(Assembly assembly, string harmonyInstanceId)
        {
            var harmony = new Harmony(harmonyInstanceId);
            harmony.PatchAll(assembly);
            return harmony;
        }
    }
}
