/*
 * Sends an accept or decline decision for a candidate user through the join-confirm API and turns
 * the outcome into a PrivateClanJoinResult. A null or empty candidate id returns Error without
 * calling the API. The call runs through an execution strategy, and the method treats a null
 * response as ConnectionLost and an unsuccessful one as Error. On success the result mirrors the
 * decision: Accept gives Accepted, any other value gives Declined.
 */
using System.Threading.Tasks;
using Core.Utils;
using BRITEVEX.Clans.API.Interfaces.Service;
using BRITEVEX.Clans.API.Model;
using BRITEVEX.Clans.Arena.Config;
using BRITEVEX.Clans.Arena.Interfaces.Api;
using SF.Common.Utils;
using XLog;

namespace BRITEVEX.Clans.Arena.Service
{
    public class ClanJoinConfirmService : IClanJoinConfirmService
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("ClanJoinConfirmService");

        private readonly IClanJoinConfirmApi _clanJoinConfirmApi;
        readonly IExecutionStrategies _executionStrategies;
        private readonly IClanConfig _clanConfig;

        public ClanJoinConfirmService(IClanJoinConfirmApi clanJoinConfirmApi, IExecutionStrategies executionStrategies,
            IClanConfig clanConfig)
        {
            _clanJoinConfirmApi = clanJoinConfirmApi;
            _executionStrategies = executionStrategies;
            _clanConfig = clanConfig;
        }

        public async Task<PrivateClanJoinResult> SendJoinConfirmation(string candidateUserId,
            JoinRequestDecision joinRequestDecision)
        {
            if (string.IsNullOrEmpty(candidateUserId))
            {
                Log.Error("SendJoinConfirmation input data incorrect");
                return PrivateClanJoinResult.Error;
            }

            // The API call is built with Exec and wrapped by ReturnOnRecoverableException; the
            // check below reads a null result from this pipeline as a lost connection.
            var response = await Exec.AsyncBlock(() => _clanJoinConfirmApi.SendJoinConfirmation(candidateUserId, joinRequestDecision))
                    .With(func => _executionStrategies.ReturnOnRecoverableException(func))
                    .Build();
            if (response == null)
            {
                Log.Error("SendJoinConfirmation response ConnectionLost");
                return PrivateClanJoinResult.ConnectionLost;
            }
            if (!response.IsSuccessful)
            {
                Log.Error("SendJoinConfirmation response Error");
                return PrivateClanJoinResult.Error;
            }
            return joinRequestDecision == JoinRequestDecision.Accept
                ? PrivateClanJoinResult.Accepted
                : PrivateClanJoinResult.Declined;
        }
    }
}
