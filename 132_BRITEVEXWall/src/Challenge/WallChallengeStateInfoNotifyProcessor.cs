/*
 * Turns a challenge wall message into a notification event. Process reads a title template and a
 * subtitle from the message's assets, fills the template with two progress lines from the
 * challenge assets, and publishes a ClanChallengeStateInfoDto on the event bus. CanProcess limits
 * it to the "CHALLENGES" channel and the WallChallengeMessageModel type, and Process repeats that
 * check itself. All work is synchronous, so the returned task is always already completed.
 */
using System.Threading.Tasks;
using EventBus;
using BRITEVEX.Localization.API;
using BRITEVEX.Wall.API;
using BRITEVEX.Wall.API.Models;
using BRITEVEX.Wall.Contracts;
using BRITEVEX.Wall.Helpers;
using BRITEVEX.Wall.Model.Challenge;
using XLog;

namespace BRITEVEX.Wall.Challenge
{
    public class WallChallengeStateInfoNotifyProcessor : IWallMessageNotifyProcessor
    {
        private static readonly Logger Log =
            LogManager.Default.GetLogger(nameof(WallChallengeStateInfoNotifyProcessor));
        
        private readonly IEventBusPublisher _eventBusPublisher;

        public WallChallengeStateInfoNotifyProcessor(IEventBusPublisher eventBusPublisher)
        {
            _eventBusPublisher = eventBusPublisher;
        }

        public bool CanProcess(IWallMessageModel messageModel)
        {
            // Both conditions are needed: the user-status processor accepts the same channel name,
            // so only the model type tells the two apart.
            return messageModel.ChannelName == "CHALLENGES"
                    && messageModel is WallChallengeMessageModel;
        }

        public Task Process(IWallMessageModel messageModel, string wallId)
        {
            var wallClanCampChallengeMessageModel = messageModel as WallChallengeMessageModel;
            // Process re-checks CanProcess, so a caller that skips it gets a logged error and a
            // no-op rather than a null reference on the cast result.
            if (!CanProcess(messageModel) || wallClanCampChallengeMessageModel == null)
            {
                Log.Error("Can not process IWallMessageModel, use(fix) CanProcess() function");
                return Task.CompletedTask;
            }

            var tittleFormat = wallClanCampChallengeMessageModel.MessageAssetsModel
                .GetText("ChallengeMessageNotificationTitleTemplate");
            var subTitle = wallClanCampChallengeMessageModel.MessageAssetsModel
                .GetText("ChallengeMessageNotificationSubtitle");
            
            // A null or empty title template or subtitle skips publishing. The progress lines
            // below are not checked, so missing ones still produce a title.
            if (string.IsNullOrEmpty(tittleFormat) || string.IsNullOrEmpty(subTitle))
            {
                Log.Info($"Skipping notification for messageId:{messageModel.MessageId}, " +
                         $"ChallengeMessageNotificationTitleTemplate or / and ChallengeMessageNotificationSubtitle " +
                         $"not found in asset");
                return Task.CompletedTask;
            }

            var arenaProgressIconLineOne = wallClanCampChallengeMessageModel.ChallengeAssetsModel
                .GetText("ChallengeArenaProgressIconLineOne");
            var arenaProgressIconLineTwo = wallClanCampChallengeMessageModel.ChallengeAssetsModel
                .GetText("ChallengeArenaProgressIconLineTwo");
            // String concatenation treats a null part as empty. For example, "3" and null give "3
            // ".
            var arenaCurrentProgressText = arenaProgressIconLineOne + " " + arenaProgressIconLineTwo;

            // The template's {0} placeholder receives the joined progress text. A template that
            // uses {1} or higher would make string.Format throw a FormatException.
            var notificationTitle = string.Format(tittleFormat, arenaCurrentProgressText);

            _eventBusPublisher.SerializeAndPublish("BRITEVEX.Wall", 
                "ClanChallengeStateInfo",
                new ClanChallengeStateInfoDto()
                {
                    NotificationTitle = notificationTitle,
                    NotificationSubTitle = subTitle
                } 
            );
            
            return Task.CompletedTask;
        }
    }
}
