/*
 * Builds the animation action sequences for one social bonus minigame session: the start or
 * restore sequence, the local click sequence and the sequence for each server click response. The
 * constructor creates one set of sub-builders, and several of them are handed the same sound,
 * vault-picking, booster and offer-popup instances, so their steps act on shared objects. Each
 * public build method creates a fresh series builder, appends steps in a fixed order and returns a
 * single built action. Response handling checks the round flags of the data one by one, so one
 * response can append steps for several rounds in sequence.
 */
using Monosyne.Actions.Interval;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Contracts.Builders;
using BRITEVEX.AnimationPlayer.Contracts;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Dto;
using BRITEVEX.SlotoBossSocialBonus.Contracts;
using BRITEVEX.SlotoBossSocialBonus.GameContainer.AnimationBuilders;
using BRITEVEX.SlotoBossSocialBonus.GameContainer.Models;
using System;

namespace BRITEVEX.SlotoBossSocialBonus.GameContainer
{
    public class SlotoBossSocialBonusActionBuilder : SlotoBossAnimationBuilderBase, IMinigameActionBuilder<SlotoBossSocialBonusStartModel, SlotoBossSocialBonusClickModel>
    {
        /// <summary>
        /// Copied into every UserSelectedItem event this builder publishes, so listeners can tell
        /// which bonus the pick belongs to.
        /// </summary>
        private readonly string _bonusType;
        private readonly SlotoBossTopPanelAnimationBuilder _topPanel;
        private readonly SlotoBossVaultsPickingAnimationBuilder _vaultsPicking;
        private readonly SlotoBossUserPanelAnimationBuilder _userPanel;
        private readonly SlotoBossSummaryPopupAnimationBuilder _summaryPopup;
        private readonly SlotoBossAutoClickAnimationBuilder _autoClick;
        private readonly SlotoBossBoostersAnimationBuilder _boosterAnimator;
        private readonly SlotoBossOfferPopupAnimationBuilder _offerPopup;
        private readonly SlotoBossSoundAnimationBuilder _sound;

        public SlotoBossSocialBonusActionBuilder(IAnimationPlayer animationPlayer, Random random, string bonusType, bool inRoom,
            int machineId, string chipsStateKey
        )
        {
            // Creation order matters: each builder is created after the builders passed to it.
            // Readonly fields are null until assigned, so moving a line up would hand a null
            // dependency to a later builder.
            _bonusType = bonusType;
            _sound = new SlotoBossSoundAnimationBuilder();
            _topPanel = new SlotoBossTopPanelAnimationBuilder(inRoom);
            _vaultsPicking = new SlotoBossVaultsPickingAnimationBuilder(animationPlayer, inRoom, machineId, chipsStateKey);
            // The booster builder takes the same vault-picking instance, so booster steps and
            // vault steps act on one vault-picking object.
            _boosterAnimator = new SlotoBossBoostersAnimationBuilder(_vaultsPicking);
            // The offer popup receives the shared booster, sound and vault-picking instances, and
            // the summary popup below receives this offer popup, so all four must exist before
            // these calls.
            _offerPopup = new SlotoBossOfferPopupAnimationBuilder(animationPlayer, random, _boosterAnimator, _sound, _vaultsPicking, inRoom,
                machineId, chipsStateKey
            );
            _userPanel = new SlotoBossUserPanelAnimationBuilder();
            _summaryPopup = new SlotoBossSummaryPopupAnimationBuilder(_sound, _offerPopup, inRoom);
            _autoClick = new SlotoBossAutoClickAnimationBuilder();
        }

        /// <summary>
        /// Appends the initial setup group and then the current round's response steps from the
        /// same model data, so a freshly opened game shows the round it is in right after setup.
        /// </summary>
        public AbstractIntervalAction BuildStartAnimation(
            SlotoBossSocialBonusStartModel model,
            IActionFactoryContainer actionFactoryContainer)
        {
            IAnimationBuilder builder = BRITEVEX.AnimationBuilder.Implementation.Builders.AnimationBuilder.CreateSeries(actionFactoryContainer);
            BuildInitAnimation(model, builder, actionFactoryContainer);
            BuildPlayResponseAnimation(model.Data, builder, actionFactoryContainer);
            return builder.Build();
        }

        /// <summary>
        /// Restoring replays exactly the start sequence: setup followed by the state carried in the
        /// model.
        /// </summary>
        public AbstractIntervalAction BuildRestoreAnimation(
            SlotoBossSocialBonusStartModel model,
            IActionFactoryContainer actionFactoryContainer
        )
        {
            return BuildStartAnimation(model, actionFactoryContainer);
        }

        /// <summary>
        /// A skipped wait returns a zero-length empty action, so no event is published and no
        /// sub-builder adds steps. Otherwise the selection event goes first, then the vault,
        /// offer-popup and auto-click click steps run in that order.
        /// </summary>
        public AbstractIntervalAction BuildClickAnimation(UserActionResult userResult, IActionFactoryContainer actionFactoryContainer)
        {
            if (IsUserAwaitingSkipped(userResult))
            {
                return new EmptyIntervalAction(0);
            }

            var builder = BRITEVEX.AnimationBuilder.Implementation.Builders.AnimationBuilder.CreateSeries(actionFactoryContainer);
            SendSelectedItem(userResult.UserChoose, builder);
            _vaultsPicking.BuildClickAnimation(userResult, builder);
            _offerPopup.BuildClickAnimation(userResult, builder);
            _autoClick.BuildClickAnimation(userResult, builder);
            return builder.Build();
        }

