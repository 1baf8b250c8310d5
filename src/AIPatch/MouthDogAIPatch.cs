/*
 * Randomises the dog's hearing. Its speed is rerolled to 1 to 19 each frame while moving, its
 * noise approximation to 0 to 41 after every search for a heard sound, and its three suspicion
 * values to 0 to 41 at Start.
 */
using HarmonyLib;
using UnityEngine.AI;
using System;
using BepInEx.Logging;

namespace ChaoticCompany.Patches.AIPatch
{
    [HarmonyPatch(typeof(MouthDogAI))]
    internal class MouthDogAIPatch
    {
        [HarmonyPatch("Update")]
        [HarmonyPostfix]
        private static void ValueChangeOnUpdate(ref NavMeshAgent ___agent)
        {
            System.Random rand = new System.Random(Guid.NewGuid().GetHashCode());
            if (___agent.speed > 0)
                ___agent.speed = rand.Next(1, 20);
        }

        [HarmonyPatch("SearchForPreviouslyHeardSound")]
        [HarmonyPostfix]
        private static void ValueChangeOnSearch(ref float ___noiseApproximation) 
        { 
            System.Random rand = new System.Random(Guid.NewGuid().GetHashCode());
            ___noiseApproximation = rand.Next(0, 42);
        }

        [HarmonyPatch("Start")]
        [HarmonyPostfix]
        private static void ValueChangeOnStart(ref float ___suspicionThreshold, ref float ___alertThreshold, ref float ___maxSuspicionLevel)
        {
            System.Random rand = new System.Random(Guid.NewGuid().GetHashCode());
            // The three values are rolled independently, so the alert threshold can come out below
            // the suspicion threshold or above the maximum suspicion level.
            ___suspicionThreshold = rand.Next(0, 42);
            ___alertThreshold = rand.Next(0, 42);
            ___maxSuspicionLevel = rand.Next(0, 42);
        }
    }
}
