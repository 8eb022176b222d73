/*
 * Holds string tags that name groups of social-lift assets, plus one format pattern.
 */
namespace BRITEVEX.SocialLift.Config
{
    public class SocialLiftAssetsTag
    { 
        public const string SocialLiftRoom = "social_lift_room";
        public const string SocialLiftCharacters = "social_lift_characters";
        public const string SocialLiftLoading = "social_lift_loading";
        public const string SocialLiftInactiveState = "social_lift_inactive_state";
        public const string SocialLiftCharacterSelection = "social_lift_character_selection";
        public const string SocialLiftInformationScreen = "social_lift_information_srceen";
        public const string SocialLiftEmoji = "social_lift_emoji";

        /// <summary>
        /// The {0} slot is filled with string.Format; for example, formatting with 3 gives
        /// "social_room_progress_3".
        /// </summary>
        public const string SocialRoomProgressPattern = "social_room_progress_{0}";

    }
}
