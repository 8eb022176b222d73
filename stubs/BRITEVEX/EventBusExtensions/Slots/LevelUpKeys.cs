// Stand-in for the framework's level-up event keys, published on "BRITEVEX.Machines:LevelUp".
namespace BRITEVEX.EventBusExtensions.Slots
{
    public static class LevelUpKeys
    {
        public const string LevelUpStarted = "LevelUpStarted";
    }
}
