/*
 * Builds the icon enumerator for the fake reels from the slot's columns, rows and symbols, and
 * passes it the ScatterIcon field. The enumerator draws regular symbols at random between the
 * LowestRegularIcon and HighestRegularIcon fields.
 */
using System;
using Monosyne;
using ReelsEngine;
using BRITEVEX.Machines.Slots.Components.FakeReels;
using BRITEVEX.Machines.Slots.Components.Promotions;
using BRITEVEX.Machines.Slots.Games.Common.BetRanges.Contracts;

namespace BRITEVEX.Machines.Games.Game374.Slot.FakeReels
{
    internal class MedusaIconEnumeratorComponent : FakeReelsIconEnumeratorComponent
    {
        public int ScatterIcon;
        public int LowestRegularIcon;
        public int HighestRegularIcon;

        public MedusaIconEnumeratorComponent(Game game,
            PromotionsRepositoryComponent promotionEnabledProvider,
            IBetRange betRange)
            : base(game, promotionEnabledProvider, betRange)
        {
        }

        protected override IIconEnumerator CreateIconEnumerator()
        {
            return new MedusaSymbolEnumerator(Params.SlotColumns,
                Params.SlotRows,
                Params.Symbols,
                _ => Random.Next(LowestRegularIcon, HighestRegularIcon),
                ScatterIcon);
        }
    }
}
