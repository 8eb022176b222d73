// The program's own calls of the regular (timed) bonus service, for the signed-in player: a kind's bonus (its reward's
// SKU units and the seconds until it can be had, RegularBonusModel.Empty when the service has none or fails), and its
// claim, which gives the id of the bonus to collect through the user bonuses (null when it fails). The paths
// (POST regular_bonus, regular_bonus/claim with userId, sessionId, bonusType) are not in the tree and were named to fit.
using System;
using System.Linq;
using System.Threading.Tasks;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Network;
using BRITEVEX.Bonuses.API.Models;
using BRITEVEX.Contracts.Session;
using BRITEVEX.RegularBonus.API.Model;
using Core.Http;
using Newtonsoft.Json;
using SF.Common.Dal.Communicators;
using SF.Common.Dal.Model.UniformRequest;
using SF.Common.Model;
using XLog;

namespace BRITEVEX.RegularBonus.Service
{
    public class RegularBonusApi
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("RegularBonusApi");

        private readonly IRequestConveyor _requestConveyor;
        private readonly IGameSession _gameSession;

        public RegularBonusApi(IRequestConveyor requestConveyor, IGameSession gameSession)
        {
            _requestConveyor = requestConveyor;
            _gameSession = gameSession;
        }

        public async Task<RegularBonusModel> GetBonus(BonusTypeId bonusType)
        {
            var response = await Post<RegularBonusDto>("regular_bonus", bonusType);
            if (response?.SkuUnits == null)
                return RegularBonusModel.Empty;
            return new RegularBonusModel(bonusType, response.TimeToNextBonusInSec,
                response.SkuUnits.Select(u => new RegularBonusSkuModel(u.SkuId, new RegularBonusSkuDataModel(u.Amount))).ToArray());
        }

        public async Task<string> Claim(BonusTypeId bonusType) => (await Post<ClaimDto>("regular_bonus/claim", bonusType))?.BonusId;

        private async Task<T> Post<T>(string path, BonusTypeId bonusType) where T : class
        {
            try
            {
                return await _requestConveyor.MakeRequest<T>(
                    new RpcAddress(ServerCommunicator.Infrastructure, path, RequestPlacement.Body, HttpMethod.Post),
                    () => new UniformRequest().WithUserIdCamelCase(_gameSession.UserId).WithSessionIdCamelCase(_gameSession.SessionId)
                        .WithField("bonusType", bonusType.ToString()).Fields,
                    new RequestExecutionParams(false)).ConfigureAwait(false);
            }
            catch (Exception e)
            {
                Log.Error($"{path} for {bonusType} failed: {e.Message}");
                return null;
            }
        }

        public class RegularBonusDto
        {
            [JsonProperty("timeToNextBonusInSec")]
            public double TimeToNextBonusInSec { get; set; }

            [JsonProperty("skuUnits")]
            public SkuUnitDto[] SkuUnits { get; set; }
        }

        public class SkuUnitDto
        {
            [JsonProperty("skuId")]
            public SkuId SkuId { get; set; }

            [JsonProperty("amount")]
            public double Amount { get; set; }
        }

        public class ClaimDto
        {
            [JsonProperty("bonusId")]
            public string BonusId { get; set; }
        }
    }
}
