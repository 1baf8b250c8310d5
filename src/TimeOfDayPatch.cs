/*
 * After Start, sets the level's day speed multiplier, forces dust-cloud weather and rolls the
 * number of hours. After Awake, it rolls the deadline, base increase and increase steepness of the
 * quota settings.
 */
using HarmonyLib;
using UnityEngine;
using System;
using BepInEx.Logging;

namespace ChaoticCompany.Patches
{
    [HarmonyPatch(typeof(TimeOfDay))]
    internal class TimeOfDayPatch
    {
        [HarmonyPatch("Start")]
        [HarmonyPostfix]
        private static void ValueChangeOnStart(ref SelectableLevel ___currentLevel, ref int ___numberOfHours)
        {
            System.Random rand = new System.Random(Guid.NewGuid().GetHashCode());
            // Next(1, 6) / 2 gives 0.5 to 2.5 in halves; the number of hours ranges from 1 to 14.
            ___currentLevel.DaySpeedMultiplier = rand.Next(1, 6) / 2f;
            ___currentLevel.currentWeather = LevelWeatherType.DustClouds;
            ___numberOfHours = rand.Next(1, 15);
        }

        [HarmonyPatch("Awake")]
        [HarmonyPostfix]
        private static void ValueChangeOnAwake(ref QuotaSettings ___quotaVariables)
        {
            System.Random rand = new System.Random(Guid.NewGuid().GetHashCode());
            ___quotaVariables.deadlineDaysAmount = rand.Next(1, 7);
            // The base increase is a roll from -50 to 49 times the deadline, so its lowest value
            // is -50 × 6 = -300.
            ___quotaVariables.baseIncrease = rand.Next(-50, 50) * ___quotaVariables.deadlineDaysAmount;
            ___quotaVariables.increaseSteepness = rand.Next(0, 10);
        }

        
    }
}
