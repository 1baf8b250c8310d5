using System;
using System.IO;
using UnityEngine;

// Harmony's patches and the patches' own static fields are process-wide: one test at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace ChaoticCompany.Tests
{
    /// <summary>
    /// Loads the plug-in once per test run, as the loader does, and makes the game's objects.
    /// </summary>
    internal static class Game
    {
        private static readonly Lazy<string> log = new Lazy<string>(Load);

        /// <summary>
        /// What the plug-in printed while it loaded.
        /// </summary>
        public static string Log => log.Value;

        private static string Load()
        {
            TextWriter console = Console.Out;
            StringWriter printed = new StringWriter();
            Console.SetOut(printed);
            try
            {
                new GameObject().AddComponent<ChaoticCompany>().gameObject.SendMessage("Awake");
            }
            finally
            {
                Console.SetOut(console);
            }
            return printed.ToString();
        }

        /// <summary>
        /// A new GameObject holding a T, made once the plug-in has loaded.
        /// </summary>
        public static T Make<T>() where T : Component, new()
        {
            _ = Log;
            return new GameObject().AddComponent<T>();
        }
    }
}
