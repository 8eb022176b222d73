/*
 * Describes one vault by its fixed id, its derived state, the multiplier revealed in it and any
 * booster placed on it.
 */
namespace BRITEVEX.SlotoBossSocialBonus.GameContainer.Models {
	public class SlotoBossVault {
		public readonly SlotoBossMultiplier Multiplier;

		/// <summary>
		/// False for closed vaults, which carry no multiplier, and for zero or negative values.
		/// </summary>
		public bool HasMultiplier => Multiplier != null && Multiplier.Value > 0;
		
		public readonly int Id;

		public readonly VaultState State;

		public readonly SlotoBossBooster Booster;

		public SlotoBossVault(int index, VaultState state, SlotoBossMultiplier multiplier, SlotoBossBooster booster) {
			Id = index;
			State = state;
			Multiplier = multiplier;
			Booster = booster;
		}
	}
}
