/*
 * Declares an empty class with no members and no patch attributes.
 */
using GameNetcodeStuff;
using HarmonyLib;
using UnityEngine;

namespace ChaoticCompany.Patches
{
    class HangerShipDoorPatch
    {
    }
}
