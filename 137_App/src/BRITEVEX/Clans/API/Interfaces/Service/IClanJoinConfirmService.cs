// Answers a private clan's join request (accept or reject the candidate) for the clan's owner.
using System.Threading.Tasks;
using BRITEVEX.Clans.API.Model;

namespace BRITEVEX.Clans.API.Interfaces.Service
{
    public partial interface IClanJoinConfirmService
    {
        Task<PrivateClanJoinResult> SendJoinConfirmation(string candidateUserId, JoinRequestDecision joinRequestDecision);
    }
}
