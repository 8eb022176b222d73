/*
 * Supplies the regular challenges arena asset settings: a fixed tag, two fixed image keys, and
 * asset keys read from the service storage's current challenge on each access. When no challenge
 * is current, the keys are the Empty challenge's empty array.
 */
namespace BRITEVEX.Dashes.RegularChallenges.Assets {
	using Common.Assets;
	using Service;

	public class DashesRegularChallengesAssetsConfiguration : IDashesAssetsConfiguration {
		readonly IDashesRegularChallengesService _challengesService;

		public DashesRegularChallengesAssetsConfiguration(IDashesRegularChallengesService challengesService) {
			this._challengesService = challengesService;
		}
		
		public DashesFeatureAsset Asset => DashesFeatureAsset.Arena;
		
		public string AssetTag => "dashes_regular_challenges_arena_view";

		public string[] AssetKeys => _challengesService.ChallengesStorage.CurrentChallenge.AssetKeys;
		public string[] AssetImageKeys => new[] {
			"arena_gift_box",
			"icon_gift_box"
		};
	}
}
