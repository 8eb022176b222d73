// Asks the player's clan wall for an item of one feature: the wall is available while the player is in a clan
// ("BRITEVEX.Clans"/"GetCurrentClanId"; with no clans feature running, in none), the feature's trade is on when the
// trade supports and enables it; an ask of a player in no clan is refused at once, else the ask and the feature's ask
// limits go to the wall server, whose refusals become the ask's error results.
using System;
using System.Threading.Tasks;
using EventBus;
using EventBus.Events.Data;
using EventBus.Request.Exceptions;
using Monosyne.Ext;
using SF.Common.Time;
using BRITEVEX.ClansTournaments.Contracts;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Wall.API.WallTrade;
using BRITEVEX.Wall.API.WallTrade.Models;
using BRITEVEX.Wall.WallTrade.Api;
using BRITEVEX.Wall.WallTrade.Model;
using BRITEVEX.Wall.WallTrade.Model.Ask;
using BRITEVEX.Wall.WallTrade.Model.Ask.Dto;

namespace BRITEVEX.Wall.WallTrade.Service
{
    public class WallTradeAskService : IWallTradeAskService
    {
        private readonly IWallTradeAskApi _api;
        private readonly IWallTradeConvertor _convertor;
        private readonly IWallTradeFeatureChecker _featureChecker;
        private readonly WallTradeAskInfoBuilder _askInfoBuilder;
        private readonly WallTradeFeatureAskModelBuilder _askModelBuilder;
        private readonly IEventBusService _eventBus;
        private GameFeature _feature;

        public WallTradeAskService(IWallTradeAskApi api, IWallTradeConvertor convertor, IWallTradeFeatureChecker featureChecker,
            WallTradeAskInfoBuilder askInfoBuilder, WallTradeFeatureAskModelBuilder askModelBuilder, IEventBusService eventBus)
        {
            _api = api;
            _convertor = convertor;
            _featureChecker = featureChecker;
            _askInfoBuilder = askInfoBuilder;
            _askModelBuilder = askModelBuilder;
            _eventBus = eventBus;
        }

        public void Init(GameFeature feature)
        {
            _feature = feature;
        }

        public bool IsAvailableWall { get; private set; }

        public async Task RefreshAvailabilityOfWall()
        {
            try
            {
                var clan = await _eventBus.PublishRequest<CurrentClanIdDto>("BRITEVEX.Clans", "GetCurrentClanId", UnitSerializable.Nothing).Task;
                IsAvailableWall = !string.IsNullOrEmpty(clan?.ClanId);
            }
            catch (EventBusNoSubscribersException)
            {
                // No clans feature runs, so the player is in no clan.
                IsAvailableWall = false;
            }
        }

        public bool IsTradeForFeatureEnabled() => _featureChecker.IsEnabled(_feature);

        public async Task<WallTradeFeatureAskInfoModel> GetTradeFeatureInfo()
        {
            if (!_convertor.TryParseFeature(_feature, out string featureName))
                return WallTradeFeatureAskInfoModel.Empty;

            WallTradeFeatureAskInfoDto[] info = await _api.GetAskInfo();
            return _askInfoBuilder.BuildWallTradeAskInfo(info, featureName);
        }

        public async Task<WallTradeFeatureAskModel> AskItem(int itemId, long amount = 1)
        {
            if (!_convertor.TryParseFeature(_feature, out string featureName))
                return WallTradeFeatureAskModel.Empty;

            await RefreshAvailabilityOfWall();
            if (!IsAvailableWall)
                return WallTradeFeatureAskModel.UserNotInClanError;

            var response = await _api.AskItem(featureName, new WallTradeFeatureAskRequestDto
            {
                itemId = itemId,
                amount = amount,
                timestampMs = DateTime.UtcNow.ToUnixTimeTotalMilliseconds(),
            });
            WallTradeFeatureAskModel result = _askModelBuilder.Build(response);
            if (ReferenceEquals(result, WallTradeFeatureAskModel.UserNotInClanError))
                IsAvailableWall = false;
            return result;
        }
    }
}
