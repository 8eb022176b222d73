/*
 * Defines how a target flow's login is turned into a game session, honouring a cancellation token.
 */
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.Authentication.Flow;
using BRITEVEX.Shared.Common.Model;

namespace BRITEVEX.Authentication.Legacy.Flow
{
    public interface ILegacyAuthenticationFlow
    {
        Task<GameSession> Authenticate(ITargetAuthenticationFlow authenticationFlow, CancellationToken stopToken);
    }
}
