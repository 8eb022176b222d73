namespace BRITEVEX.SocialLift.Api.Models.BigMegaWin
{
    /// <summary>
    /// Empty is one shared instance: the builder answers it for a message it cannot use, and the service drops the
    /// message by comparing references.
    /// </summary>
    public class SocialLiftBigMegaWinOccurredModel
    {
        public readonly string UserId;
        public readonly string Type;

        public static readonly SocialLiftBigMegaWinOccurredModel Empty = new SocialLiftBigMegaWinOccurredModel(string.Empty, string.Empty);

        public SocialLiftBigMegaWinOccurredModel(string userId, string tupe)
        {
            UserId = userId;
            Type = tupe;
        }
    }
}
