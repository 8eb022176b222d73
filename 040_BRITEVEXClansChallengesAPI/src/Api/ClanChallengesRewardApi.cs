/*
 * Sends one POST that collects a single challenge reward and returns the granted bundle DTO.
 * Unlike the reads, the address is server-placed and marked with WithNoCache. The body is an
 * object carrying the clan, challenge and reward ids, serialized as JSON.
 */
using System.Threading.Tasks;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Network;
using Core.Http;
using Newtonsoft.Json;
using BRITEVEX.Bundles.API.Model.Dto;
using BRITEVEX.ClansChallenges.API.Model.Dto;
using BRITEVEX.Contracts.Api;

namespace BRITEVEX.ClansChallenges.API.Api
{
    internal class ClanChallengesRewardApi : IClanChallengesRewardApi
    {
        private readonly IRequestConveyor _requestConveyor;
        private readonly ApiCommunication.API.Infra.Communicators.IServerCommunicator _serverCommunicator;

        public ClanChallengesRewardApi(IRequestConveyor requestConveyor, IServerCommunicatorBuilder builder)
        {
            _requestConveyor = requestConveyor;
            // This is the same configuration key as in ClanChallengesApi, so collects reach the
            // same server as the challenge reads.
            _serverCommunicator = builder.Build("stage_data:clan_challenges_server_path", ServerCommunicatorType.Editable);
        }

        public Task<BundleDto> Collect(string clanId, string challengeId, string rewardId)
        {
            var rpcAddress = new RpcAddress(
                _serverCommunicator,
                "v2/collect",
                RequestPlacement.Server,
                HttpMethod.Post)
                .WithNoCache();

            // The local function captures the three ids. The conveyor serializes its result with
            // JsonConvert.SerializeObject under "application/json", so ids "c1", "ch2" and "r3"
            // become {"clanId":"c1","challengeId":"ch2","rewardId":"r3"}.
            object RequestModelFactory() =>
                new ChallengeRewardCollectRequestDto
                {
                    clanId = clanId,
                    challengeId = challengeId,
                    rewardId = rewardId
                };

            return _requestConveyor.MakeRequest<BundleDto>(
                rpcAddress,
                RequestModelFactory,
                new RequestExecutionParams(true),
                JsonConvert.SerializeObject,
                "application/json");
        }
    }
}
