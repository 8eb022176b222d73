// Written from the program's callers (machine 489's game-mania builders): the feature-state keys they read, which no file holds; the
// values are the ones the machines and the response converters spell inline.
namespace BRITEVEX.Machines.Constants
{
    public static class FeatureStateKeys
    {
        public const string EXTERNAL_GAME_TYPE = "EXTERNAL_GAME_TYPE";

        public const string PROGRESS = "PROGRESS";
    }
}
