// The program's own SlotoBossOfferItem, held by no file: the user panel compares a player's selected item id with it (the
// keep choice, and the trade choices above it), as the game's constants number the items.
namespace BRITEVEX.SlotoBossSocialBonus.GameContainer.Models
{
    public static class SlotoBossOfferItem
    {
        public const int Keep = SlotoBossSocialBonusConstants.KeepItemId;
    }
}
