namespace BRITEVEX.OctopusAds.Settings
{
    /// <summary>
    /// The rewarded video mediation settings: the app's id at the mediation SDK.
    /// </summary>
    public interface IOctopusSettings
    {
        string AppId { get; }
    }
}