        public AbstractIntervalAction BuildClickResponseAnimation(SlotoBossSocialBonusClickModel model, IActionFactoryContainer actionFactoryContainer)
        {
            var builder = BRITEVEX.AnimationBuilder.Implementation.Builders.AnimationBuilder.CreateSeries(actionFactoryContainer);
            BuildPlayResponseAnimation(model.Data, builder, actionFactoryContainer);
            return builder.Build();
        }

        private static bool IsUserAwaitingSkipped(UserActionResult userResult)
        {
            // Any negative choice, for example -1, counts as skipped; 0 and above are item ids.
            return userResult.UserChoose < 0;
        }

        private void SendSelectedItem(int itemId, IAnimationBuilder builder)
        {
            // Publishes the pick with the bonus type and item id; the third argument names the
            // BRITEVEX.SocialLift target.
            builder.Event.SerializeAndPublishEvent("UserSelectedItem",
            new UserSelectedItemDto() { BonusType = _bonusType, ItemId = itemId }, "BRITEVEX.SocialLift");
        }

        private void BuildInitAnimation(SlotoBossSocialBonusStartModel model, IAnimationBuilder builder, IActionFactoryContainer actionFactory)
        {
            // These four setup steps are grouped to run in parallel rather than one after another.
            builder.Group.Parallel(() =>
            {
                _userPanel.Init(model.Data.Players, model.Data.CurrentPlayer, builder);
                _vaultsPicking.Init(model.Data, builder, actionFactory);
                _sound.PlayRegularBackground(builder);
                _sound.SubscribeSoundButton(builder);
            });
        }

        private void BuildPlayResponseAnimation(
            SlotoBossData data,
            IAnimationBuilder builder,
            IActionFactoryContainer actionFactory)
        {
            // The user panel status is updated first on every response, whatever round the data
            // describes.
            _userPanel.UpdateStatus(data, builder);
            // The four checks are independent ifs, not else-ifs: data with both IsOfferRound and
            // GameOver set appends the offer-round steps and then the end-game steps.
            if (data.IsVaultPickingRound)
            {
                VaultsPickingAnimation(data, builder, actionFactory);
            }

            if (data.IsOfferRound)
            {
                OfferRoundAnimation(data, builder, actionFactory);
            }

            if (data.IsTradeRound)
            {
                KeepTradeAnimation(data, builder, actionFactory);
            }

            if (data.GameOver)
            {
                EndGameAnimation(data, builder);
            }
        }

        private void VaultsPickingAnimation(SlotoBossData data, IAnimationBuilder builder, IActionFactoryContainer actionFactory)
        {
            // The offer popup is hidden before the vault steps so a popup from an earlier offer
            // round does not stay over the vaults.
            _offerPopup.HideOfferPopup(builder);
            _autoClick.BuildResponseAnimation(data, builder);
            _topPanel.Update(data, builder);
            _vaultsPicking.BuildResponseAnimation(data, builder, actionFactory);
        }

        private void OfferRoundAnimation(SlotoBossData data, IAnimationBuilder builder, IActionFactoryContainer actionFactory)
        {
            // The improve-offer popup is shown only on the round that starts boosters. After that,
            // panel boosters are reset before the new booster steps are added.
            if (data.IsStartBoosterRound)
            {
                _offerPopup.ShowImproveOfferPopup(data, builder, actionFactory);
            }

            _vaultsPicking.ResetPanelBoosters(builder);
            _boosterAnimator.BuildResponseAnimation(data, builder);
            // Waiting status and offer choosing are added only while an offer is being chosen.
            // Opened vaults are hidden at the end either way.
            if (data.IsChoosingOfferRound)
            {
                _userPanel.UpdateWaitingStatus(data, builder);
                _offerPopup.ProcessChoosingOffer(data, builder, actionFactory);
            }

            _vaultsPicking.HideOpenedVaults(data, builder);
        }

        private void KeepTradeAnimation(SlotoBossData data, IAnimationBuilder builder, IActionFactoryContainer actionFactory)
        {
            // At the start of a level, the old offer popup is hidden before the last-round
            // display, and both come before the trade-round steps.
            if (data.IsLevelStarted)
            {
                _offerPopup.HideOfferPopup(builder);
                _offerPopup.ShowLastRound(data, builder);
            }

            _userPanel.UpdateWaitingStatus(data, builder);
            _offerPopup.ProcessTradeRoundAnimation(data, builder, actionFactory);
        }

        private void EndGameAnimation(SlotoBossData data, IAnimationBuilder builder)
        {
            // The summary popup is queued before the finish event. The event carries the bonus uid
            // and passes null where the pick event names a target.
            _summaryPopup.ShowPopup(data, builder);
            builder.Event.SerializeAndPublishEvent("SocialBonusFinish",
                new SocialBonusFinishData { SocialBonusId = data.BonusUid }, null);
        }
    }
}
