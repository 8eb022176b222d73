// Stand-in written from the program's callers: BRITEVEX.AnimationBuilder.Contracts.ActionFactories.FloorDigitFormatter is used here but not held by this program.

namespace BRITEVEX.AnimationBuilder.Contracts.ActionFactories
{
    public partial class FloorDigitFormatter
    {
        public static dynamic Format(double winAmount) => default;
    }
}
