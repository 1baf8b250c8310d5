/*
 * After each Update of the baboon AI, gives a moving agent a new whole-number speed from 1 to 19,
 * rerolled every frame.
 */
using HarmonyLib;
using UnityEngine.AI;
using System;
using UnityEngine;

namespace ChaoticCompany.Patches.AIPatch
{
    [HarmonyPatch(typeof(BaboonBirdAI))]
    internal class BaboonAIPatch
    {
        [HarmonyPatch("Update")]
        [HarmonyPostfix]
        private static void ValueChangeOnUpdate(ref NavMeshAgent ___agent)
        {
            // Seeding from a new Guid's hash gives each generator its own seed, even when many are
            // created within the same clock tick.
            System.Random rand = new System.Random(Guid.NewGuid().GetHashCode());
            if(___agent.speed > 0)
            ___agent.speed = rand.Next(1, 20);
        }
    }
}
