/*
 * Holds one constant: the asset tag for the momentum arena view.
 */
namespace BRITEVEX.Dashes.Momentum {
	public class DashesMomentumAssetsTags {
		public const string ArenaView = "dashes_momentum_arena_view";
	}
}
