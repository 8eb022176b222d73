/*
 * Holds two groups of string tags as const fields: tags for remote prefabs and, in the second
 * class, a tag for scene assets.
 */
namespace BRITEVEX.SlotoCards.Config
{
    public static class SlotoCardsRemoteAssetsTag
    {
        //remote prefabs tags
        public const string CollectiblesFinishPopups = "collectibles_finish_popups";
        public const string SlotoCardsGalleryAlbum = "slotocards_gallery_album";
        public const string SlotoCardsReceived = "slotocards_received";
        public const string SlotoCardsRules = "slotocards_rules";
        public const string HeroesNewPlayersTutorial = "heroes_new_players_tutorial";
        public const string AceChallengeComplete = "ace_challenge_complete";
    }
    
    /// <summary>
    /// Its single tag uses the same lower snake case as the remote tags above.
    /// </summary>
    public static class SlotoCardsSceneAssetsTag
    {
        public const string WallSlotoCards = "wall_sloto_cards";
    }
}
