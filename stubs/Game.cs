// Stand-in for the game's own classes: only the members that src/ reads, sets or patches.
using System.Runtime.CompilerServices;
using Unity.Netcode;
using UnityEngine;

public class Item : ScriptableObject
{
    public string itemName;
}

public class SelectableLevel : ScriptableObject
{
    public bool planetHasTime;
}

public class GrabbableObject : NetworkBehaviour
{
    public Item itemProperties;
    public int scrapValue;

    public void SetScrapValue(int setValueTo) => scrapValue = setValueTo;

    /// <summary>
    /// Empty here; the game's method plays the item's drop sound.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void PlayDropSFX() { }
}

public class StartOfRound : NetworkBehaviour
{
    public static StartOfRound Instance;
    public Transform elevatorTransform;
    public SelectableLevel currentLevel;
}

public class TimeOfDay : NetworkBehaviour
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnDayChanged() { }
}
