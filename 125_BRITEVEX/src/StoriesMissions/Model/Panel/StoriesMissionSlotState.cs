/*
 * Immutable flag telling whether the slot is currently in free spins.
 */
namespace BRITEVEX.StoriesMissions.Model.Panel {
    public class StoriesMissionSlotState {
        public readonly bool IsFreeSpins;
        
        public StoriesMissionSlotState(bool isFreeSpins) {
            IsFreeSpins = isFreeSpins;
        }
    }
}
