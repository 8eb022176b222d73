/*
 * The poll service calls that ChoosePromoApi makes for the session's player: one poll by id, a
 * vote, and the polls assigned to the player.
 */
using System.Threading.Tasks;
using BRITEVEX.ChoosePromo.API.Dto;

namespace BRITEVEX.ChoosePromo.API.Api
{
    public interface IChoosePromoApi
    {
        Task<PollConfigDto> GetPoll(string pollId);
        Task<PollPostResponseDto> PostPoll(string pollId, ChoosePromoSourceTrigger sourceTrigger, long sourceId, ChoosePromoSourceType sourceType, string[] choices);
        Task<PollConfigDto[]> GetAssigned();
    }
}
