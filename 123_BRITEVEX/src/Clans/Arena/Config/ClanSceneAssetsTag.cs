/*
 * Holds constant string tags for clan scene assets: popups, a reward page, a widget, an animation
 * and lobby banners. Because they are const, the values are copied into calling code at compile
 * time, so changing one needs a rebuild of every assembly that uses it.
 */
namespace BRITEVEX.Clans.Arena.Config
{
    public static class ClanSceneAssetsTag
    {
        /// <summary>
        /// Tag for the clan reward page, kept apart from the popup tags below.
        /// </summary>
        public const string ClanRewardPage = "clan_reward_page";

        /// <summary>
        /// Popup tags; every value is written in lower snake case.
        /// </summary>
        public const string ClansWelcomePopup = "clans_welcome_popup";
        public const string ClanCreatingPopup = "clan_creating_popup";
        public const string ClanSearchingPopup = "clan_searching_popup";
        public const string ClanCreatingGreatPopup = "clan_creating_great_popup";
        public const string JoinClanErrorPopup = "join_clan_error_popup";
        public const string ClanLobbyPopup = "clan_lobby_popup";
        /// <summary>
        /// The value is clan_tutorial, without the _popup ending that the member name and the other
        /// popup tags suggest, so match it exactly as written.
        /// </summary>
        public const string ClanTutorialPopup = "clan_tutorial";

        public const string ClanLeaguePointsAnimation = "clan_league_points_animation";

        public const string ClanChestCycleFinishPopup = "clan_chest_cycle_finish_popup";

        public const string ClanStatusMessagePopup = "clan_status_message_popup";
        public const string ClanEligibilityPopup = "clan_eligibility_popup";
        
        public const string ClanWidget = "clan_widget";

        /// <summary>
        /// The value uses the plural questions, while the member name is singular.
        /// </summary>
        public const string ClanQuestionPopup = "clan_questions_popup";
        /// <summary>
        /// The value runs the words together as invitejoin, unlike the member name.
        /// </summary>
        public const string ClanInviteJoinPopup = "clan_invitejoin_popup";
        
        /// <summary>
        /// Banner tags for the clan lobby: image, birthday and challenge.
        /// </summary>
        public const string ClanLobbyImageBanner = "clan_lobby_image_banner";
        public const string ClanLobbyBirthdayBanner = "clan_lobby_birthday_banner";
        public const string ClanLobbyChallengeBanner = "clan_lobby_challenge_banner";
    }
}
