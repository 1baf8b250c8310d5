/*
 * After the door-opening sequence, forces the current level's weather to dust clouds and switches
 * on that weather's effect. After Start, it finds the TimeOfDay object and rerolls its quota
 * settings.
 */
using GameNetcodeStuff;
using HarmonyLib;
using System;
using UnityEngine;

namespace ChaoticCompany.Patches
{
    [HarmonyPatch(typeof(StartOfRound))]
    internal class StartOfRoundPatch
    {
        [HarmonyPatch("openingDoorsSequence")]
        [HarmonyPostfix]
        private static void OpeningDoorsSequencePatch(ref SelectableLevel ___currentLevel)
        {
            WeatherEffect weather = TimeOfDay.Instance.effects[(int)___currentLevel.currentWeather];
            ___currentLevel.currentWeather = LevelWeatherType.DustClouds;
            // The effects array is indexed by the weather enum's integer value, so this fetches
            // the entry for dust clouds.
            weather = TimeOfDay.Instance.effects[(int)___currentLevel.currentWeather];
            weather.effectEnabled = true;
            if (weather.effectPermanentObject != null) { weather.effectPermanentObject.SetActive(true); }

        }

        [HarmonyPatch("Start")]
        [HarmonyPostfix]
        private static void StartPatch(ref SelectableLevel ___currentLevel, ref int ___defaultPlanet)
        {
            System.Random rand = new System.Random(Guid.NewGuid().GetHashCode());
            TimeOfDay time = UnityEngine.Object.FindObjectOfType<TimeOfDay>();
            time.quotaVariables.deadlineDaysAmount = rand.Next(1, 7);
            // The base increase scales with the deadline: 3 days and a roll of -20 give -60.
            time.quotaVariables.baseIncrease = rand.Next(-50, 50) * time.quotaVariables.deadlineDaysAmount;
            time.quotaVariables.increaseSteepness = rand.Next(0, 10);
            // The starting quota is 0 to 499. TimeOfDayPatch's Awake postfix rolls the same
            // deadline, increase and steepness fields, and whichever of the two runs later keeps
            // its values.
            time.quotaVariables.startingQuota = rand.Next(0, 500);
        }
    }
}
