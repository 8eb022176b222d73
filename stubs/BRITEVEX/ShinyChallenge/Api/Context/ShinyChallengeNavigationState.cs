// Stand-in written from the program's callers: BRITEVEX.ShinyChallenge.Api.Context.ShinyChallengeNavigationState is used here but not held by this program.

namespace BRITEVEX.ShinyChallenge.Api.Context
{
    public partial class ShinyChallengeNavigationState
    {
        public static dynamic Default { get; set; }
        public static dynamic ShinyAlbum { get; set; }
    }
}
