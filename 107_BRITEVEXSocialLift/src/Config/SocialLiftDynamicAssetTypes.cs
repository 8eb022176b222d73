/*
 * Holds string keys for dynamically loaded social-lift assets and settings. The values mix
 * PascalCase and snake_case, so callers must use these constants rather than retyping the keys.
 */
namespace BRITEVEX.SocialLift.Config
{
    public class SocialLiftDynamicAssetTypes
    {
        public const string EmojiPanel = "Emoji";
        public const string EmojiUrl = "EmojiUrl";
        public const string GameConfig = "social_lift_game_id_";
        public const string BackgroundUrl = "background_url";
        public const string ScreenUrl = "screen_url";
        public const string SlotsTeams = "slots_teams";
        public const string RoomMapConfig = "room_map_config";
        public const string ProgressType = "progress_type";
        public const string LoadingImageType = "loading_image_type";
    }
}
