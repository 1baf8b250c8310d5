/*
 * Before the dropship's own door-opening code runs, replaces the ordered items with random ones.
 * For each queued order it spawns the prefab of a randomly chosen buyable item at one of the spawn
 * points, then clears the queue.
 */
using HarmonyLib;
using System;
using System.Collections.Generic;
using Unity.Netcode;
using UnityEngine;

namespace ChaoticCompany.Patches.Items
{
    [HarmonyPatch(typeof(ItemDropship))]
    internal class ItemDropshipPatch
    {
        [HarmonyPatch("OpenShipDoorsOnServer")]
        [HarmonyPrefix]
        private static void OpenShipDoorsOnServer(ref bool ___shipLanded,
            ref bool ___shipDoorsOpened,
            ref List<int> ___itemsToDeliver,
            ref Terminal ___terminalScript,
            ref Transform[] ___itemSpawnPositions,
            ref StartOfRound ___playersManager
        )
        {
            System.Random rand = new System.Random(Guid.NewGuid().GetHashCode());
            // Spawning happens only when the ship has landed and its doors are still shut.
            if (___shipLanded && !___shipDoorsOpened)
            {
                int spawnIndex = 0;
                for (int i = 0; i < ___itemsToDeliver.Count; i++)
                {
                    GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(___terminalScript.buyableItemsList[rand.Next(0, ___terminalScript.buyableItemsList.Length)].spawnPrefab, ___itemSpawnPositions[spawnIndex].position, Quaternion.identity, ___playersManager.propsContainer);
                    gameObject.GetComponent<GrabbableObject>().fallTime = 0f;
                    gameObject.GetComponent<NetworkObject>().Spawn(false);
                    // Spawn points cycle 0, 1, 2, 3, 0 and so on, so the fifth item reuses the
                    // first point and the array needs at least four entries.
                    spawnIndex = (spawnIndex < 3) ? spawnIndex + 1 : 0;
                }
                // Clearing the list means the original method, which runs after this prefix, finds
                // no queued items left.
                ___itemsToDeliver.Clear();
            }
        }
    }
}
