// Written from the program's callers (machine 489's game-mania builders): the response's feature-state types they name, which no file
// holds; the values are the ones the machines and the response converters spell inline.
namespace BRITEVEX.Machines.Constants
{
    public static class FeatureTypes
    {
        public const string REMOTE_BONUS_GAME = "REMOTE_BONUS_GAME";

        public const string PROGRESSIVE_FEATURE = "PROGRESSIVE_FEATURE";
    }
}
