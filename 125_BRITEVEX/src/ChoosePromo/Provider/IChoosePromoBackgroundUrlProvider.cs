/*
 * Declares resolving a background URL asynchronously from a poll config, with cancellation.
 */
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.ChoosePromo.API.Dto;

namespace BRITEVEX.ChoosePromo.Provider
{
    public interface IChoosePromoBackgroundUrlProvider
    {
        Task<string> ProvideUrl(PollConfigDto dto, CancellationToken stopToken);
    }
}
