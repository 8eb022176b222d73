/*
 * Booster colors with None at zero, and vault states from Closed to Moved.
 */
namespace BRITEVEX.SlotoBossSocialBonus.GameContainer.Models
{
    public enum SlotoBossBoosterType
    {
        None,
        Blue,
        Green,
        Red
    }

    public enum VaultState
    {
        Closed,
        Selected,
        Opened,
        Moved
    }
}
