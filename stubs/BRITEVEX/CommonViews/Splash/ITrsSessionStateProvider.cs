// Stand-in written from the program's callers: BRITEVEX.CommonViews.Splash.ITrsSessionStateProvider is used here but not held by this program.

namespace BRITEVEX.CommonViews.Splash
{
    public partial interface ITrsSessionStateProvider
    {
        bool IsWelcomeBonusSession { get; set; }
    }
}
