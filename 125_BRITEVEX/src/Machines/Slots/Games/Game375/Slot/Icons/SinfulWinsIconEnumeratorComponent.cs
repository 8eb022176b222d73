/*
 * Builds the reels shown before the first spin. It takes the start-view reels source and runs a
 * replace command over it with the ids {1, 2}, SinfulWinsConstants.HiLowIconIds and the
 * component's Random. It then returns the same list, which the command changed in place.
 */
using System.Collections.Generic;
using Monosyne;
using BRITEVEX.Machines.Slots.Components.FakeReels;
using BRITEVEX.Machines.Slots.Components.Promotions;
using BRITEVEX.Machines.Slots.Games.Common.Commands;
using BRITEVEX.Machines.Slots.Games.Common.BetRanges.Contracts;

namespace BRITEVEX.Machines.Slots.Games.Game375.Slot.Icons
{
    public class SinfulWinsIconEnumeratorComponent : FakeReelsIconEnumeratorComponent
    {
		public SinfulWinsIconEnumeratorComponent(Game game, PromotionsRepositoryComponent promotionEnabledProvider, IBetRange betRange) :
			base(game, promotionEnabledProvider, betRange)
		{ }

		protected override List<List<int>> GetInitialReels()
		{
			var reels = FakeReelsConfig.ReelsConfigProvider.GetStartViewReelsSource();
            var replaceCommand = new ReplaceTwoDimentionalListElementsCommand(reels, new[] { 1, 2 }, SinfulWinsConstants.HiLowIconIds, Random);
			replaceCommand.Execute();
			return reels;
		}
	}
}
