/*
 * Wraps the auctions server API: each request runs through an execution strategy that returns null
 * on a recoverable failure, and the models builder turns the DTO, or null, into a model. Info
 * requests update the shared InfoModel, which starts as Initial and raises InfoModelUpdated on
 * every assignment. Concurrent refreshes share one in-flight task. The constructor also subscribes
 * to collected-item messages, which are built into models and raised through ItemCollected unless
 * empty; Dispose releases that subscription.
 */
using System;
using System.Threading.Tasks;
using Core.Utils;
using Messaging;
using Monosyne.Ext;
using SF.Common;
using SF.Common.Utils;
using BRITEVEX.Auctions.Api;
using BRITEVEX.Auctions.Api.Builder;
using BRITEVEX.Auctions.Api.Dto;
using BRITEVEX.Auctions.Api.Dto.Animation;
using BRITEVEX.Auctions.Api.Model;
using BRITEVEX.Auctions.Api.Model.Animation;
using BRITEVEX.Messaging;

namespace BRITEVEX.Auctions.Service
{
    public class AuctionsService : IAuctionsService, IDisposable
    {
        /// <summary>
        /// Animation id that GetAnimation requests as a fallback when the requested id builds an
        /// empty config.
        /// </summary>
        public const int DefaultAnimationId = 4;

        public const string TimeChallengesFeatureId = "auctions";

        public const string ItemCollectedMessage = "auctions.items";

        private readonly IExecutionStrategies _executionStrategies;

        private readonly IAuctionsApi _api;

        private readonly IAuctionsModelsBuilder _modelsBuilder;

        private readonly ISlotomaniaMessagingService _messagingService;

        private IDisposable _subscription;
        
        /// <summary>
        /// Stays Initial until the first assignment; the GetInfo extension waits on
        /// InfoModelUpdated while the value is still Initial.
        /// </summary>
        private AuctionsInfoModel _infoModel = AuctionsInfoModel.Initial;

        /// <summary>
        /// Refresh task shared by concurrent RefreshInfo callers; it is null whenever no refresh is
        /// running.
        /// </summary>
        private Task<AuctionsInfoModel> _infoTask;

        /// <summary>
        /// Both events start with an empty handler, so raising them with no subscribers does not
        /// throw.
        /// </summary>
        public event Action InfoModelUpdated = () => { };

        public event Action<AuctionsItemCollectedModel> ItemCollected = a => { };
        
        public AuctionsService(IExecutionStrategies executionStrategies,IAuctionsApi api,
            IAuctionsModelsBuilder modelsBuilder, ISlotomaniaMessagingService messagingService)
        {
            _executionStrategies = executionStrategies;
            _api = api;
            _modelsBuilder = modelsBuilder;
            _messagingService = messagingService;
            // The subscription is awaited inside an async void method, so the constructor returns
            // before _subscription has been assigned.
            SubscribeForUpdates();
        }

        public void SetExpired()
        {
            InfoModel = AuctionsInfoModel.Expired;
        }

        public AuctionsInfoModel InfoModel
        {
            get => _infoModel;
            private set
            {
                _infoModel = value;
                InfoModelUpdated();
            }
        }

        private async void SubscribeForUpdates()
        {
            _subscription =
                await _messagingService.Messenger.Subscribe<AuctionsItemCollectedDto>(OnItemCollected,
                    ItemCollectedMessage, MessageReplayMode.MessageMightBeLost);
        }

        private Task<bool> OnItemCollected(Message<AuctionsItemCollectedDto> data)
        {
            var model = _modelsBuilder.Build(data.Payload);
            // Empty models are dropped without raising ItemCollected, but the handler still
            // returns true either way.
            if (model != AuctionsItemCollectedModel.Empty)
            {
                ItemCollected(model);
            }

            return Task.FromResult(true);
        }

