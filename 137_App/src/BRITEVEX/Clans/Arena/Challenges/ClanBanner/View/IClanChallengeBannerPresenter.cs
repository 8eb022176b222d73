// Stand-in written from the program's callers: BRITEVEX.Clans.Arena.Challenges.ClanBanner.View.IClanChallengeBannerPresenter is used here but not held by this program.

namespace BRITEVEX.Clans.Arena.Challenges.ClanBanner.View
{
    public partial interface IClanChallengeBannerPresenter
    {
    }
}
