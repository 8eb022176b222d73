/*
 * Holds string constants used as event names; C# inlines const values into the code that uses
 * them, so changing one needs a rebuild of every assembly that reads it.
 */
namespace BRITEVEX.HeroGameCore.Api.Events
{
    public static class HeroGameEventBusEvents
    {
        public const string HeroGameRegister = "HeroGameRegister";
        public const string HeroGameActivate = "HeroGameActivate";
        public const string HeroGameGetHeroInfo = "HeroGameGetHeroInfo";
        public const string HeroGameGetAvailableHeroes = "HeroGameGetAvailableHeroes";
        public const string IsHeroGameAvailable = "IsHeroGameAvailable";

        public const string HeroGamesStateUpdate = "HeroGamesStateUpdate";
    }
}
