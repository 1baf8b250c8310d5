/*
 * After each LadderAnimation call, overwrites the ladder's extend amount with a whole number from
 * 1 to 359, drawn from a freshly seeded generator.
 */
using HarmonyLib;
using System;

namespace ChaoticCompany.Patches.Items
{
    [HarmonyPatch(typeof(ExtensionLadderItem))]
    internal class ExtensionLadderItemPatch
    {
        [HarmonyPatch("LadderAnimation")]
        [HarmonyPostfix]
        private static void ValueChangeOnLadderAnimation(ref float ___extendAmount)
        {
            System.Random rand = new System.Random(Guid.NewGuid().GetHashCode());
            ___extendAmount = rand.Next(1, 360);
        }
    }
}
