// Stand-in for the one call that src/ makes of the loader's fork of Harmony: PatchAll(Type).
// Lib.Harmony, the real package, does the patching.
using System;

namespace HarmonyLib
{
    public static class HarmonyPatchAll
    {
        /// <summary>
        /// Applies the patches of one class. A class with no patches applies nothing.
        /// </summary>
        public static void PatchAll(this Harmony harmony, Type type)
        {
            harmony.CreateClassProcessor(type).Patch();
        }
    }
}
