/*
 * Declares sending a join decision for a candidate user; the answer is a uniform response carrying
 * a clan result with an error code.
 */
using System.Threading.Tasks;
using ApiCommunication.Network;
using BRITEVEX.Clans.API.Model;
using BRITEVEX.Clans.Arena.Model.Dto;

namespace BRITEVEX.Clans.Arena.Interfaces.Api
{
    public interface IClanJoinConfirmApi
    {
        Task<UniformResponse<ClanResponseWithErrorCodeDto>> SendJoinConfirmation(string candidateUserId, JoinRequestDecision joinRequestDecision);
    }
}
