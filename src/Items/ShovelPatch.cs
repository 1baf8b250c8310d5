/*
 * After every ItemActivate, sets the shovel's hit force to a whole number from 0 to 9, so each
 * activation leaves a new force behind.
 */
using HarmonyLib;
using System;

namespace ChaoticCompany.Patches.Items
{
    [HarmonyPatch(typeof(Shovel))]
    internal class ShovelPatch
    {
        [HarmonyPatch("ItemActivate")]
        [HarmonyPostfix]
        private static void ValueChangeOnActivate(ref int ___shovelHitForce)
        {
            System.Random rand = new System.Random(Guid.NewGuid().GetHashCode());
            ___shovelHitForce = rand.Next(0, 10);
        }
    }
}
