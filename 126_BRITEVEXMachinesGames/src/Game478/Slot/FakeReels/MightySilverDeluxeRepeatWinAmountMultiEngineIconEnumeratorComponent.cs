/*
 * Supplies the values and text shown on cash icons on this game's fake and respin reels.
 * GetMultiplier prefers the first combination win amount stored on the RESPIN feature state and
 * falls back to the progressive prize pool. When that prize pool is below 1, sticky silver icons
 * are kept rather than replaced. Engine 0 uses a custom enumerator that fills in random
 * replacement icons. The fast-cash text updates call the base multiplier and write it through the
 * shared formatter and icon models. At respin stop, fake reels are switched back to regular unless
 * the end carries both a bonus-buy win and a delayed-respins trigger.
 */
using JetBrains.Annotations;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Monosyne.Utils.Extensions;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Games.Game478.Slot.Icons;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.FakeReels;
using BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.ReelsMachine.Modules.FakeReels;
using BRITEVEX.Machines.Slots.Infra.Configuration;
using BRITEVEX.TextValueFormatter.Implementation.Container;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BRITEVEX.Machines.Games.Game478.Slot.FakeReels
{
    internal class MightySilverDeluxeRepeatWinAmountMultiEngineIconEnumeratorComponent : CashSlotRepeatWinAmountMultiEngineIconEnumeratorComponent
    {
        private readonly MultiEngineIconModelComponent _iconModelComponent;

        /// <summary>
        /// Created once in the constructor and reused to turn a multiplier into icon text in
        /// FixFastCashIconsOnRespin.
        /// </summary>
        private TextValueFormatter.Implementation.Container.RangeFormatContainer _rangeFormatContainer;

        public MightySilverDeluxeRepeatWinAmountMultiEngineIconEnumeratorComponent(
            Monosyne.Game game,
            MultiEngineReelConfigComponent configComponent,
            MultiEngineResponseHolderComponent responseHolder,
            BetManager betManager,
            MultiEngineIconModelComponent iconModelComponent,
            MultiEngineIconRenderObjectComponent iconRenderObjectComponent,
            ICompositeTotalBet totalBetComponent) : base(game, configComponent, responseHolder, betManager, iconModelComponent, iconRenderObjectComponent, totalBetComponent)
        {
            _iconModelComponent = iconModelComponent;

            _rangeFormatContainer = new DefaultRangeFormatContainer();
        }

        protected override double GetMultiplier(int reelId, int iconId)
        {
            // The prize pool is read first because it is the result whenever the respin value
            // cannot be found.
            var prizePoolValue = CurrentResponse.Progressive.GetProgressAccumulatedPrizePool(MightySilverDeluxeConstants.MultiplierPrizePoolProgressiveId);

            var respinFeatureState = CurrentResponse.FeatureStates.FirstOrDefault(s => s.FeatureType == "RESPIN");
            if (respinFeatureState == null)
            {
                return prizePoolValue;
            }

            var repeatWinValue = respinFeatureState.Values.FirstOrDefault(value => value.name == "EXTERNAL_GAME_COMBINATIONWINAMOUNT");
            if (repeatWinValue == null)
            {
                return prizePoolValue;
            }

            // The value is stored as object and cast through object to List<double>.
            // FirstOrDefault returns the first entry, so [2.5, 4] gives 2.5, and an empty list
            // gives 0 rather than the prize pool.
            return ((List<double>) (object) repeatWinValue.value).FirstOrDefault();
        }

        protected override int GetIconToReplace(int engineIndex, int iconId)
        {
            // With a prize pool of 0 or 0.5, a silver sticky icon id comes back unchanged. With a
            // pool of 1 or more, or any other icon, the base replacement applies.
            if (CurrentResponse.Progressive.GetProgressAccumulatedPrizePool(MightySilverDeluxeConstants.MultiplierPrizePoolProgressiveId) < 1 && MightySilverDeluxeConstants.SilverStickyIconIds.Contains(iconId))
            {
                return iconId;
            }
            return base.GetIconToReplace(engineIndex, iconId);
        }

        protected override global::ReelsEngine.IIconEnumerator CreateIconEnumerator(int engineIndex, global::ReelsEngine.IReelsConfig reelsConfig)
        {
            if (engineIndex == 0)
            {
                // The lambda ignores its argument and picks a replacement icon from
                // IconReplaceSource at a random index for each request.
                return new MightySilverDeluxeSymbolEnumerator(reelsConfig.ReelCount, reelsConfig.LineCount, ConfigComponent.SlotsParams[engineIndex].Symbols, _ => MightySilverDeluxeConstants.IconReplaceSource[Game.Random.Next(0, MightySilverDeluxeConstants.IconReplaceSource.Length)]);
            }
            return base.CreateIconEnumerator(engineIndex, reelsConfig);
        }

        protected override void FixFastCashIconsOnRespin(double betFromLastSpinResponse)
        {
            // The engine comes from the response's independent reels mode, not from a
            // caller-supplied index.
            var currentEngineIndex = CashReelsModeIdSelector.GetIndependentReelsModeId(CurrentResponse);
            var reelCount = GetReelCount(currentEngineIndex);
            for (var reelIndex = 0; reelIndex < reelCount; reelIndex++)
            {
                foreach (var iconIndex in CashSlotsContext.FastCashIconIndexes)
                {
                    // The text is set on the parent of the icon's first child, so each icon node
                    // must have at least one child.
                    var iconNode = _iconModelComponent.IconModels[currentEngineIndex].Icon(reelIndex, iconIndex).Children[0];
                    // This calls base.GetMultiplier, bypassing the respin-value override above.
                    // The reel argument is fixed at 0, so every reel in the loop gets the same
                    // reel id.
                    var multiplier = base.GetMultiplier(GetReelIndex(currentEngineIndex, 0), iconIndex);
                    iconNode.Parent.ChangeText(_rangeFormatContainer.Format(multiplier));
                }
            }
        }

        protected override void UpdateFakeIconText(int engineIndex, int reelIndex, int iconId)
        {
            // When no icon models exist yet, the method does nothing.
            if (_iconModelComponent.IconModels != null)
            {
                // This stays -1 when iconId is in neither fast-cash array, and -1 is then passed
                // on to base.GetMultiplier.
                var actualIconId = -1;

                if (Array.IndexOf(CashSlotsContext.FastCashIconIndexes, iconId) > -1)
                {
                    actualIconId = iconId;
                }
                else if (Array.IndexOf(CashSlotsContext.FastCashIconFakeReelsChangeTextIndexes, iconId) > -1)
                {
                    // The two arrays are used as parallel lists. If iconId sits at position 2 of
                    // the change-text array, the regular index at position 2 supplies the
                    // multiplier.
                    var validFakeReelChangeTextIndex = Array.IndexOf(CashSlotsContext.FastCashIconFakeReelsChangeTextIndexes, iconId);
                    actualIconId = CashSlotsContext.FastCashIconRegularIndexes[validFakeReelChangeTextIndex];
                }

                var multiplier = base.GetMultiplier(GetReelIndex(engineIndex, reelIndex), actualIconId);
                // The multiplier comes from the mapped id, but the text is written to the icon at
                // the original iconId.
                SetIconText(_iconModelComponent.IconModels[engineIndex], reelIndex, iconId, multiplier);
            }
        }

        protected override void OnStopGeneralRespin(Networking.Model.SpinResponseEx spinResponse)
        {
            // When the respin end carries both trigger kinds, the fake reels are left as they are
            // instead of being changed back to regular.
            if (EvaluateEndRespins(spinResponse))
                return;

            base.ChangeFakeReelsToRegular();
        }

        private bool EvaluateEndRespins([NotNull] Networking.Model.SpinResponseEx spinResponse)
        {
            var firstNewShowSpecialFeaturesTimingDecision = false;
            var secondNewShowSpecialFeaturesTimingDecision = false;

            // Only triggers whose target is RESPIN are considered.
            var allTransitionFeatures = spinResponse.FeaturesTrigger.Where(x => x.TargetType == "RESPIN").ToArray();

            if (allTransitionFeatures.FirstOrDefault(feature => feature.WinType == FeaturesType.BonusBuyCombinationWin) != null)
            {
                firstNewShowSpecialFeaturesTimingDecision = true;
            }

            if (allTransitionFeatures.ByTriggerType("DELAYED_RESPINS").FirstOrDefault() != null)
            {
                secondNewShowSpecialFeaturesTimingDecision = true;
            }

            // Both conditions are required; a bonus-buy win alone, or delayed respins alone,
            // returns false.
            return firstNewShowSpecialFeaturesTimingDecision && secondNewShowSpecialFeaturesTimingDecision;
        }
    }
}
