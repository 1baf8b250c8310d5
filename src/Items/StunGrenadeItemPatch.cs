/*
 * After ItemActivate, rolls the fuse time to 0 to 9.99 in hundredths; after StunExplosion, rolls
 * the flash distance rolloff to 0 to 1.99. Both run as postfixes, so each value is set only after
 * the patched method has returned.
 */
using HarmonyLib;
using System;

namespace ChaoticCompany.Patches.Items
{
    [HarmonyPatch(typeof(StunGrenadeItem))]
    internal class StunGrenadeItemPatch
    {
        [HarmonyPatch("ItemActivate")]
        [HarmonyPostfix]
        private static void ValueChangeOnActivate(ref float ___TimeToExplode)
        {
            System.Random rand = new System.Random(Guid.NewGuid().GetHashCode());
            ___TimeToExplode = rand.Next(0, 1000) / 100f; 
        }

        [HarmonyPatch("StunExplosion")]
        [HarmonyPostfix]
        private static void StunExplosionChange(ref float ___flashSeverityDistanceRolloff)
        {
            System.Random rand = new System.Random(Guid.NewGuid().GetHashCode());
            ___flashSeverityDistanceRolloff = rand.Next(0, 200) / 100f;
        }
    }
}
