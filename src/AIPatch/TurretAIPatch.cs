/*
 * Harmony postfix on Turret.Start sets a random rotation range and speed once for each turret as
 * it starts.
 */
using System;
using HarmonyLib;

namespace ChaoticCompany.Patches.AIPatch
{
    [HarmonyPatch(typeof(Turret))]
    class TurretAIPatch
    {
        [HarmonyPatch("Start")]
        [HarmonyPostfix]
        static void ValueChangeOnStart(ref float ___rotationRange, ref float ___rotationSpeed)
        {
            System.Random rand = new System.Random(Guid.NewGuid().GetHashCode());
            // The upper bounds are exclusive, giving a range of 1–359 and a speed of 1–39.
            ___rotationRange = rand.Next(1, 360);
            ___rotationSpeed = rand.Next(1, 40);
        }
    }
}
