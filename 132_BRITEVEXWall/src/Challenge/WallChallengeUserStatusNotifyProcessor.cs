/*
 * Turns a challenge-channel status message into the same ClanChallengeStateInfo event. Its two
 * texts are fetched asynchronously from the dynamic assets service by the message's AssetId,
 * instead of being read from assets already on the model. Process checks the message, requests
 * both text names in one call, and publishes only when both are present. The title template is
 * published as it is, with no formatting applied.
 */
using System.Threading.Tasks;
using EventBus;
using Linq.Extras;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.Wall.API.Models;
using BRITEVEX.Wall.Contracts;
using BRITEVEX.Wall.Helpers;
using BRITEVEX.Wall.Model;
using XLog;

namespace BRITEVEX.Wall.Challenge
{
    public class WallChallengeUserStatusNotifyProcessor : API.IWallMessageNotifyProcessor
    {
        private static readonly Logger Log =
            LogManager.Default.GetLogger(nameof(WallChallengeUserStatusNotifyProcessor));
        
        private readonly IEventBusPublisher _eventBusPublisher;
        private readonly IDynamicAssetsService _dynamicAssetsService;
        
        public WallChallengeUserStatusNotifyProcessor(IEventBusPublisher eventBusPublisher, IDynamicAssetsService dynamicAssetsService)
        {
            _eventBusPublisher = eventBusPublisher;
            _dynamicAssetsService = dynamicAssetsService;
        }
        
        public bool CanProcess(IWallMessageModel messageModel)
        {
            return messageModel.ChannelName == "CHALLENGES" 
                    && messageModel is WallStatusMessageModel;
        }

        public async Task Process(IWallMessageModel messageModel, string wallId)
        {
            // The pattern match both checks the type and binds the typed variable used for the
            // AssetId below.
            if (!CanProcess(messageModel) || !(messageModel is WallStatusMessageModel challengeUserStatusMessage))
            {
                Log.Error("Can not process IWallMessageModel, use(fix) CanProcess() function");
                return;
            }
            
            // Both text names are requested together, so one lookup serves both presence checks
            // that follow.
            var allAssets = await _dynamicAssetsService.GetTextAssetsWithCache(
                challengeUserStatusMessage.AssetId,
                new[] { "ChallengeMessageNotificationTitleTemplate", "ChallengeMessageNotificationSubtitle" },
                default, false);
  
            // A null or empty result is logged at Info as an ordinary skip, since the asset held
            // neither text.
            if (allAssets.IsNullOrEmpty())
            {
                Log.Info($"Skipping notification for messageId:{messageModel.MessageId}. " +
                         $"Notification asset names not found in assetId:{challengeUserStatusMessage.AssetId}.");
                return;   
            }

            // A result holding only one of the two names gets past the emptiness check and is
            // logged at Error below instead.
            var hasTittleFormat = allAssets.TryGetValue("ChallengeMessageNotificationTitleTemplate", out var tittleFormat);
            var hasSubTittle = allAssets.TryGetValue("ChallengeMessageNotificationSubtitle", out var subTitle);

            if (!hasTittleFormat || !hasSubTittle)
            {
                Log.Error($"Can not process WallStatusMessageModel " +
                    $"assets for notification, hasTittle:{hasTittleFormat}, hasSubTittle:{hasSubTittle}");
                return;
            }
  
            // Unlike the message-model processor, the title is not passed through string.Format,
            // so any placeholders in the template reach the event unfilled.
            _eventBusPublisher.SerializeAndPublish("BRITEVEX.Wall", 
                "ClanChallengeStateInfo",
                new ClanChallengeStateInfoDto()
                {
                    NotificationTitle = tittleFormat,
                    NotificationSubTitle = subTitle
                } 
            );
        }
    }
}
