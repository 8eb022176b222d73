namespace BRITEVEX.PaymentPageFacelift.API.Command
{
    /// <summary>
    /// The tab the payment page opens on (VideoBundlesOnly: only the video bundles); the page scrolls to its comfort
    /// zone, its boosters or its gems.
    /// </summary>
    public enum PaymentPageTabs
    {
        Default,
        VideoBundlesOnly,
        ComfortZone,
        Boosters,
        Gems
    }
}
