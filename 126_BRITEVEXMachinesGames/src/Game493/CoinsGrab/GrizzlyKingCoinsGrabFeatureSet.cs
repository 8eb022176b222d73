/*
 * Wires this game's coin-grab feature set to its custom parts. The base delayed-personal-jackpot
 * feature set supplies the formatter, the empty jackpot indexes and the personal jackpot config.
 * The overrides hand these to the game's action source and data builder, whose dto and popup types
 * match each other.
 */
namespace BRITEVEX.Machines.Games.Game493.CoinsGrab
{
    using BRITEVEX.Machines.Slots.Components.PersonalJackpots;
    using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
    using System.Collections.Generic;

    using Slots.Games.Common.Features.Builders;

    using Machines.Slots.Games.Common.CashSlotComponents.CoinsGrabFeature.DelayPersonalJackpots;

    internal class GrizzlyKingCoinsGrabFeatureSet : DelayPersonalJackpotsCoinsGrabFeatureSet
    {
        public GrizzlyKingCoinsGrabFeatureSet(Dictionary<int, PersonalJackpotKeysDto> config) : base(config)
        {
        }

        protected override FeatureActionSourceBase CreateFeatureActionSource()
        {
            // The action source is created with only the formatter, so its isJackpotDelayed stays
            // at the default false.
            return new GrizzlyKingCoinsGrabFeatureActionSource(Formatter);
        }

        protected override FeatureDataBuilderBase CreateFeatureDataBuilder()
        {
            return new GrizzlyKingCoinGrabFeatureDataBuilder(EmptyJpIndexes, Config);
        }
    }
}
