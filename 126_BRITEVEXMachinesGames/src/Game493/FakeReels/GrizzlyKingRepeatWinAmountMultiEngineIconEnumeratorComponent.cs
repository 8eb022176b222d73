/*
 * Supplies icon replacements and win multipliers for this game's fake reels on top of the
 * cash-slot repeat-win enumerator. Total-bet segmentation events for PROGRESSIVE_FEATURE_493 are
 * stored in a field. Those are the only events kept from the base handler. The stored segment then
 * decides whether icon 17 stays itself or becomes a random id from HiLowIconIds. Multipliers come
 * from a remapped icon, from the base, or from the response's external bonus win or progressive
 * prize pool. Replacement ids depend on external bonus, super coin grab and reels mode.
 */
namespace BRITEVEX.Machines.Games.Game493.FakeReels
{
    // using AnimationAction.TweenProperties; (a namespace the program does not hold; nothing of it is used here)

    using Core.Controllers.Infra.Events;

    using Machines.Networking.Model;

    using Machines.Slots.Components;
    using Machines.Slots.Components.MultiEngine;
    using Machines.Slots.Components.Segmentation;

    using Machines.Slots.Games.Common.CashSlotComponents.FakeReels;
    using Machines.Slots.Games.Common.CompositeTotalBet.Contracts;
    // using Machines.Slots.Games.Common.SlotBaseGame.FakeReel; (a namespace the program does not hold; nothing of it is used here)
    // using Machines.Slots.Games.Common.SlotBaseGame.FakeReelsModel; (a namespace the program does not hold; nothing of it is used here)

    using Monosyne;

    using System;
    using System.Collections.Generic;
    using System.Linq;

    internal class GrizzlyKingRepeatWinAmountMultiEngineIconEnumeratorComponent : CashSlotRepeatWinAmountMultiEngineIconEnumeratorComponent
    {
        /// <summary>
        /// Holds the enum's default value until the first matching segmentation event arrives.
        /// </summary>
        private SegmentationTotalBetChangedState _segmentationState;
        private readonly Random _random;
        public GrizzlyKingRepeatWinAmountMultiEngineIconEnumeratorComponent(Game game, MultiEngineReelConfigComponent configComponent, MultiEngineResponseHolderComponent responseHolder, BetManager betManager, MultiEngineIconModelComponent iconModelComponent, MultiEngineIconRenderObjectComponent iconRenderObjectComponent, ICompositeTotalBet totalBetComponent) : base(game, configComponent, responseHolder, betManager, iconModelComponent, iconRenderObjectComponent, totalBetComponent)
        {
            _random = game.Random;
        }

        protected override bool HandleEvent(IEvent e)
        {
            // A matching segment event is stored and false is returned without calling the base
            // handler; all other events go to the base.
            if (SegmentationTotalBetChangedEvent.TryGetSegmentState(e, "PROGRESSIVE_FEATURE_493", out SegmentationTotalBetChangedState bd))
            {
                _segmentationState = bd;
                return false;
            }

            return base.HandleEvent(e);
        }

        /// <summary>
        /// Checks run in order. First, an icon listed in NoWinMultiplierIconIds uses the base
        /// multiplier of the icon it maps to. Next, an icon in FastCashIconRegularIndexes uses its
        /// own base multiplier. Every other icon gets the repeat-win multiplier.
        /// </summary>
        protected override double GetMultiplier(int reelId, int iconId)
        {
            if (GrizzlyKingConstants.NoWinMultiplierIconIds.ContainsKey(iconId))
            {
                return base.GetMultiplier(reelId, GrizzlyKingConstants.NoWinMultiplierIconIds[iconId]);
            }

            if (FastCashIconRegularIndexes.Contains(iconId))
            {
                return base.GetMultiplier(reelId, iconId);
            }

            return CalculateRepeatWinMultiplier();
        }

        /// <summary>
        /// With an external bonus reward, the multiplier is the first
        /// EXTERNAL_GAME_COMBINATIONWINAMOUNT value of the RESPIN feature state divided by the
        /// current total bet; for example, 500 over a bet of 50 gives 10. An empty value list gives
        /// 0 before the division.
        /// </summary>
        private double CalculateRepeatWinMultiplier()
        {
            if (GrizzlyKingUtils.HasExternalBonusReward(CurrentResponse))
            {
                return ((List<double>)CurrentResponse.FeatureStates
                    .FirstOrDefault(s => s.FeatureType == "RESPIN")
                    .Values.FirstOrDefault(value => value.name == "EXTERNAL_GAME_COMBINATIONWINAMOUNT").value)
                    .FirstOrDefault() / TotalBetComponent.CurrentTotalBet;
            }

            // Without an external bonus, the progressive accumulated prize pool read with argument
            // 0 is used directly as the multiplier.
            return CurrentResponse.Progressive.GetProgressAccumulatedPrizePool(0);
        }

        /// <summary>
        /// Icon 17 is handled first, so the forced 55 and the reels-mode rule never apply to it.
        /// </summary>
        protected override int GetIconToReplace(int engineIndex, int iconId)
        {
            if (iconId == 17)
            {
                return GetProgressiveReplacedIconId();
            }

            // Either an external bonus reward or a super coin grab forces id 55 for every icon
            // other than 17.
            if (GrizzlyKingUtils.HasExternalBonusReward(CurrentResponse) ||
                GrizzlyKingUtils.IsSuperCoinGrab(CurrentResponse))
            {
                return 55;
            }

            // In reels mode 1 the id depends on the prize pool: a pool of 1 or more gives 55, and
            // 0.5 gives 53.
            if (CashReelsModeIdSelector.GetActualReelsModeId(CurrentResponse) == 1)
            {
                return CurrentResponse.Progressive.GetProgressAccumulatedPrizePool(0) >= 1 ? 55 : 53;
            }

            return base.GetIconToReplace(engineIndex, iconId);
        }

        private int GetProgressiveReplacedIconId()
        {
            // Segment1 and Segment3 keep icon 17 as is; any other segment, including the default
            // before any event, picks a random id.
            if (_segmentationState == SegmentationTotalBetChangedState.Segment1
                || _segmentationState == SegmentationTotalBetChangedState.Segment3)
            {
                return 17;
            }

            return GetRandomFlyReplaceIconId();
        }

        private int GetRandomFlyReplaceIconId()
        {
            // Random.Next's upper bound is exclusive, so passing the length lets every entry be
            // picked; e.g. five ids give indexes 0 to 4.
            return GrizzlyKingConstants.HiLowIconIds[_random.Next(GrizzlyKingConstants.HiLowIconIds.Length)];
        }

        /// <summary>
        /// Icon 17 is always marked for update, in addition to whatever the base accepts.
        /// </summary>
        protected override bool CheckIconIdToUpdate(int iconId)
        {
            return iconId == 17 || base.CheckIconIdToUpdate(iconId);
        }
    }
}
