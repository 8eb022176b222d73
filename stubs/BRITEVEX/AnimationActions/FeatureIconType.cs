// Stand-in written from the program's callers: BRITEVEX.AnimationActions.FeatureIconType is used here but not held by this program.

namespace BRITEVEX.AnimationActions
{
    public enum FeatureIconType
    {
        GoldChip,
        Icon,
        RedChip
    }
}
