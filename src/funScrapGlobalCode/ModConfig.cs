/*
 * Binds the two rates that the wine aging and fragile box code read when changing scrap values.
 * Bind must run before either reads them, because the fields stay null until then.
 */
using BepInEx.Configuration;

namespace funScrapGlobalCode;

internal static class ModConfig
{
    public static ConfigEntry<float> WineInterestRate;
    public static ConfigEntry<float> FragileBoxLoss;

    public static void Bind(ConfigFile config)
    {
        WineInterestRate = config.Bind(
            "Wine", "InterestRate", 0.07f,
            "How much value wine gains every day (0.07 = 7%).");

        FragileBoxLoss = config.Bind(
            "FragileBox", "LossRate", 0.30f,
            "Value lost each time the Fragile Box is dropped outside the ship or Company Building (0.30 = 30%).");
    }
}
