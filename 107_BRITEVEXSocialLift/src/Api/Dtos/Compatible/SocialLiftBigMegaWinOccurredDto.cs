/*
 * Carries a user id and a type string for a big or mega win;
 * SocialLiftBigMegaWinOccurredModelBuilder validates both.
 */
namespace BRITEVEX.SocialLift.Api.Dtos.Compatible
{
    public class SocialLiftBigMegaWinOccurredDto
    {
        public string userId;
        public string type;
    }
}
