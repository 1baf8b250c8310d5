using HarmonyLib;

namespace ChaoticCompany.Patches.Items
{
    /// <summary>
    /// Holds no patches, and its registration in Awake applies nothing.
    /// </summary>
    internal class PatcherToolPatch
    {
    }
}