        /// <summary>
        /// A call made while a refresh is in flight gets the same task, so two calls before the
        /// response arrives send one GetInfo request. The Then continuation clears _infoTask so
        /// that the next call starts a new request.
        /// </summary>
        public Task<AuctionsInfoModel> RefreshInfo()
        {
            var task = _infoTask;
            if (task == null)
            {
                task = SendAuctionInfoRequest(_api.GetInfo);
                _infoTask = task;
                task.Then(() => _infoTask = null);
            }

            return task;
        }

        private async Task<AuctionsInfoModel> SendAuctionInfoRequest(
            Func<Task<AuctionsInfoDto>> requestFunc, bool ignoreFailedData = false)
        {
            var infoDto = await Exec.AsyncBlock(requestFunc)
                .With(func => _executionStrategies.ReturnOnRecoverableException(func, null as AuctionsInfoDto))
                .Build();

            var model = _modelsBuilder.Build(infoDto);
            // With ignoreFailedData false, as in RefreshInfo, the result always replaces
            // InfoModel, even when it is Empty. With true, as in FinishAuction, AcceptOffer and
            // GetAlternativeItem, an Empty result leaves the previous InfoModel in place and
            // raises no update, but it is still returned.
            if (model != AuctionsInfoModel.Empty || !ignoreFailedData)
            {
                InfoModel = model;
            }

            return model;
        }

        public async Task<AuctionsGameInfoModel> GetGameInfo()
        {
            var infoDto = await Exec.AsyncBlock(_api.GetGameInfo)
                .With(func => _executionStrategies.ReturnOnRecoverableException(func, null as AuctionsGameInfoDto))
                .Build();
            return _modelsBuilder.Build(infoDto);
        }

        public Task<AuctionsInfoModel> FinishAuction()
        {
            return SendAuctionInfoRequest(_api.FinishAuction, true);
        }

        public async Task<AuctionsItemsModel> GetCollectedItems()
        {
            var infoDto = await Exec.AsyncBlock(_api.GetCollectedItems)
                .With(func => _executionStrategies.ReturnOnRecoverableException(func, null as AuctionsItemsDto))
                .Build();
            return _modelsBuilder.Build(infoDto);
        }
        
        public void Dispose()
        {
            // Releases the message subscription only if it has been assigned by then.
            _subscription.DisposeIfNotNull();
        }

        public async Task<AuctionsGamePlayModel> PlayAuction()
        {
            var playDto = await Exec.AsyncBlock(_api.PlayAuction)
                .With(func => _executionStrategies.ReturnOnRecoverableException(func,null as AuctionsGamePlayDto))
                .Build();

            return _modelsBuilder.Build(playDto);
        }

        public Task<AuctionsInfoModel> AcceptOffer()
        {
            return SendAuctionInfoRequest(_api.AcceptOffer, true);
        }

        public Task<AuctionsInfoModel> GetAlternativeItem()
        {
            return SendAuctionInfoRequest(_api.GetAlternativeItem, true);
        }
        
        public async Task<AuctionsAnimationConfigModel> GetAnimation(int animationId)
        {
            var animationConfig = await GetAnimationInternal(animationId);
            // Example: if GetAnimation(7) builds Empty, a second request is sent for id 4. If that
            // is also Empty, Empty is returned; a request for id 4 itself is simply repeated once.
            if (animationConfig == AuctionsAnimationConfigModel.Empty)
            {
                // try to load default animation
                animationConfig = await GetAnimationInternal(DefaultAnimationId);
            }
            return animationConfig;
        }

        private async Task<AuctionsAnimationConfigModel> GetAnimationInternal(int animationId)
        {
            var animationConfigDto = await Exec.AsyncBlock(()=> _api.GetAnimation(animationId))
                .With(func => _executionStrategies.ReturnOnRecoverableException(func, null as AuctionsAnimationConfigDto))
                                .Build();

            var model = _modelsBuilder.Build(animationConfigDto);
            return model;
        }
    }
}
