/*
 * Rerolls a moving agent's speed to 1 to 19 after each Update. At Start, it scales the smoke
 * prefab object along each axis by its own random factor.
 */
using HarmonyLib;
using UnityEngine.AI;
using System;
using UnityEngine;

namespace ChaoticCompany.Patches.AIPatch
{
    [HarmonyPatch(typeof(PufferAI))]
    internal class PufferAIPatch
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
        private static void ValueChangeOnStart(ref GameObject ___smokePrefab)
        {
            System.Random rand = new System.Random(Guid.NewGuid().GetHashCode());
            // Each axis takes Next(1, 40) / 10, so 0.1 to 3.9; a roll of 25 gives a scale of 2.5.
            ___smokePrefab.transform.localScale = new Vector3(rand.Next(1, 40) / 10f, rand.Next(1, 40) / 10f, rand.Next(1, 40) / 10f);
        }
    }
}
