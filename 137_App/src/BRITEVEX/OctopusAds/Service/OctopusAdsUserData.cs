namespace BRITEVEX.OctopusAds.Service
{
    /// <summary>
    /// What the mediation SDK is told about the player: the user and job ids and the personalized-ads consent state
    /// (whether the player enabled personalized ads, was asked, and is in the segment that is asked).
    /// </summary>
    public class OctopusAdsUserData
    {
        public string UserId { get; set; }
        public string JobId { get; set; }
        public bool PersonalizedAdsEnabled { get; set; }
        public bool PersonalizedAdsPopupShown { get; set; }
        public bool PersonalAdsSegmentEnabled { get; set; }
    }
}
