/*
 * Each frame after the crawler's Update, a moving agent gets a fresh random speed from 1 to 19; an
 * agent at zero keeps zero.
 */
using HarmonyLib;
using UnityEngine.AI;
using System;

namespace ChaoticCompany.Patches.AIPatch
{
    [HarmonyPatch(typeof(CrawlerAI))]
    internal class CrawlerAIPatch
    {
        [HarmonyPatch("Update")]
        [HarmonyPostfix]
        private static void ValueChangeOnUpdate(ref NavMeshAgent ___agent)
        {
            System.Random rand = new System.Random(Guid.NewGuid().GetHashCode());
            if (___agent.speed > 0)
                ___agent.speed = rand.Next(1, 20);
        }
    }
}
