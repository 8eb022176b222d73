/*
 * Bonus play message: a type string plus an untyped object payload that readers must convert
 * according to that type.
 */
namespace BRITEVEX.SocialLift.Api.Dtos.Response.BonusGame
{
    public class SocialBonusPlayDto
    {
        public string type;
        public object data;
    }
}
