// The text assets of a clan tournament post: headline, subtitle and button name.
namespace BRITEVEX.Wall.Tournament.Constant
{
    public static class WallTournamentMessageAssetsConst
    {
        public const string TournamentMessageHeadLine = "TournamentMessageHeadLine";
        public const string TournamentMessageSubtitle = "TournamentMessageSubtitle";
        public const string TournamentMessageButtonName = "TournamentMessageButtonName";
    }
}
