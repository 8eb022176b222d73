/*
 * Groups the string constants used as tags by the mascot feature. Because they are const, their
 * values are compiled into each place that reads them.
 */
namespace BRITEVEX.ClansMascot.Character.Config
{
    internal class ClansMascotAssetsTag
    {
        public const string ClansMascotErrorPopupTag = "clans_mascot_error_popup";
        
        public const string ClansTutorialMascotTag = "clans_mascot_tutorial";
        public const string ClansMascotByeTutorialTag = "clans_mascot_bye_tutorial";
        
        public const string ClansMascotTag = "clans_mascot_in_clan_lobby";
        
        public const string ClansMascotSpaceshipTag = "clans_mascot_spaceship";
        public const string ClansMascotCharacterTag = "clans_mascot_character";
        
        /// <summary>
        /// From here on the values use the "clan_mascot_" prefix instead of "clans_mascot_"; a
        /// lookup must use the exact string.
        /// </summary>
        public const string ClanMascotItemsPageTag = "clan_mascot_items_page";
        public const string ClanMascotItemsTag = "clan_mascot_items";
        public const string ClanMascotItemReceivedTag = "clan_mascot_item_received";
        public const string ClanMascotXpReceivedTag = "clan_mascot_xp_received";
        
        public const string ClanMascotMyClanLobby = "clan_mascot_my_clan_lobby";
        public const string ClanMascotPreviewLobby = "clan_mascot_preview_lobby";
    }
}
