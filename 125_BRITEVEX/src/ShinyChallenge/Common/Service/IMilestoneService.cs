/*
 * Declares an asynchronous call that fetches milestone state for one album, given its integer id,
 * yielding a DTO when the task completes.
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
    internal interface IMilestoneService
    {
        Task<MilestoneUserStateDto> GetMilestoneProgress(int albumId);
    }
}
