/*
 * Inventory popup variants; with no explicit values, Regular is 0 and the default.
 */
namespace BRITEVEX.Auctions.View.InventoryConfig
{
    public enum AuctionsInventoryPopupType
    {
        Regular,
        ItemCollected,
        LastItemCollected,
        CompletedChallenge,
        ChallengeProgress
    }
}
