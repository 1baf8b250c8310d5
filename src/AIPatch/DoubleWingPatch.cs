/*
 * At Start, sets each bird's animator speed multiplier and glide time from Unity's generator; each
 * Update then fixes any agent moving faster than 0.1 at speed 20.
 */
using HarmonyLib;
using UnityEngine.AI;
using UnityEngine;

namespace ChaoticCompany.Patches.AIPatch
{
    [HarmonyPatch(typeof(DoublewingAI))]
    internal class DoubleWingPatch
    {
        [HarmonyPatch("Start")]
        [HarmonyPostfix]
        private static void ValueChangeOnStart(ref Animator ___creatureAnimator, ref float ___glideTime)
        {
            // Uses Unity's RNG rather than System.Random. Float ranges include both bounds.
            ___creatureAnimator.SetFloat("speedMultiplier", UnityEngine.Random.Range(20f, 50.3f));
            // With one float argument this calls the float overload, so glide time can be any
            // value from 0 to 10.3, not only a whole number.
            ___glideTime = UnityEngine.Random.Range(0, 10.3f);
        }

        [HarmonyPatch("Update")]
        [HarmonyPostfix]
        private static void ValueChangeOnUpdate(ref NavMeshAgent ___agent)
        {
            if (___agent.speed > 0.1f)
                ___agent.speed = 20f;
        }
    }
}
