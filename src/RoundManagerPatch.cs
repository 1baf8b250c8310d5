/*
 * Randomises level generation. Before LoadNewLevel runs, it sets the scrap value and amount
 * multipliers, the map size multiplier and the minimum enemy count. Before Awake runs, it picks a
 * random index into each of the current level's spawn lists for the matching increased-spawn-rate
 * field.
 */
using GameNetcodeStuff;
using HarmonyLib;
using System;
using UnityEngine;

namespace ChaoticCompany.Patches
{
    [HarmonyPatch(typeof(RoundManager))]
    internal class RoundManagerPatch
    {
        [HarmonyPatch("LoadNewLevel")]
        [HarmonyPrefix]
        private static void LoadNewLevelPatch(ref float ___scrapValueMultiplier,
            ref float ___scrapAmountMultiplier,
            ref float ___mapSizeMultiplier,
            ref int ___minEnemiesToSpawn
        )
        {
            System.Random rand = new System.Random(Guid.NewGuid().GetHashCode());
            // Next(1, 9) / 3 gives 1/3 to 8/3; a roll of 6 gives a multiplier of 2.
            ___scrapValueMultiplier = rand.Next(1,9)/3f;
            ___scrapAmountMultiplier = rand.Next(1,9)/3f;
            // Map size gives 0.2 to 2.8 in steps of 0.2; the minimum enemy count is 1 to 4.
            ___mapSizeMultiplier = rand.Next(1, 15) / 5f;
            ___minEnemiesToSpawn = rand.Next(1,5);
        }

        [HarmonyPatch("Awake")]
        [HarmonyPrefix]
        private static void AwakePatch(ref int ___increasedMapHazardSpawnRateIndex,
            ref int ___increasedMapPropSpawnRateIndex,
            ref int ___increasedInsideEnemySpawnRateIndex,
            ref int ___increasedOutsideEnemySpawnRateIndex,
            ref int ___increasedScrapSpawnRateIndex,
            ref SelectableLevel ___currentLevel
        )
        {
            System.Random rand = new System.Random(Guid.NewGuid().GetHashCode());
            // currentLevel is read as it stands before the original Awake runs. Each index stays
            // below its list's length, and for an empty list Next(0, 0) returns 0.
            ___increasedMapHazardSpawnRateIndex = rand.Next(0, ___currentLevel.spawnableMapObjects.Length);
            ___increasedScrapSpawnRateIndex = rand.Next(0, ___currentLevel.spawnableScrap.Count);
            ___increasedOutsideEnemySpawnRateIndex = rand.Next(0, ___currentLevel.OutsideEnemies.Count);
            ___increasedMapPropSpawnRateIndex = rand.Next(0, ___currentLevel.spawnableOutsideObjects.Length);
            ___increasedInsideEnemySpawnRateIndex = rand.Next(0, ___currentLevel.Enemies.Count);
        }
    }
}
