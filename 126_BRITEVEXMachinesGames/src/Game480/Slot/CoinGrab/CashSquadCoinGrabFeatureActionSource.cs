/*
 * Adjusts the shared coin grab feature's presentation for this game. The end popup reports the
 * rounded total win together with the active game field, and the logo step does nothing. Win names
 * get a "_big" suffix for big icons, and the grand jackpot id is taken from the active game field.
 * It relies on the data builder producing CashSquadCoinGrabFeatureDto and
 * BigIconScatterBucksWinInfos, since both are cast without checks.
 */
namespace BRITEVEX.Machines.Games.Game480.Slot.CoinGrab
{
    using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.CoinsGrabFeature;
    using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent;
    using System;
    using Slots.Games.Common.Features.Dto;
    using Slots.Games.Common.Features.FeatureEvent;
    using Monosyne.Actions.Interval;

    internal class CashSquadCoinGrabFeatureActionSource : CoinsGrabFeatureActionSource
    {
        public CashSquadCoinGrabFeatureActionSource()
            : base(false)
        {
        }

        protected override AbstractIntervalAction ShowEndPopupAction(double totalWinAmount, IFeatureBuilderViewInfo featureBuilderViewInfo, IFeatureModelDto data)
        {
            // The cast throws InvalidCastException if the current view DTO is any other type.
            var dto = (CashSquadCoinGrabFeatureDto)featureBuilderViewInfo.CurrentFeatureViewDto;
            return new ShowPopupAction(
                "ShowWinCoinGrabPopupEvent",
                this.SlotEventDispatcher,
                new Popups.CashSquadReelsJackpotShowPopupEventInfo(
                    jackpotIndex: -1,
                    prizePool: Math.Round(totalWinAmount),
                    activeGameField: dto.ActiveGameField),
                true,
                false);
        }

        protected override AbstractIntervalAction SetLogoBaseGameState(string state)
        {
            // A zero-duration empty action leaves the base game's logo state unchanged while still
            // giving the sequence an action to run.
            return new EmptyIntervalAction(0);
        }

        protected override string GetNameByPosition(Slots.Games.Common.Features.Dto.Icons.ReelLinePositionIconInfo iconInfo, ScatterBucksWinInfos winInfos)
        {
            // The cast holds for wins made by
            // CashSquadCoinGrabFeatureDataBuilder.CreateScatterBucksWinInfos; for a big icon a
            // base name N becomes N_big.
            if (((BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.CoinsGrabFeature.BigIcons.BigIconScatterBucksWinInfos)winInfos).IsBigIcon)
            {
                return $"{base.GetNameByPosition(iconInfo, winInfos)}{"_big"}";
            }
            else
            {
                return base.GetNameByPosition(iconInfo, winInfos);
            }
        }

        protected override int GetGrandJackpotId(CoinsGrabFeatureDto dto)
        {
            // The active game field number doubles as the grand jackpot id, so field 2 maps to
            // jackpot id 2.
            return ((CashSquadCoinGrabFeatureDto)dto).ActiveGameField;
        }
    }
}
