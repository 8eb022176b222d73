/*
 * States of a challenge item; an unset value reads as Unknown.
 */
namespace BRITEVEX.ClansChallenges.API.Public.Model
{
    public enum ClanChallengeItemState
    {
        Unknown,
        Active,
        Completed,
        Expired
    }
}
