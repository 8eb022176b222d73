namespace BRITEVEX.PlayerProfile.Stash.Model.Dto.StarterKit
{
    /// <summary>
    /// A starter kit's artwork: its own asset pack (the kit's images, "case_big" and "case_small") and the pack of the
    /// cards it gives ("card_" and the card's kind).
    /// </summary>
    public class StarterKitClientInfoDto
    {
        public string assetId;
        public string parentAssetId;
    }
}
