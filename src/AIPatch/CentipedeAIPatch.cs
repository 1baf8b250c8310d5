/*
 * When each centipede's Start finishes, overwrites its base acceleration with a whole number from
 * 1 to 109, its speed acceleration effect with 1 to 3 and its speed increase rate with 1 to 9.
 */
using HarmonyLib;
using UnityEngine.AI;
using System;
using UnityEngine;
using BepInEx.Logging;

namespace ChaoticCompany.Patches.AIPatch
{
    [HarmonyPatch(typeof(CentipedeAI))]
    internal class CentipedeAIPatch
    {
        [HarmonyPatch("Start")]
        [HarmonyPostfix]
        private static void ValueChangeOnStart(ref float ___BaseAcceleration,
            ref float ___SpeedAccelerationEffect,
            ref float ___SpeedIncreaseRate
        )
        {
            System.Random rand = new System.Random(Guid.NewGuid().GetHashCode());
            ___BaseAcceleration = rand.Next(1,110);
            ___SpeedAccelerationEffect = rand.Next(1,4);
            ___SpeedIncreaseRate = rand.Next(1,10);
        }
    }
}
