// Stand-in written from the program's callers: BRITEVEX.Viper.Extensions.GuardedOverlay.GuardedOverlayExtensions is used here but not held by this program.

namespace BRITEVEX.Viper.Extensions.GuardedOverlay
{
    public static partial class GuardedOverlayExtensions
    {
        public static void ReleaseAll(this global::BRITEVEX.Contracts.Balance.IBalance self) { }
    }
}
