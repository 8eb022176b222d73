// Written from the program's callers (machine 489's game-mania helper): the external games' server asset names it compares with, which
// no file holds; the values are the ones machine 489's constants and the wheel free-spins module give them.
namespace BRITEVEX.Machines.Constants
{
    public static class ServerAssets
    {
        public const string SmokinRapidWheelSuperGM = "SmokinRapidWheelSuperGM";

        public const string SmokinRapidWheelSuperGMSlotoQuest = "SmokinRapidWheelSuperGMSlotoQuest";
    }
}
