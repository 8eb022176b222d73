/*
 * Handles two kinds of clan-challenge wall messages: opening a challenge arena and collecting a
 * challenge bonus. Opening runs the arena command with a wall-block impression source and raises
 * CloseClicked with WallCloseSource.Challenge only when the result asks to open the arena screen.
 * Collecting asks the reward service for the bundle, reports success or failure back to the
 * message model, and on success adds an amount from the bundle to the real balance. Both handlers
 * check IsControllerAlive after their await and stop there if the controller is no longer alive.
 */
using System.Linq;
using SF.Common.Controllers.Infra;
using BRITEVEX.Bundles.API.Model;
using BRITEVEX.ClansChallenges.API.Public.Command;
using BRITEVEX.ClansChallenges.API.Public.Model;
using BRITEVEX.ClansChallenges.API.Public.Service;
using BRITEVEX.Contracts.Balance;
using BRITEVEX.SkuHandler.API.Model.Data;
using BRITEVEX.Clans.Arena.Navigation.Content.Model;
using BRITEVEX.Wall.API.Models;
using BRITEVEX.Wall.Model;
using BRITEVEX.Wall.Model.Challenge;
using System;
using System.Threading.Tasks;

namespace BRITEVEX.Wall.Main.Controller
{
    public class WallClanChallengeItemsController : ControllerBase
    {
        private readonly IClanChallengesRewardService _rewardService;
        private readonly IOpenClanChallengesArenaSimpleCommand _challengesArenaCommand;

        private readonly IBalance _balance;

        /// <summary>
        /// Starts as an empty lambda, so Invoke works even when nobody has subscribed.
        /// </summary>
        public event Action<WallCloseSource> CloseClicked = b => { };

        public WallClanChallengeItemsController(IClanChallengesRewardService rewardService, IOpenClanChallengesArenaSimpleCommand challengesArenaCommand, IBalance balance)
        {
            _rewardService = rewardService;
            _challengesArenaCommand = challengesArenaCommand;
            _balance = balance;
        }

        protected override void OnInitialize() { }

        protected override void OnStart() { }

        public async Task<ChallengeArenaSimpleResult> OpenChallengeHandler(WallChallengeMessageModel challengeMessageModel)
        {
            ImpressionEventStreamModel impressionEvent = new ImpressionEventStreamModel(ChallengeArenaImpressionSource.SmWallBlock);

            ChallengeArenaSimpleResult result = await _challengesArenaCommand.ExecuteSimple(this, challengeMessageModel.ChallengeId, impressionEvent);

            // The controller can stop while the command runs; returning Empty here means
            // CloseClicked is never raised by a controller that is no longer alive.
            if (!IsControllerAlive)
            {
                return ChallengeArenaSimpleResult.Empty;
            }

            // Any other close action leaves the wall open and passes the result back unchanged.
            if(result.CloseAction == ChallengeArenaCloseAction.OpenArenaScreen)
            {
                CloseClicked.Invoke(WallCloseSource.Challenge);
            }
            return result;
        }

        public async Task CollectChallengeBonusHandler(WallChallengeBonusMessageModel challengeBonusMessageModel, string wallId)
        {
            BundleModel collectedRewardBundle = await _rewardService.Collect(wallId,
                                                                             challengeBonusMessageModel.ChallengeId,
                                                                             challengeBonusMessageModel.RewardId);

            if (!IsControllerAlive)
            {
                return;
            }

            // A bundle equal to BundleModel.Empty counts as a failed collection: the message gets
            // CollectFailed and the balance is not touched.
            if (collectedRewardBundle == BundleModel.Empty)
            {
                challengeBonusMessageModel.RewardCollected(WallCollectBonusRewardState.CollectFailed);
                return;
            }

            // The message is told about the success before the balance changes.
            challengeBonusMessageModel.RewardCollected(WallCollectBonusRewardState.CollectSuccessful);

            UpdateUserBalanceAfterCollection(collectedRewardBundle);
        }

        /// <summary>
        /// Takes only the first filtered SKU unit whose SkuId is "0", and only if its Data is a
        /// SkuDataAmountModel; otherwise the balance is left as it is.
        /// </summary>
        private void UpdateUserBalanceAfterCollection(BundleModel collectedReward)
        {
            var hardCurrencySkuUnit = collectedReward.FilteredSkuUnits.FirstOrDefault(skuUnit => skuUnit.SkuId == "0");
            var hardAmountModel = hardCurrencySkuUnit?.Data as SkuDataAmountModel;

            if (hardAmountModel != null)
            {
                // With RealBalance 100 and Amount 25, the real balance is set silently to 125, and
                // UpdateBalance is then called as a separate step.
                _balance.SetRealBalanceSilent(_balance.RealBalance + hardAmountModel.Amount);
                _balance.UpdateBalance();
            }
        }

        protected override void OnStop() { }

        protected override void OnDispose() { }
    }
}
