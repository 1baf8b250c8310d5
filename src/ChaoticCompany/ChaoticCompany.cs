/*
 * Loads as a BepInEx plugin. On Awake it records the first instance, opens a log source and
 * applies the Harmony patches declared on each listed patch class, one call per class. All of
 * these patches are registered under the single Harmony identity built from the plugin GUID.
 */
using BepInEx;
using BepInEx.Logging;
using HarmonyLib;
using Unity.Netcode;
using UnityEngine;
using ChaoticCompany.Patches;
using ChaoticCompany.Patches.Items;
using ChaoticCompany.Patches.AIPatch;

namespace ChaoticCompany
{
    [BepInPlugin(modGUID, modName, modVersion)]
    public class ChaoticCompany : BaseUnityPlugin
    {
        /// <summary>
        /// The GUID names both the plugin and the Harmony instance, so it must stay unique among
        /// loaded plugins.
        /// </summary>
        private const string modGUID = "ChaoticCompanyRandyRandomsWildRide";
        private const string modName = "ChaoticCompany";
        private const string modVersion = "1.0.0";

        /// <summary>
        /// Created by the field initializer when the plugin object is constructed, so it already
        /// exists when Awake uses it.
        /// </summary>
        private readonly Harmony harmony = new Harmony(modGUID);

        private static ChaoticCompany Instance;

        internal ManualLogSource mls;
        private void Awake()
        {
            // Only the first plugin object becomes Instance; a later one still patches but does
            // not replace it.
            if (Instance == null)
            {
                Instance = this;
            }
            mls = BepInEx.Logging.Logger.CreateLogSource(modGUID);
            mls.LogInfo("garfeild");

            harmony.PatchAll(typeof(ChaoticCompany));
            //-----
            //Patching
            harmony.PatchAll(typeof(PlayerControllerBPatch));
            // Each call reads the HarmonyPatch attributes on one class and patches the target
            // methods they name; a class with no such attributes, such as PatcherToolPatch, adds
            // nothing.
            harmony.PatchAll(typeof(TimeOfDayPatch));
            harmony.PatchAll(typeof(TerminalPatch));
            harmony.PatchAll(typeof(ItemDropshipPatch));
            harmony.PatchAll(typeof(ExtensionLadderItemPatch));
            harmony.PatchAll(typeof(FlashlightItemPatch));
            harmony.PatchAll(typeof(GrabbableObjectPatch));
            harmony.PatchAll(typeof(JetpackItemPatch));
            harmony.PatchAll(typeof(PatcherToolPatch));
            harmony.PatchAll(typeof(ShovelPatch));
            harmony.PatchAll(typeof(StunGrenadeItemPatch));
            harmony.PatchAll(typeof(BaboonAIPatch));
            harmony.PatchAll(typeof(BlobAIPatch));
            harmony.PatchAll(typeof(CentipedeAIPatch));
            harmony.PatchAll(typeof(CrawlerAIPatch));
            harmony.PatchAll(typeof(DocileLocustAIPatch));
            harmony.PatchAll(typeof(DoubleWingPatch));
            harmony.PatchAll(typeof(DressGirlAIPatch));
            harmony.PatchAll(typeof(FlowerManAIPatch));
            harmony.PatchAll(typeof(ForestGiantAIPatch));
            harmony.PatchAll(typeof(HoarderBugAIPatch));
            harmony.PatchAll(typeof(JesterAIPatch));
            harmony.PatchAll(typeof(MouthDogAIPatch));
            harmony.PatchAll(typeof(NutcrackerAIPatch));
            harmony.PatchAll(typeof(PufferAIPatch));
            harmony.PatchAll(typeof(RedLocustBeesPatch));
            harmony.PatchAll(typeof(SandSpiderAIPatch));
            harmony.PatchAll(typeof(SandWormAIPatch));
            harmony.PatchAll(typeof(SpringManAIPatch));
            harmony.PatchAll(typeof(TurretAIPatch));
            harmony.PatchAll(typeof(RoundManagerPatch));
            harmony.PatchAll(typeof(StartOfRoundPatch));
        }
    }
}
