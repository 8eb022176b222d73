/*
 * Numeric platform codes for the redirector's prefer argument; ResolveSocialPlatform returns
 * Undefined (0) for every login mode, so shared links always carry prefer=0.
 */
using BRITEVEX.Contracts.Session;
 
namespace BRITEVEX.Sharing.Social.Settings
{
    public static class RedirectorSocialPlatform
    {
        public static readonly int Undefined = 0;
        public static readonly int Mailru = 2;
        public static readonly int Odnoklassniki = 3;
        public static readonly int Vkontakte = 4;
        public static readonly int SpilGames = 5;
        public static readonly int YahooJapan = 6;

        public static int ResolveSocialPlatform(LoginMode loginMode)
        {
            return Undefined;
        }
    }
}
