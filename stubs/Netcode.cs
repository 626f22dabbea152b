// Stand-in for Unity's Netcode: this one process is the host, so a ClientRpc runs its body at once.
using System;
using UnityEngine;

namespace Unity.Netcode
{
    public class NetworkManager
    {
        public static NetworkManager Singleton { get; set; }
        public bool IsServer { get; set; }
        public bool IsClient { get; set; }
    }

    public class NetworkBehaviour : MonoBehaviour
    {
        private static ulong lastId;
        public ulong NetworkObjectId { get; } = ++lastId;
        public bool IsServer => NetworkManager.Singleton?.IsServer == true;
        public bool IsClient => NetworkManager.Singleton?.IsClient == true;
        public bool IsOwner => IsServer;
        public virtual void OnNetworkSpawn() { }
        public virtual void OnNetworkDespawn() { }
    }

    [AttributeUsage(AttributeTargets.Method)]
    public class ClientRpcAttribute : Attribute { }
}
