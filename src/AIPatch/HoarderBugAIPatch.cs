/*
 * Harmony postfix on HoarderBugAI.Update re-rolls the bug's NavMeshAgent speed every frame.
 */
using System;
using HarmonyLib;
using UnityEngine.AI;

namespace ChaoticCompany.Patches.AIPatch
{
    [HarmonyPatch(typeof(HoarderBugAI))]
    class HoarderBugAIPatch
    {
        [HarmonyPatch("Update")]
        [HarmonyPostfix]
        static void ValueChangeOnUpdate(ref NavMeshAgent ___agent)
        {
            System.Random rand = new System.Random(Guid.NewGuid().GetHashCode());
            // The upper bound is exclusive, so speed lands in 1–19, and a stopped agent (speed 0)
            // stays stopped.
            if(___agent.speed > 0) ___agent.speed = rand.Next(1, 20);
        }
    }
}
