/*
 * Challenge popup kinds with explicit values; Intro is 0, the default.
 */
namespace BRITEVEX.CasinoGuard.ChallengePopup.Model
{
    public enum CasinoGuardChallengePopupType
    {
        Intro = 0,
        End = 1,
        Losing = 2
    }
}
