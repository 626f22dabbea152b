using BepInEx;
using BepInEx.Logging;
using HarmonyLib;
using System.Reflection;

namespace funScrapGlobalCode
{
    public static class PluginInfo
    {
        public const string PLUGIN_GUID = "funScrapCode";
        public const string PLUGIN_NAME = "funScrapCode";
        public const string PLUGIN_VERSION = "0.1.0";
    }

    /// <summary>
    /// BepInEx identifies the plugin by modGUID; PluginInfo holds a separate set of identifiers
    /// that this attribute does not use.
    /// </summary>
    [BepInPlugin(modGUID, modName, modVersion)]
    public class Plugin : BaseUnityPlugin
    {
        public const string modGUID = "torlalin.funScrapGlobalCode";
        public const string modName = "funScrapGlobalCode";
        public const string modVersion = "0.1.0";

        private void Awake()
        {
            print("> > > > > FUNSCRAP CODE LOADED");
            ModConfig.Bind(Config);
            // Patching must follow binding, since the patches read the config entries and would
            // hit null entries otherwise.
            Harmony.CreateAndPatchAll(Assembly.GetExecutingAssembly(), modGUID);
        }

        internal static ManualLogSource Log = BepInEx.Logging.Logger.CreateLogSource(modGUID);

    }
}
