/*
 * Declares an asynchronous call that fetches the challenge state for one album, given its integer
 * id, yielding a state DTO when the task completes.
 */
using JetBrains.Annotations;
using BRITEVEX.ShinyChallenge.Api.Context;
using BRITEVEX.ShinyChallenge.Common.Interactor.ModelBuilders;
using BRITEVEX.ShinyChallenge.Common.Model;
using BRITEVEX.ShinyChallenge.Common.Service.Dto;
using BRITEVEX.ShinyChallenge.Common.Storage;
using System.Threading.Tasks;

namespace BRITEVEX.ShinyChallenge.Common.Service
{
    [UsedImplicitly]
    internal interface IShinyChallengeService
    {
        Task<ShinyChallengeStateDto> GetShinyChallengeState(int albumId);
    }
}
