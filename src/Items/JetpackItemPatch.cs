/*
 * Start rolls one power multiplier into a static field shared by every jetpack. Each Update of a
 * held jetpack eases its forces toward the holder's up direction scaled by jetpack power and that
 * multiplier, then adds the forces to the player's external forces.
 */
using GameNetcodeStuff;
using HarmonyLib;
using System;
using UnityEngine;

namespace ChaoticCompany.Patches.Items
{
    [HarmonyPatch(typeof(JetpackItem))]
    internal class JetpackItemPatch
    {
        private static float jetpackPowerMult;
        [HarmonyPatch("Start")]
        [HarmonyPostfix]
        private static void ValueChangeOnStart(ref Vector3 ___forces,
            ref PlayerControllerB ___playerHeldBy,
            ref float ___jetpackPower
        )
        {
            System.Random rand = new System.Random(Guid.NewGuid().GetHashCode());
            // Next(-10, 10) / 3 gives -10/3 up to 3 in steps of one third; a roll of 6 gives 2,
            // and a roll of 0 makes the target force zero.
            jetpackPowerMult = rand.Next(-10, 10) / 3f;
        }

        [HarmonyPatch("Update")]
        [HarmonyPostfix]
        private static void ValueChangeOnUpdate(ref Vector3 ___forces,
            ref PlayerControllerB ___playerHeldBy,
            ref float ___jetpackPower
        )
        {
            // A jetpack that no player holds has no one to push.
            if (___playerHeldBy == null) { return; }
            // Lerp by Time.deltaTime moves forces that fraction of the way each frame, about 1/60
            // of the gap at 60 fps; the clamp limit is 400 times the multiplier.
            ___forces = Vector3.Lerp(___forces, Vector3.ClampMagnitude(___playerHeldBy.transform.up * ___jetpackPower * jetpackPowerMult, 400f * jetpackPowerMult), Time.deltaTime);
            ___playerHeldBy.externalForces += ___forces;
        }
    }
}
