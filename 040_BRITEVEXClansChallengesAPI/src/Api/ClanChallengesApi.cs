/*
 * Builds GET requests to the clan challenges server, either for the challenges of chosen features
 * or for one challenge, and hands them to the request conveyor, which returns the parsed DTO. The
 * server communicator is built once in the constructor from a configuration key and shared by both
 * calls. Each endpoint template is filled with string.Format.
 */
using System.Threading.Tasks;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Network;
using Core.Http;
using BRITEVEX.Bundles.API.Model.Dto;
using BRITEVEX.ClansChallenges.API.Model.Dto;
using BRITEVEX.ClansChallenges.API.Public;
using BRITEVEX.Contracts.Api;
using SF.Common.Dal.Model.UniformRequest;

namespace BRITEVEX.ClansChallenges.API.Api
{
    internal class ClanChallengesApi : IClanChallengesApi
    {
        /// <summary>
        /// {0} is the clan id and {1} the comma-joined feature names. For example, clanId "c1" with
        /// [Communal, Mascot] gives "v2/clan/c1/challenges/features/Communal,Mascot", because
        /// string.Join writes enum names. An empty feature array leaves the last segment empty.
        /// </summary>
        private const string ChallengesEndpoint = "v2/clan/{0}/challenges/features/{1}";
        private const string OneChallengeEndpoint = "v2/clan/{0}/challenges/{1}";

        private readonly IRequestConveyor _requestConveyor;
        private readonly ApiCommunication.API.Infra.Communicators.IServerCommunicator _serverCommunicator;

        public ClanChallengesApi(IRequestConveyor requestConveyor, IServerCommunicatorBuilder builder)
        {
            _requestConveyor = requestConveyor;
            // ClanChallengesRewardApi uses the same configuration key, so reads and collects go to
            // the same configured server path.
            _serverCommunicator = builder.Build("stage_data:clan_challenges_server_path", ServerCommunicatorType.Editable);
        }

        public Task<ClanChallengesDto> GetChallengesList(string clanId, ClanChallengesFeatureType[] features)
        {
            var rpcAddress = new RpcAddress(
                _serverCommunicator,
                string.Format(ChallengesEndpoint, clanId, string.Join(",", features)),
                RequestPlacement.Client,
                HttpMethod.Get);

            // The body factory is a lambda, so the conveyor gets a new empty UniformRequest each
            // time it calls it.
            return _requestConveyor.MakeRequest<ClanChallengesDto>(
                rpcAddress,
                () => new UniformRequest(),
                new RequestExecutionParams(true));
        }

        public Task<ChallengeDto> GetChallenge(string clanId, string challengeId)
        {
            var rpcAddress = new RpcAddress(
                _serverCommunicator,
                string.Format(OneChallengeEndpoint, clanId, challengeId),
                RequestPlacement.Client,
                HttpMethod.Get);

            return _requestConveyor.MakeRequest<ChallengeDto>(
                rpcAddress,
                () => new UniformRequest(),
                new RequestExecutionParams(true));
        }
    }
}
