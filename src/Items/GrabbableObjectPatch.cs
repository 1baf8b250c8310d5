/*
 * After SetScrapValue runs, rerolls the item's scrap value to a whole number from -100 to 224. It
 * then copies that value onto the ScanNodeProperties found on the object or its children.
 */
using HarmonyLib;
using System;
using UnityEngine;

namespace ChaoticCompany.Patches.Items
{
    [HarmonyPatch(typeof(GrabbableObject))]
    internal class GrabbableObjectPatch
    {
        [HarmonyPatch("SetScrapValue")]
        [HarmonyPostfix]
        private static void ValueChangeOnSetScrapValue(ref int ___scrapValue, GrabbableObject __instance)
        {
            System.Random rand = new System.Random(Guid.NewGuid().GetHashCode());
            ___scrapValue = rand.Next(-100, 225);
            var scanNode = __instance.gameObject.GetComponentInChildren<ScanNodeProperties>();
            // A roll of -40 produces the label "Value: $-40".
            scanNode.subText = $"Value: ${___scrapValue}";
            scanNode.scrapValue = ___scrapValue;
        }
    }
}
