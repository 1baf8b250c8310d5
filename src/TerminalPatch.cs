/*
 * After the terminal's Start, sets the group credits to a whole number from -100 to 499, so a run
 * can begin with negative credits.
 */
using GameNetcodeStuff;
using HarmonyLib;
using System;
using UnityEngine;

namespace ChaoticCompany.Patches
{
    [HarmonyPatch(typeof(Terminal))]
    internal class TerminalPatch
    {
        [HarmonyPatch("Start")]
        [HarmonyPostfix]
        private static void ValueChangeOnStart(ref int ___groupCredits)
        {
            System.Random rand = new System.Random(Guid.NewGuid().GetHashCode());
            ___groupCredits = rand.Next(-100, 500);
        }
    }
}
