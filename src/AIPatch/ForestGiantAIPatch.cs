/*
 * Start rolls a whole speed from 1 to 9 into a static field shared by every giant. Each Update
 * gives that speed to any agent that has dropped below 0.1, so a halted giant moves again.
 */
using HarmonyLib;
using UnityEngine.AI;
using System;

namespace ChaoticCompany.Patches.AIPatch
{
    [HarmonyPatch(typeof(ForestGiantAI))]
    internal class ForestGiantAIPatch
    {
        private static float newSpeed;

        [HarmonyPatch("Start")]
        [HarmonyPostfix]
        private static void ValueChangeOnStart(ref NavMeshAgent ___agent)
        {
            System.Random rand = new System.Random(Guid.NewGuid().GetHashCode());
            newSpeed = rand.Next(1,10);
        }

        [HarmonyPatch("Update")]
        [HarmonyPostfix]
        private static void ValueChangeOnUpdate(ref NavMeshAgent ___agent)
        {
            if (___agent.speed < 0.1)
            {
                ___agent.speed = newSpeed;
            }
        }
    }
}
