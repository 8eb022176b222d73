// Written from the program's callers: BRITEVEX.Shared.ExtraPicksIndication.Service.AssetType is named by 047's buy handler
// (the option id it asks the extra picks indication for) and held by no file; its number is not in the tree.
namespace BRITEVEX.Shared.ExtraPicksIndication.Service
{
    public enum AssetType
    {
        /// <summary>Extra picks that stay with the player (given with a payment).</summary>
        StickyExtraPick = 1
    }
}
