namespace BRITEVEX.PlayerProfile.Api.Dto
{
    /// <summary>
    /// Reply of the "info" endpoint: a profile name with its sub-features.
    /// </summary>
    public class PlayerProfileDto
    {
        public string name;
        public PlayerProfileSubFeatureDto[] subFeatures;
    }
}
