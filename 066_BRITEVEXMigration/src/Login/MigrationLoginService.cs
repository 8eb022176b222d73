/*
 * Logs in to the source service through the authentication flow. A recoverable exception during
 * authentication produces a null session instead of being thrown to the caller.
 */
using System.Threading;
using System.Threading.Tasks;
using Core.Utils;
using JetBrains.Annotations;
using SF.Common.Utils;
using BRITEVEX.Authentication.Flow;
using BRITEVEX.Authentication.Login.Model;
using BRITEVEX.Migration.Login.Service;

namespace BRITEVEX.Migration.Login
{
    [UsedImplicitly]
    public class MigrationLoginService : IMigrationLoginService
    {
        private readonly ITargetAuthenticationFlow _authenticationFlow;
        private readonly IExecutionStrategies _executionStrategies;

        public MigrationLoginService(ITargetAuthenticationFlow authenticationFlow, IExecutionStrategies executionStrategies)
        {
            _authenticationFlow = authenticationFlow;
            _executionStrategies = executionStrategies;
        }

        public async Task<LoginSession> LoginToSource()
        {
            // CancellationToken.None means this login cannot be cancelled; callers must handle the
            // null session returned on a recoverable failure.
            return await Exec.AsyncBlock(() => _authenticationFlow.Authenticate(CancellationToken.None))
               .With(func => _executionStrategies.ReturnOnRecoverableException(func, null as LoginSession)).Build();
        }
    }
}
