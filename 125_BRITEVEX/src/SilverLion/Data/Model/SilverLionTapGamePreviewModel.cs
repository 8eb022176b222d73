/*
 * Read-only id and premium-purchased flag for one existing game, copied one-to-one from its
 * preview DTO.
 */
namespace BRITEVEX.SilverLion.Data.Model
{
    public class SilverLionTapGamePreviewModel
    {
        public readonly string Id;
        public readonly bool IsPremiumRoundPurchased;

        public SilverLionTapGamePreviewModel(string id, bool isPremiumRoundPurchased)
        {
            Id = id;
            IsPremiumRoundPurchased = isPremiumRoundPurchased;
        }
    }
}
