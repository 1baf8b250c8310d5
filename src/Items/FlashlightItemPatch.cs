/*
 * Once a flashlight's Start has run, replaces its initial intensity with a random whole number
 * from 0 to 179, rolled separately for each flashlight.
 */
using HarmonyLib;
using System;
using UnityEngine;

namespace ChaoticCompany.Patches.Items
{
    [HarmonyPatch(typeof(FlashlightItem))]
    internal class FlashlightItemPatch
    {
        [HarmonyPatch("Start")]
        [HarmonyPostfix]
        private static void ValueChangeOnStart(ref float ___initialIntensity)
        {
            System.Random rand = new System.Random(Guid.NewGuid().GetHashCode());
            ___initialIntensity = rand.Next(0, 180);
        }
    }
}
