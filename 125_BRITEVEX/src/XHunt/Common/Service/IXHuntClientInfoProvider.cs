/*
 * Fetches client info for a chase id asynchronously; the cancellation token is optional.
 */
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.XHunt.Common.Service.Dto;

namespace BRITEVEX.XHunt.Common.Service
{
    public interface IXHuntClientInfoProvider
    {
        Task<XHuntClientInfoDto> GetClientInfo(string chaseId, CancellationToken cancellationToken = default);
    }
}
