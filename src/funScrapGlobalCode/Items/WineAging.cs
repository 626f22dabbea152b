/*
 * Increases a wine item's scrap value once per in-game day. The server subscribes on spawn to the
 * shared day-changed event, compounds the value, sets it locally and then pushes it to clients
 * through the RPC.
 */
using Unity.Netcode;
using UnityEngine;

namespace funScrapGlobalCode.Items;

[RequireComponent(typeof(GrabbableObject))]
public class WineAging : NetworkBehaviour
{
    private GrabbableObject grabbableObject;

    private void Awake() => grabbableObject = GetComponent<GrabbableObject>();

    public override void OnNetworkSpawn()
    {
        if (IsServer) funScrapGlobalCode.Patches.DayChangeEvents.OnDayChanged += AgeOneDay;
    }

    public override void OnNetworkDespawn()
    {
        // Unsubscribing matters because the event is static and would otherwise keep calling a
        // despawned item.
        if (IsServer) funScrapGlobalCode.Patches.DayChangeEvents.OnDayChanged -= AgeOneDay;
    }

    private void AgeOneDay()
    {
        int oldValue = grabbableObject.scrapValue;
        // Example: value 100 at rate 0.07 gains 7 and becomes 107, while values below 8 gain
        // nothing at that rate after rounding.
        int newValue = oldValue + Mathf.RoundToInt(oldValue * ModConfig.WineInterestRate.Value);
        grabbableObject.SetScrapValue(newValue);
        SyncClientRpc(newValue);
    }

    [ClientRpc]
    private void SyncClientRpc(int newValue) => grabbableObject.SetScrapValue(newValue);
}
