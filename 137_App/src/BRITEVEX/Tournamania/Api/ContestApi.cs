// Written from the program's callers (IContestApi, which the tournaments by game ask): the contests service's data, asked on
// the communicator the tree maps to "stage_data:contests_service_path", with the session's ids. The endpoints and their
// answers' shapes are not in the tree and were named to fit (ours).
using System.Threading.Tasks;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Network;
using BRITEVEX.Shared.Common.Model;
using BRITEVEX.Tournamania.API.Contest.Dto;
using Core.Http;
using SF.Common.Dal.Communicators;
using SF.Common.Dal.Model.UniformRequest;

namespace BRITEVEX.Tournamania.Api
{
    /// <summary>
    /// Each public method builds a request carrying the session's user and session ids, adds its
    /// own fields, and sends it as a GET through the conveyor, returning the conveyor's task
    /// unchanged.
    /// </summary>
    public class ContestApi : IContestApi
    {
        /// <summary>
        /// Read each time Request runs, not at construction, so later requests carry whatever
        /// Session holds at that moment.
        /// </summary>
        private readonly GameSession _gameSession;
        private readonly IRequestConveyor _requestConveyor;

        public ContestApi(GameSession gameSession, IRequestConveyor requestConveyor)
        {
            _gameSession = gameSession;
            _requestConveyor = requestConveyor;
        }

        /// <summary>The service's answer while it is under maintenance (HTTP 503).</summary>
        public int MaintenanceErrorCode => 503;

        public Task<ContestResult[]> GetContestsList() => Get<ContestResult[]>("contests", Request());

        /// <summary>
        /// TournamaniaService passes its gameId in as gameSubTypeId; the three limits and the flag
        /// each go as a separate field.
        /// </summary>
        public Task<ContestInfoResponseLite> GetContestsInfoLite(long contestId, int gameSubTypeId, int nextUsersLimit, int highScoresLimit, bool withHighscores) =>
            Get<ContestInfoResponseLite>($"contests/{contestId}/info", Request().WithField("gameSubTypeId", gameSubTypeId)
                .WithField("nextUsersLimit", nextUsersLimit).WithField("highScoresLimit", highScoresLimit).WithField("withHighscores", withHighscores));

        public Task<ContestPrizeDistributionResponse> GetPrizeDistribution(long contestId) =>
            Get<ContestPrizeDistributionResponse>($"contests/{contestId}/prizes", Request());

        public Task<ContestResult[]> GetContestsListVs() => Get<ContestResult[]>("contests/vs", Request());

        public Task<ContestInfoResponseLite> GetContestsInfoVs(long contestId) =>
            Get<ContestInfoResponseLite>($"contests/vs/{contestId}/info", Request());

        public Task<ContestWinningsResponse> GetWinningsHistory() => Get<ContestWinningsResponse>("contests/winnings", Request());

        public Task<ContestWinningResponse> GetWinningsHistorySince(long time) =>
            Get<ContestWinningResponse>("contests/winnings/since", Request().WithField("time", time));

        /// <summary>
        /// The ids go as one comma-joined field, so {4, 17} becomes "4,17"; an empty array gives an
        /// empty string, and a null array makes string.Join throw ArgumentNullException before any
        /// request is built.
        /// </summary>
        public Task<ContestRewardsBundlesDto> GetRewardsBundles(long[] instanceIds) =>
            Get<ContestRewardsBundlesDto>("contests/rewards", Request().WithField("instanceIds", string.Join(",", instanceIds)));

        /// <summary>
        /// Every call goes to the contests communicator as a GET with its fields placed in the
        /// query; the fields are handed over as a lambda over the already built request, and T must
        /// be a class.
        /// </summary>
        private Task<T> Get<T>(string path, UniformRequest request) where T : class =>
            _requestConveyor.MakeRequest<T>(new RpcAddress(ServerCommunicator.Contests, path, RequestPlacement.Query, HttpMethod.Get),
                () => request.Fields, new RequestExecutionParams(true));

        /// <summary>
        /// A fresh UniformRequest per call, so fields added by one method never carry into another.
        /// </summary>
        private UniformRequest Request() =>
            new UniformRequest()
                .WithUserIdCamelCase(_gameSession.Session.UserId)
                .WithSessionIdCamelCase(_gameSession.Session.SessionId);
    }
}
