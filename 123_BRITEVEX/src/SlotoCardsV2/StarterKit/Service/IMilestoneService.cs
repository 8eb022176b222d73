/*
 * Fetches the user's milestone progress asynchronously as a dto, taking a cancellation token.
 */
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.SlotoCardsV2.StarterKit.Service.Dto;

namespace BRITEVEX.SlotoCardsV2.StarterKit.Service
{
    internal interface IMilestoneService
    {
        Task<MilestoneUserStateDto> GetMilestoneProgress(CancellationToken token);
    }
}
