/*
 * Rerolls a moving agent's speed to 1 to 19 after each Update and, at Start, picks the maximum
 * number of web traps the spider may place.
 */
using HarmonyLib;
using UnityEngine.AI;
using System;

namespace ChaoticCompany.Patches.AIPatch
{
    [HarmonyPatch(typeof(SandSpiderAI))]
    internal class SandSpiderAIPatch
    {
        [HarmonyPatch("Update")]
        [HarmonyPostfix]
        private static void ValueChangeOnUpdate(ref NavMeshAgent ___agent)
        {
            System.Random rand = new System.Random(Guid.NewGuid().GetHashCode());
            if (___agent.speed > 0)
                ___agent.speed = rand.Next(1, 20);
        }

        [HarmonyPatch("Start")]
        [HarmonyPostfix]
        private static void ValueChangeOnStart(ref int ___maxWebTrapsToPlace)
        {
            System.Random rand = new System.Random(Guid.NewGuid().GetHashCode());
            // Next(1, 11) yields 1 to 10, and only a 10 (one roll in ten) is raised to 50, so the
            // cap is 1 to 9 or 50.
            ___maxWebTrapsToPlace = rand.Next(1, 11);
            if (___maxWebTrapsToPlace >= 10)
            {
                ___maxWebTrapsToPlace = 50;
            }
        }
    }
}
