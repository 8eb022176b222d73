/*
 * Dice roll result: two die values plus a total sent as its own field; nothing here computes or
 * checks it.
 */
using SF.Common.Dto;

namespace BRITEVEX.SocialLift.Api.Dtos.Response.DIces
{
    public class SocialLiftDicesDto : IDto
    {
        public int firstDiceResult;
        public int secondDiceResult;
        public int total;
    }
}
