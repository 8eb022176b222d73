namespace BRITEVEX.SocialLift.Api.Models.BigMegaWin
{
    /// <summary>
    /// Empty is a new instance on every read, so compare fields, not references, to detect it.
    /// </summary>
    public class SocialLiftBigMegaWinOccurredModel
    {
        public readonly string UserId;
        public readonly string Type;

        public static SocialLiftBigMegaWinOccurredModel Empty
        {
            get { return new SocialLiftBigMegaWinOccurredModel(string.Empty, string.Empty); }
        }

        public SocialLiftBigMegaWinOccurredModel(string userId, string tupe)
        {
            UserId = userId;
            Type = tupe;
        }
    }
}
