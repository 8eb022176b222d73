namespace BRITEVEX.PlayerProfile.Trophies.UI
{
    /// <summary>The remote asset tags of the trophies page.</summary>
    public static class TrophiesProfileAssetTag
    {
        public const string TrophiesPage = "player_profile_trophies";
    }
}
