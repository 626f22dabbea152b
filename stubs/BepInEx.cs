// Stand-in for the BepInEx loader: the plug-in attribute, its config file and log sources.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using BepInEx.Configuration;
using UnityEngine;

namespace BepInEx
{
    [AttributeUsage(AttributeTargets.Class)]
    public class BepInPlugin : Attribute
    {
        public BepInPlugin(string GUID, string Name, string Version) => this.GUID = GUID;
        public string GUID { get; }
    }

    public class BaseUnityPlugin : MonoBehaviour
    {
        public ConfigFile Config { get; }

        protected BaseUnityPlugin() => Config = new ConfigFile(Path.Combine(AppContext.BaseDirectory, "BepInEx", "config",
            GetType().GetCustomAttribute<BepInPlugin>().GUID + ".cfg"));
    }
}

namespace BepInEx.Configuration
{
    public class ConfigEntry<T>
    {
        public T Value { get; set; }
    }

    public class ConfigFile(string path)
    {
        /// <summary>
        /// Rereads and rewrites the file on every call; BepInEx instead returns the same entry for
        /// a key already bound and also writes type and default-value lines.
        /// </summary>
        public ConfigEntry<T> Bind<T>(string section, string key, T defaultValue, string description)
        {
            var lines = File.Exists(path) ? File.ReadAllLines(path).ToList() : [];
            string current = null;
            int at = -1;
            for (int i = 0; i < lines.Count; i++)
            {
                string line = lines[i].Trim();
                if (line.StartsWith('[')) { current = line.Trim('[', ']'); if (current == section) at = i; }
                else if (current == section && line.Split('=', 2) is [var k, var v] && k.Trim() == key)
                    return new ConfigEntry<T> { Value = (T)Convert.ChangeType(v.Trim(), typeof(T), CultureInfo.InvariantCulture) };
            }
            if (at < 0) { lines.AddRange(["", $"[{section}]"]); at = lines.Count - 1; }
            lines.InsertRange(at + 1, [$"## {description}", $"{key} = {Convert.ToString(defaultValue, CultureInfo.InvariantCulture)}"]);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllLines(path, lines);
            return new ConfigEntry<T> { Value = defaultValue };
        }
    }
}

namespace BepInEx.Logging
{
    /// <summary>
    /// Empty here, while BepInEx's source has LogInfo and similar methods.
    /// </summary>
    public class ManualLogSource { }

    public static class Logger
    {
        public static ManualLogSource CreateLogSource(string sourceName) => new();
    }
}
