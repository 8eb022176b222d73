/*
 * Holds one multiplier's id, value and active flag, built either from a server record or, for
 * vault contents, from a bare id and value.
 */
using BRITEVEX.SlotoBossSocialBonus.GameContainer.Dtos;

namespace BRITEVEX.SlotoBossSocialBonus.GameContainer.Models {
	public class SlotoBossMultiplier {
		public readonly bool IsActive;
		public readonly int Id;
		public readonly double Value;

		public SlotoBossMultiplier(MultiplierInfoDto dto) {
			IsActive = dto.active;
			Id = dto.id;
			Value = dto.value;
		}

		/// <summary>
		/// Multipliers built this way are never active.
		/// </summary>
		public SlotoBossMultiplier(int id, double value) {
			Id = id;
			Value = value;
			IsActive = false;
		}
	}
}
