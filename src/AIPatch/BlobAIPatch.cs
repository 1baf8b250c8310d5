/*
 * Randomises the slime's shader values and speed. Start rolls five targets into static fields.
 * Each Update then eases jiggle density and amplitude toward those targets, writes the shader
 * values to the material, and eases a moving agent's speed toward the rolled maximum. Because the
 * fields are static, every blob shares the rolls from the most recent Start.
 */
using HarmonyLib;
using UnityEngine.AI;
using System;
using UnityEngine;
using BepInEx.Logging;

namespace ChaoticCompany.Patches.AIPatch
{
    [HarmonyPatch(typeof(BlobAI))]
    internal class BlobAIPatch
    {
        
        private static float freq;
        private static float timeIncrease;
        private static float jiggleMaxxingDensity;
        private static float jiggleMaxxingAmp;
        private static float maxspeed;

        [HarmonyPatch("Start")]
        [HarmonyPostfix]
        private static void ValueChangeOnStart()
        {
            System.Random rand = new System.Random(Guid.NewGuid().GetHashCode());
            freq = rand.Next(0, 10);
            timeIncrease = rand.Next(0, 20);
            // Dividing by 10 gives 0 to 3.9 in steps of 0.1; the same pattern gives 0 to 0.9 for
            // amplitude and 0 to 9.9 for max speed.
            jiggleMaxxingDensity = rand.Next(0, 40) / 10f;
            jiggleMaxxingAmp = rand.Next(0, 10) / 10f;
            maxspeed = rand.Next(0, 100) / 10f;
        }
        [HarmonyPatch("Update")]
        [HarmonyPostfix]
        private static void ValueChangeOnUpdate(
            ref float ___slimeJiggleAmplitude,
            ref float ___slimeJiggleDensity,
            ref Material ___thisSlimeMaterial,
            ref NavMeshAgent ___agent
        )
        {
            ___thisSlimeMaterial.SetFloat("_Frequency", freq);
            // The Lerp factor is rate times frame time, and Lerp clamps it to 1: at rate 12 and 60
            // fps it is 0.2, so each frame closes a fifth of the gap.
            ___slimeJiggleDensity = Mathf.Lerp(___slimeJiggleDensity, jiggleMaxxingDensity, timeIncrease * Time.deltaTime);
            ___thisSlimeMaterial.SetFloat("_Ripple_Density", ___slimeJiggleDensity);
            ___slimeJiggleAmplitude = Mathf.Lerp(___slimeJiggleAmplitude, jiggleMaxxingAmp, timeIncrease * Time.deltaTime);
            ___thisSlimeMaterial.SetFloat("_Amplitude", ___slimeJiggleAmplitude);
            // Only an agent that is already moving has its stopping distance and speed changed; a
            // stopped blob stays stopped.
            if (___agent.speed > 0.01f)
            {
                ___agent.stoppingDistance = 5;
                ___agent.speed = Mathf.Lerp(___agent.speed, maxspeed, 0.7f * Time.deltaTime);
            }
        }
    }
}
