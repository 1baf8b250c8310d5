/*
 * Rerolls a moving agent's speed to 1 to 19 each frame. Once SetJesterInitialValues has run, it
 * also replaces the pop-up timer, the cranking timer and the animator's crank speed multiplier
 * with random floats.
 */
using HarmonyLib;
using UnityEngine.AI;
using System;
using UnityEngine;

namespace ChaoticCompany.Patches.AIPatch
{
    [HarmonyPatch(typeof(JesterAI))]
    internal class JesterAIPatch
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
        /// As a postfix, these values replace whatever the initial-values method has just assigned.
        /// </summary>
        [HarmonyPatch("SetJesterInitialValues")]
        [HarmonyPostfix]
        private static void ValueChangeOnInitialValues(ref float ___popUpTimer, ref float ___beginCrankingTimer, ref Animator ___creatureAnimator)
        {
            ___popUpTimer = UnityEngine.Random.Range(2f, 50f);
            ___beginCrankingTimer = UnityEngine.Random.Range(2f, 52f);
            ___creatureAnimator.SetFloat("CrankSpeedMultiplier", UnityEngine.Random.Range(0.1f, 3f));
        }
    }
}
