/*
 * Holds string constant tags for the Silver Lion tap game's offer popup, confirmation popup, and
 * its regular, premium and error game assets.
 */
namespace BRITEVEX.SilverLion
{
    public class SilverLionTapGameAssetsTags
    {
        public const string PlayGameOfferPopup = "silver_lion_play_offer_popup";
        public const string AreYouSurePopup = "silver_lion_are_you_sure_popup";
        public const string SilverLionTapsGame = "silver_lion_game_2_0";
        public const string SilverLionTapsGamePremium = "silver_lion_game_2_0_premium";
        public const string SilverLionTapsGameError = "silver_lion_game_2_0_error";
    }
}
