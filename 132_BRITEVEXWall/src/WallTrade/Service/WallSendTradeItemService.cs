/*
 * Sends one trade item on behalf of a wall trade request. The request's feature is first mapped to
 * its provider name through the convertor. The API is then called through an execution strategy
 * that returns null on recoverable exceptions, and the response is turned into a result model by
 * the builder. Invalid input gives the Empty result, while a null response gives a result with
 * code -1.
 */
using ApiCommunication.Network;
using Core.ServiceLocator;
using Core.Utils;
using EventBus;
using SF.Common.Utils;
using BRITEVEX.Wall.WallTrade.Api;
using BRITEVEX.Wall.WallTrade.Model;
using BRITEVEX.Wall.WallTrade.Model.Dto;
using System.Threading.Tasks;

namespace BRITEVEX.Wall.WallTrade.Service
{
    public class WallSendTradeItemService: IWallSendTradeItemService
    {
        private readonly IWallTradeConvertor _wallTradeConvertor;
        private readonly IExecutionStrategies _executionStrategies;
        private readonly IWallSendTradeItemApi _api;
        private readonly IWallTradeItemResultModelBuilder _builder;
        public WallSendTradeItemService(IWallTradeConvertor wallTradeConvertor, IExecutionStrategies executionStrategies, IWallSendTradeItemApi api, IWallTradeItemResultModelBuilder builder)
        {
            _wallTradeConvertor = wallTradeConvertor;
            _executionStrategies = executionStrategies;
            _api = api;
            _builder = builder;
        }

        public async Task<WallTradeItemResultModel> SendItem(WallTradeRequestModel model)
        {
            // A null or Empty model returns before any API call is made.
            if (model == null || model == WallTradeRequestModel.Empty)
            {
                Log.Error("WallTradeRequestModel is null or empty");
                return WallTradeItemResultModel.Empty;
            }
            string featureName;
            // This fails when no registered provider supports the feature, and the request is not
            // sent.
            if (!_wallTradeConvertor.TryParseFeature(model.Payload.Feature, out featureName))
            {
                Log.Error($"Not possible to parse {model.Payload.Feature} from GameFeature to string");
                return WallTradeItemResultModel.Empty;
            }

            // ReturnOnRecoverableException with a null fallback turns recoverable failures into a
            // null response, which the next check handles.
            UniformResponse<WallTradeItemResultDto> response = await Exec.AsyncBlock( () => _api.SendItem(featureName, model.Payload.OrderId) )
                .With(func => _executionStrategies.ReturnOnRecoverableException(func, null))
                .Build();

            if (response == null)
            {
                Log.Error($"WallSendTradeItemService.SendItem response unknown error");
                // Uses code -1 with no payload rather than Empty, so a failed call is reported
                // differently from rejected input.
                return new WallTradeItemResultModel(-1, null);
            }

            return _builder.Build(response);
        }

        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger(nameof(WallSendTradeItemService));
    }
}
