/*
 * Wraps a snapshot in the core mini-game models. Click models report Result once the game is over
 * and Progress otherwise, while start models always report Progress.
 */
using BRITEVEX.MinigameCore.Dto;

namespace BRITEVEX.SlotoBossSocialBonus.GameContainer.Models {
	public class SlotoBossSocialBonusClickModel : MiniGameClickModel {
		public readonly SlotoBossData Data;

		public SlotoBossSocialBonusClickModel(SlotoBossData data) : base(data.GameOver
			? MiniGameClickState.Result
			: MiniGameClickState.Progress) {
			Data = data;
		}
	}

	public class SlotoBossSocialBonusStartModel : MiniGameStartModel {
		public readonly SlotoBossData Data;

		public SlotoBossSocialBonusStartModel(SlotoBossData data) : base(MiniGameStartState.Progress) {
			Data = data;
		}
	}
}
