// Stand-in written from the program's callers: BRITEVEX.AnimationActions.FeatureIconType is used here but not held by this program.
// The kinds of a feature's chip icon as the int codes its callers compare them with (Game487's chain reaction: 0 the
// animated red chip, 1 the static one, shown as a plain icon, 2 the gold chip).
namespace BRITEVEX.AnimationActions
{
    public static class FeatureIconType
    {
        public const int RedChip = 0;
        public const int Icon = 1;
        public const int GoldChip = 2;
    }
}
