// Stand-in written from the program's callers: BRITEVEX.Clans.API.ClanCommunalChallengesAssetsConst is used here but not held by this program.

namespace BRITEVEX.Clans.API
{
    /// <summary>
    /// The text assets of a clan arena challenge's pack, as the challenge arena, its lobby banner and the wall's challenge
    /// post read them (ChallengeAssetsModel.GetText), and the call-to-action texts the assets provider reads.
    /// </summary>
    public partial class ClanCommunalChallengesAssetsConst
    {
        public static string[] TextAssets { get; } =
        {
            "ChallengeArenaHeader",
            "ChallengeIcon",
            "ChallengeArenaTextLineOne",
            "ChallengeArenaTextLineTwo",
            "ChallengeArenaTextLineThree",
            "ChallengeArenaBackgroundActiveUrl",
            "ChallengeArenaBackgroundCompletedUrl",
            "ChallengeArenaBackgroundExpiredUrl",
            "ChallengeArenaProgressIconLineOne",
            "ChallengeArenaProgressIconLineTwo",
            "ChallengeBannerBackground",
            "ChallengeArenaCtaActionType",
            "ChallengeArenaButtonText",
            "ChallengeArenaCtaActionData",
        };
    }
}
