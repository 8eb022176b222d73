/*
 * Extends the core click model with the Ruby vs Pearl round data, which is fixed at construction
 * together with the click state.
 */
using BRITEVEX.MinigameCore.Dto;

namespace BRITEVEX.RubyVsPearlFreeSpinsGame.GameContainer.Data
{
	public class RubyVsPearlFreeSpinsMiniGameClickModel : MiniGameClickModel
	{
		public readonly RubyVsPearlMiniGameData MiniGameData;

		public RubyVsPearlFreeSpinsMiniGameClickModel(MiniGameClickState state, RubyVsPearlMiniGameData miniGameData)
			: base(state)
		{
			MiniGameData = miniGameData;
		}
	}
}
