/*
 * Builds a user state with one final milestone at max points, with id 0 and null rewards. The
 * milestone counts as achieved only when current points equal max exactly; otherwise it is the
 * next to reach.
 */
using BRITEVEX.SlotoCardsV2.StarterKit.Interactor;
using BRITEVEX.SlotoCardsV2.StarterKit.Model.Models;

namespace BRITEVEX.SlotoCardsV2.StarterKit.Model.ModelBuilders
{
	internal class StarterKitUserStateRecompletionModelBuilder : IStarterKitUserStateRecompletionModelBuilder
	{
		private readonly IStarterKitConfig _config;

		public StarterKitUserStateRecompletionModelBuilder(IStarterKitConfig config)
		{
			_config = config;
		}

		public StarterKitUserStateModel Build(int currentPoints, int maxPoints, string assetId)
		{
			// Equality decides, so points above max count as not achieved.
			var milestone = new StarterKitMilestoneModel(maxPoints, assetId, null, 0,
				isAchieved: currentPoints == maxPoints, isLastAchieved: currentPoints == maxPoints,
				isNextToAchieve: currentPoints != maxPoints, isFinal: true);
			return new StarterKitUserStateModel(currentPoints, maxPoints, assetId, new[] {milestone});
		}
	}
}
