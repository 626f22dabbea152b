/*
 * Makes a Fragile Package lose value when it is dropped away from the ship and outside the Company
 * Building. After the game's drop sound plays, the patch plays a shatter sound locally. Only on
 * the server does it then cut the scrap value and send the result to clients through
 * FragileBoxSync.
 */
using funScrapGlobalCode.Items;
using HarmonyLib;
using System.Linq;
using Unity.Netcode;
using UnityEngine;

namespace funScrapGlobalCode.Patches
{
    [HarmonyPatch(typeof(GrabbableObject))]
    class FragileBoxPatch
    {
        private static AudioClip cachedShatterClip;

        private static AudioClip ShatterClip()
        {
            // The clip is looked up once by name among loaded clips and then cached. If no match
            // is found, the field stays null, the search repeats on the next drop, and no sound
            // plays.
            if (cachedShatterClip == null)
            {
                cachedShatterClip = Resources
                    .FindObjectsOfTypeAll<AudioClip>()
                    .FirstOrDefault(clip => clip.name == "WindshieldShatter");
            }
            return cachedShatterClip;
        }

        [HarmonyPatch("PlayDropSFX")]
        [HarmonyPostfix]
        static void OnDropped(GrabbableObject __instance)
        {
            if (__instance.itemProperties == null) return;
            if (__instance.itemProperties.itemName != "Fragile Package") return;

            // Dropping on the ship or in the Company Building is safe
            bool onShip = __instance.transform.IsChildOf(StartOfRound.Instance.elevatorTransform);
            SelectableLevel level = StartOfRound.Instance.currentLevel;
            // A loaded level with planetHasTime set to false is what counts as the Company
            // Building here.
            bool inCompanyBuilding = level != null && !level.planetHasTime;
            if (onShip || inCompanyBuilding) return;

            AudioClip clip = ShatterClip();
            AudioSource source = __instance.GetComponent<AudioSource>();
            if (clip != null && source != null)
            {
                // A small random pitch change keeps repeated shatters from sounding identical.
                source.pitch = UnityEngine.Random.Range(0.95f, 1.05f);
                source.PlayOneShot(clip);
            }

            // Loss only happens server-side (host or solo), since scrap value belongs to the server
            if (NetworkManager.Singleton == null || !NetworkManager.Singleton.IsServer) return;

            int oldValue = __instance.scrapValue;
            // Example: value 80 with loss 0.30 loses 24 and leaves 56. Mathf.Max keeps a loss rate
            // above 1 from producing a negative value.
            int newValue = Mathf.Max(0, oldValue - Mathf.RoundToInt(oldValue * ModConfig.FragileBoxLoss.Value));
            __instance.SetScrapValue(newValue);

            // Clients only see the new value if the item has FragileBoxSync. Without it, only the
            // server's copy changes.
            __instance.GetComponent<FragileBoxSync>()?.SyncClientRpc(newValue);

            Debug.Log($"[FragileBox] {oldValue} -> {newValue}");
        }
    }
}
