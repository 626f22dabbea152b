/*
 * xUnit tests that drive the mod through the stub engine: loading binds settings and applies
 * Harmony patches, wine gains value daily, a throwing day-change subscriber does not stop the
 * others, and a fragile package loses value on some drops. The static constructor builds one
 * shared world, so parallel runs are off, and tests that change the network manager, a config
 * value, the level or a parent set it back. Days pass by calling TimeOfDay.OnDayChanged and drops
 * by calling PlayDropSFX; both stub bodies are empty, so every value change comes from the mod.
 */
using System;
using System.IO;
using BepInEx.Configuration;
using funScrapGlobalCode;
using funScrapGlobalCode.Items;
using funScrapGlobalCode.Patches;
using HarmonyLib;
using Unity.Netcode;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests
{
    static readonly string configPath = Path.Combine(AppContext.BaseDirectory, "BepInEx/config/torlalin.funScrapGlobalCode.cfg");
    static readonly NetworkManager host = new() { IsServer = true, IsClient = true }, client = new() { IsClient = true };
    static readonly Plugin plugin;
    static readonly TimeOfDay time = new GameObject("TimeOfDay").AddComponent<TimeOfDay>();
    static readonly StartOfRound round = new GameObject("StartOfRound").AddComponent<StartOfRound>();

    static JobTests()
    {
        // Deleted first so the plugin's Bind calls write fresh defaults, which
        // LoadBindsSettingsAndPatches then reads back.
        if (File.Exists(configPath)) File.Delete(configPath);
        plugin = new GameObject("BepInEx_Manager").AddComponent<Plugin>();
        NetworkManager.Singleton = host;
        StartOfRound.Instance = round;
        round.elevatorTransform = new GameObject("Elevator").transform;
        round.currentLevel = new SelectableLevel { planetHasTime = true };
        // Only constructed: the stub Object constructor records it, so
        // Resources.FindObjectsOfTypeAll returns it.
        new AudioClip { name = "WindshieldShatter" };
    }

    static (GrabbableObject, T) Spawn<T>(string name, int value) where T : NetworkBehaviour, new()
    {
        var item = new GameObject(name);
        var grabbable = item.AddComponent<GrabbableObject>();
        grabbable.itemProperties = new Item { itemName = name };
        grabbable.scrapValue = value;
        var behaviour = item.AddComponent<T>();
        behaviour.OnNetworkSpawn();
        return (grabbable, behaviour);
    }

    [Fact]
    public void LoadBindsSettingsAndPatches()
    {
        Assert.True(Harmony.HasAnyPatches(Plugin.modGUID));
        string text = File.ReadAllText(configPath);
        Assert.Contains("InterestRate = 0.07", text);
        Assert.Contains("LossRate = 0.3", text);
        string edited = Path.GetTempFileName();
        File.WriteAllText(edited, "[FragileBox]\nLossRate = 0.5\n");
        ModConfig.Bind(new ConfigFile(edited));
        Assert.Equal(0.5f, ModConfig.FragileBoxLoss.Value);
        // Rebinding to the plugin's file restores the 0.3 loss rate that later tests expect.
        ModConfig.Bind(plugin.Config);
    }

    [Fact]
    public void WineAgesEachDayOnTheServerUntilDespawned()
    {
        var (bottle, aging) = Spawn<WineAging>("Wine", 100);
        var (cheap, cheapAging) = Spawn<WineAging>("Wine", 7);
        NetworkManager.Singleton = client;
        // Spawned while Singleton is only a client, so this bottle never ages and stays at 100.
        var (remote, _) = Spawn<WineAging>("Wine", 100);
        NetworkManager.Singleton = host;
        time.OnDayChanged();
        // 100 × 1.07 = 107.
        Assert.Equal(107, bottle.scrapValue);
        time.OnDayChanged();
        // 107 × 1.07 = 114.49, rounded to 114; 7 × 1.07 = 7.49 rounds back to 7 every day, so the
        // cheap bottle never grows.
        Assert.Equal((114, 7, 100), (bottle.scrapValue, cheap.scrapValue, remote.scrapValue));
        ModConfig.WineInterestRate.Value = 0.5f;
        time.OnDayChanged();
        ModConfig.WineInterestRate.Value = 0.07f;
        aging.OnNetworkDespawn();
        cheapAging.OnNetworkDespawn();
        time.OnDayChanged();
        // 114 × 1.5 = 171 on the raised-rate day; after despawning, the last day changes nothing.
        Assert.Equal(171, bottle.scrapValue);
    }

    [Fact]
    public void SubscriberThatThrowsDoesNotStopTheOthers()
    {
        bool ran = false;
        Action fails = () => throw new InvalidOperationException(), runs = () => ran = true;
        DayChangeEvents.OnDayChanged += fails;
        DayChangeEvents.OnDayChanged += runs;
        time.OnDayChanged();
        DayChangeEvents.OnDayChanged -= fails;
        DayChangeEvents.OnDayChanged -= runs;
        // The throwing handler was added first, yet the later one still ran.
        Assert.True(ran);
    }

    [Fact]
    public void FragilePackageBreaksOnlyAwayFromShipAndCompanyOnTheServer()
    {
        var (package, _) = Spawn<FragileBoxSync>("Fragile Package", 100);
        var source = package.gameObject.AddComponent<AudioSource>();
        // Zeroed so the check below shows the drop chose a new pitch.
        source.pitch = 0f;
        package.PlayDropSFX();
        Assert.InRange(source.pitch, 0.95f, 1.05f);
        // Default loss 0.3: 100 × 0.7 = 70, then 70 × 0.7 = 49.
        Assert.Equal(70, package.scrapValue);
        package.PlayDropSFX();
        Assert.Equal(49, package.scrapValue);
        package.transform.parent = round.elevatorTransform;
        package.PlayDropSFX();
        package.transform.parent = null;
        round.currentLevel.planetHasTime = false;
        package.PlayDropSFX();
        round.currentLevel.planetHasTime = true;
        NetworkManager.Singleton = client;
        package.PlayDropSFX();
        NetworkManager.Singleton = host;
        var (other, _) = Spawn<FragileBoxSync>("Wine", 100);
        other.PlayDropSFX();
        // Drops inside the ship, on a level without time, on a client, and for the same component
        // on an item named Wine all left the values unchanged.
        Assert.Equal((49, 100), (package.scrapValue, other.scrapValue));
        ModConfig.FragileBoxLoss.Value = 2f;
        package.PlayDropSFX();
        ModConfig.FragileBoxLoss.Value = 0.3f;
        // With a rate of 2, 49 × (1 − 2) would be negative; the value stops at 0.
        Assert.Equal(0, package.scrapValue);
    }

    [Fact]
    public void SyncComponentLogsItsSpawn()
    {
        var (log, stdout) = (new StringWriter(), Console.Out);
        Console.SetOut(log);
        var (_, sync) = Spawn<FragileBoxSync>("Fragile Package", 100);
        Console.SetOut(stdout);
        // The stub's Debug.Log writes to Console.Out, hence the redirect; the host manager is both
        // server and client.
        Assert.Contains($"NetworkObjectId={sync.NetworkObjectId}, IsServer=True, IsClient=True, IsOwner=True", log.ToString());
    }
}
