// Stand-in for the plug-in loader (BepInEx): only what src/ calls. The real loader finds the plug-in
// class by its attribute, adds it to a GameObject and lets the engine wake it.
using System;
using UnityEngine;

namespace BepInEx
{
    [AttributeUsage(AttributeTargets.Class)]
    public class BepInPlugin : Attribute
    {
        public string GUID { get; }
        public string Name { get; }
        public string Version { get; }

        public BepInPlugin(string GUID, string Name, string Version)
        {
            this.GUID = GUID;
            this.Name = Name;
            this.Version = Version;
        }
    }

    public class BaseUnityPlugin : MonoBehaviour
    {
    }
}

namespace BepInEx.Logging
{
    public class ManualLogSource
    {
        public string SourceName { get; }

        public ManualLogSource(string sourceName)
        {
            SourceName = sourceName;
        }

        public void LogInfo(object data)
        {
            Console.WriteLine($"[Info   :{SourceName}] {data}");
        }
    }

    public static class Logger
    {
        public static ManualLogSource CreateLogSource(string sourceName)
        {
            return new ManualLogSource(sourceName);
        }
    }
}
