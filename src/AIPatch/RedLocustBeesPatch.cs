/*
 * Rerolls a moving agent's speed to 1 to 19 after each Update, and before each AI interval sets
 * the defense distance to a whole number from 1 to 99.
 */
using HarmonyLib;
using UnityEngine.AI;
using System;

namespace ChaoticCompany.Patches.AIPatch
{
    [HarmonyPatch(typeof(RedLocustBees))]
    internal class RedLocustBeesPatch
    {
        [HarmonyPatch("Update")]
        [HarmonyPostfix]
        private static void ValueChangeOnUpdate(ref NavMeshAgent ___agent)
        {
            System.Random rand = new System.Random(Guid.NewGuid().GetHashCode());
            if (___agent.speed > 0)
                ___agent.speed = rand.Next(1, 20);
        }

        /// <summary>
        /// As a prefix, this puts the new distance in place before the original DoAIInterval body
        /// runs.
        /// </summary>
        [HarmonyPatch("DoAIInterval")]
        [HarmonyPrefix]
        private static void ValueChangeOnAIInterval(ref int ___defenseDistance)
        {
            System.Random rand = new System.Random(Guid.NewGuid().GetHashCode());
            ___defenseDistance = rand.Next(1, 100);
        }
    }
}
