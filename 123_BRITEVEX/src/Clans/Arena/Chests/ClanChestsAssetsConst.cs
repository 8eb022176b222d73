/*
 * String keys for clan chests content. Each value equals its constant's name, with two exceptions:
 * UpperClanChestsLobbyTooltip holds "UpperClanLobbyTooltip", and ClanChestsDynamicSkusAssetId
 * holds "ClanChestsDynamicSkus", without the AssetId suffix.
 */
namespace BRITEVEX.Clans.Arena.Chests
{
    public static class ClanChestsAssetsConst
    {
        public const string ChestLocked = "ChestLocked";
        public const string ChestUnLocked = "ChestUnLocked";
        public const string UpperClanChestsLobbyTooltip = "UpperClanLobbyTooltip";
        public const string ClanChestName = "ClanChestName";
        public const string RewardPageHeaderLineOne = "RewardPageHeaderLineOne";
        public const string ChestReachedTitle = "ChestReachedTitle";
        public const string ChestReachedDescription = "ChestReachedDescription";
        public const string RewardPageChestDescription = "RewardPageChestDescription";
        public const string RewardPageChestBenefitImage = "RewardPageChestBenefitImage";

        public const string ClanChestsDynamicSkusAssetId = "ClanChestsDynamicSkus";
    }
}
