/*
 * Wraps one server booster record in read-only fields. The BoosterTypeMap indexer turns the type
 * string into a booster type and throws for any string it lacks.
 */
using BRITEVEX.SlotoBossSocialBonus.GameContainer.Dtos;

namespace BRITEVEX.SlotoBossSocialBonus.GameContainer.Models {
	public class SlotoBossBooster {
		public readonly int VaultId;
		public readonly SlotoBossBoosterType Type;
		public readonly bool IsApplied;

		public SlotoBossBooster(SlotoBossBoosterDto dto) {
			VaultId = dto.itemId;
			Type = SlotoBossSocialBonusConstants.BoosterTypeMap[dto.type];
			IsApplied = dto.applied;
		}
	}
}
