/*
 * Attaches a postfix to Start whose body is empty, so it changes no values.
 */
using HarmonyLib;

namespace ChaoticCompany.Patches.AIPatch
{
    [HarmonyPatch(typeof(DocileLocustBeesAI))]
    internal class DocileLocustAIPatch
    {
        [HarmonyPatch("Start")]
        [HarmonyPostfix]
        private static void ValueChangeOnStart()
        {
        }
    }
}
