/*
 * Supplies the fake reels with a symbol enumerator sized to the configured reel set, which picks
 * each replacement symbol at random from the Regular-mode replacement source rather than by
 * weight.
 */
using Monosyne;
using ReelsEngine;
using BRITEVEX.Machines.Slots.Components.FakeReels;
using BRITEVEX.Machines.Slots.Components.FakeReels.Config.RulesConfig;
using BRITEVEX.Machines.Slots.Components.Promotions;
using BRITEVEX.Machines.Slots.Games.Common.BetRanges.Contracts;

namespace BRITEVEX.Machines.Slots.Games.Game370.Slot
{
    class FancyCatsIconEnumeratorComponent : FakeReelsIconEnumeratorComponent
    {
        public FancyCatsIconEnumeratorComponent(Game game, PromotionsRepositoryComponent promotionEnabledProvider, IBetRange betRange)
            : base(game, promotionEnabledProvider, betRange)
        {
        }

        protected override IIconEnumerator CreateIconEnumerator()
        {
            var reelSetSize = FakeReelsConfig.ReelsConfigProvider.GetReelSetSize();
            var replacementSource = FakeReelsConfig.ReelsConfigProvider.GetReplacementSource(ReelsModeType.Regular);

            // The replacement source is read once here and captured by the lambda, which ignores
            // its argument and draws an index between 0 and the source's Count for every symbol it
            // replaces. Free-spin mode uses this same Regular-mode source, since no other source
            // is requested.
            var symbolEnumerator = new SymbolEnumerator(
                reelSetSize.Width, 
                reelSetSize.Height, 
                Params.Symbols, 
                _ => replacementSource[Random.Next(0, replacementSource.Count)], 
                indexDeterminant: null, 
                pickWeightedRandom: false);

            return symbolEnumerator;
        }
    }
}
