/*
 * Remote asset tags for stamp card screens: free stamps tutorial, indication, reward, mini game,
 * error and feature info popup, stored as lowercase snake case strings.
 */
namespace BRITEVEX.StampCards
{
    public static class StampCardsRemoteAssetsTag
    {
        public const string StampCardsFreeStampsTutorial = "stamp_card_free_stamps_tutorial";
        public const string StampCardsIndication = "stamp_card_indication";
        public const string StampCardsReward = "stamp_card_reward";
        public const string StampCardsMiniGame = "stamp_card_mini_game";
        public const string StampCardsError = "stamp_card_error";
        public const string StampCardsFeatureInfoPopup = "stamp_card_feature_info_popup";
    }
}
