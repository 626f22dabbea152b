/*
 * Carries a scrap value chosen on the server to every client's copy of the item. The drop patch
 * calls the RPC after setting the value on the server, and spawning only logs this object's
 * network role.
 */
using Unity.Netcode;
using UnityEngine;

namespace funScrapGlobalCode.Items;

[RequireComponent(typeof(GrabbableObject))]
public class FragileBoxSync : NetworkBehaviour
{
    private GrabbableObject grabbableObject;

    private void Awake() => grabbableObject = GetComponent<GrabbableObject>();

    public override void OnNetworkSpawn()
    {
        base.OnNetworkSpawn();
        Debug.Log($"[FragileBox] FragileBoxSync spawned. NetworkObjectId={NetworkObjectId}, IsServer={IsServer}, IsClient={IsClient}, IsOwner={IsOwner}");
    }

    [ClientRpc]
    public void SyncClientRpc(int newValue)
    {
        Debug.Log($"[FragileBox] SyncClientRpc received: {newValue}");
        grabbableObject.SetScrapValue(newValue);
    }
}
