// The start: does the loader's and the game's part, since no game runs here.
using System;
using funScrapGlobalCode;
using funScrapGlobalCode.Items;
using Unity.Netcode;
using UnityEngine;

// Arguments in order: wine value, package value, number of days, place; missing ones fall back to
// 100, 100, 2 and "moon", and a non-numeric value makes int.Parse throw.
int wine = args.Length > 0 ? int.Parse(args[0]) : 100, box = args.Length > 1 ? int.Parse(args[1]) : 100;
int days = args.Length > 2 ? int.Parse(args[2]) : 2;
string place = args.Length > 3 ? args[3] : "moon";

new GameObject("BepInEx_Manager").AddComponent<Plugin>();
NetworkManager.Singleton = new NetworkManager { IsServer = true, IsClient = true };
StartOfRound.Instance = new GameObject("StartOfRound").AddComponent<StartOfRound>();
StartOfRound.Instance.elevatorTransform = new GameObject("Elevator").transform;
// Only the place "company" gives a level without time, which the tests show keeps a dropped
// package whole.
StartOfRound.Instance.currentLevel = new SelectableLevel { planetHasTime = place != "company" };
// Only constructed: the stub Object constructor records it, so Resources.FindObjectsOfTypeAll
// returns it.
new AudioClip { name = "WindshieldShatter" };

var bottle = Spawn<WineAging>("Wine", wine);
var package = Spawn<FragileBoxSync>("Fragile Package", box);
package.gameObject.AddComponent<AudioSource>();
if (place == "ship") package.transform.parent = StartOfRound.Instance.elevatorTransform;

var time = new GameObject("TimeOfDay").AddComponent<TimeOfDay>();
// With the default rate 0.07, a value of 100 becomes 107 on day 1 and 114 on day 2.
for (int day = 1; day <= days; day++)
{
    time.OnDayChanged();
    Console.WriteLine($"Day {day}: the wine is worth {bottle.scrapValue}");
}
package.PlayDropSFX();
Console.WriteLine($"Dropped on the {place}: the Fragile Package is worth {package.scrapValue}");

static GrabbableObject Spawn<T>(string name, int value) where T : NetworkBehaviour, new()
{
    var item = new GameObject(name);
    var grabbable = item.AddComponent<GrabbableObject>();
    grabbable.itemProperties = new Item { itemName = name };
    grabbable.SetScrapValue(value);
    // Nothing spawns over a network here, so OnNetworkSpawn is called directly once the component
    // exists.
    item.AddComponent<T>().OnNetworkSpawn();
    return grabbable;
}
