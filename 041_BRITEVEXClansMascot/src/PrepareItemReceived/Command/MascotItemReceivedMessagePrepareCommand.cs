/*
 * Turns a received mascot item message into a shown reward popup. Execute first refreshes mascot
 * info and then challenge info for the clan under one fresh cache token. It then reads the
 * challenge model from storage, resolves the reward's bundle and works out whether it is the final
 * reward. Finally it hands a built context to the show-item command. A failed refresh, a
 * cancellation or a missing bundle ends the flow without showing anything.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using XLog;
using BRITEVEX.ClansChallenges.API.Public.Model;
using BRITEVEX.ClansMascot.Common.Command;
using BRITEVEX.ClansMascot.Common.Storage;
using BRITEVEX.ClansMascot.PrepareItemReceived.Model;
using BRITEVEX.ClansMascot.ShowItemReceived.Command;
using BRITEVEX.ClansMascot.ShowItemReceived.Context;
using BRITEVEX.Bundles.API.Model;

namespace BRITEVEX.ClansMascot.PrepareItemReceived.Command
{
    public class MascotItemReceivedMessagePrepareCommand : IMascotItemReceivedMessagePrepareCommand
    {
        private readonly IUpdateClansMascotInfoCommand _updateMascotInfoCommand;
        private readonly IMascotShowItemReceivedRootCommand _showItemReceivedCommand;
        private readonly IUpdateMascotChallengeInfoCommand _updateChallengeInfoCommand;
        private readonly IMascotChallengeStorage _challengeStorage;
        private static readonly Logger Log = LogManager.Default.GetLogger("MascotItemReceivedMessagePrepareCommand");

        public MascotItemReceivedMessagePrepareCommand(IUpdateClansMascotInfoCommand updateMascotInfoCommand,
                                                       IMascotShowItemReceivedRootCommand showItemReceivedCommand,
                                                       IUpdateMascotChallengeInfoCommand updateChallengeInfoCommand,
                                                       IMascotChallengeStorage challengeStorage)
        {
            _updateMascotInfoCommand = updateMascotInfoCommand;
            _showItemReceivedCommand = showItemReceivedCommand;
            _updateChallengeInfoCommand = updateChallengeInfoCommand;
            _challengeStorage = challengeStorage;
        }

        /// <summary>
        /// The challenge model is read only after both updates have returned true, so nothing is
        /// looked up or shown when either update fails or the stop token is cancelled.
        /// </summary>
        public async Task Execute(MascotItemMessagingModel messagingModel, CancellationToken stopToken)
        {
            bool result = await UpdateInfo(messagingModel.ClanId, stopToken);
            if (!result)
            {
                return;
            }

            ChallengeFullModel challengeModel = _challengeStorage.GetMascotChallengeModel(messagingModel.ClanId);
            ChallengeRewardModel rewardModel = challengeModel.GetRewardById(messagingModel.RewardId);
            // A null reward, the Empty reward sentinel, a null bundle and the Empty bundle
            // sentinel each lead to the same outcome: log and skip the message.
            if (rewardModel == null || rewardModel == ChallengeRewardModel.Empty || rewardModel.BundleModel == null ||
                rewardModel.BundleModel == BundleModel.Empty)
            {
                Log.Error($"Can not get BundleModel for rewardId:{messagingModel.RewardId}. Skipping reward message.");
                return;
            }

            // The reward's progress position is passed to the challenge model to decide whether
            // this is the final reward, and that flag is carried into the popup context.
            bool isFinalReward = challengeModel.IsFinalProgressPosition(rewardModel.ProgressPosition);
            IMascotShowItemReceivedContext showItemContext = BuildShowItemContext(messagingModel, rewardModel.BundleModel, isFinalReward, stopToken);
            await _showItemReceivedCommand.Execute(showItemContext);
        }

        /// <summary>
        /// Runs the two update commands in sequence with the same cache token. It returns false if
        /// either reports failure or the stop token is cancelled after it, so the challenge update
        /// never starts once the mascot update fails.
        /// </summary>
        private async Task<bool> UpdateInfo(string clanId, CancellationToken stopToken)
        {
            // A new GUID is made on each call and shared by both updates below.
            string cacheToken = Guid.NewGuid().ToString();
            bool result = await _updateMascotInfoCommand.Execute(clanId, cacheToken, stopToken);
            if (stopToken.IsCancellationRequested || !result)
            {
                return false;
            }

            bool result2 = await _updateChallengeInfoCommand.Execute(clanId, cacheToken, stopToken);
            if (stopToken.IsCancellationRequested || !result2)
            {
                return false;
            }

            return true;
        }

        private IMascotShowItemReceivedContext BuildShowItemContext(MascotItemMessagingModel messagingModel, BundleModel bundle, bool isFinalReward,
                                                                    CancellationToken stopToken)
        {
            // Only the received item id is marked to hide, and the view context id is left at the
            // context constructor's empty default.
            var itemsToHide = new[] {messagingModel.ItemId};
            return new MascotShowItemReceivedContext(messagingModel.ChallengeId, messagingModel.RewardId, isFinalReward,
                                                     messagingModel.ItemId, bundle, itemsToHide, messagingModel.ClanId, stopToken);
        }
    }
}
