/*
 * Start rolls sprint time, jump force, health and a sprint multiplier, and each Update then
 * rewrites the player's sprintMultiplier with the stored roll. The stored value is static, so
 * every player uses the latest Start's roll.
 */
using GameNetcodeStuff;
using HarmonyLib;
using System;
using UnityEngine;

namespace ChaoticCompany.Patches
{
    [HarmonyPatch(typeof(PlayerControllerB))]
    internal class PlayerControllerBPatch
    {
        private static float sprintSpeed;
        //sprintMultiplier on Update
        [HarmonyPatch("Start")]
        [HarmonyPostfix]
        private static void ValueChangeOnStart(ref float ___sprintTime, ref float ___jumpForce, ref int ___health)
        {
            
            System.Random rand = new System.Random(Guid.NewGuid().GetHashCode());
            ___sprintTime = rand.Next(0, 15);
            // Jump force spans 5.0 to 49.9 in tenths; health can start anywhere from 0 to 199.
            ___jumpForce = rand.Next(50, 500)/10f;
            ___health = rand.Next(0, 200);
            sprintSpeed = rand.Next(0, 21);
            // Next(0, 21) never returns 21, so the division always runs: a roll of 14 gives 2, and
            // the range is 0 to about 2.86.
            if(sprintSpeed < 21)
            {
                sprintSpeed /= 7;
            }
        }
        
        [HarmonyPatch("Update")]
        [HarmonyPostfix]
        private static void ValueChangeOnUpdate(ref float ___sprintMultiplier)
        {
            ___sprintMultiplier = sprintSpeed;
        }
    }
}
