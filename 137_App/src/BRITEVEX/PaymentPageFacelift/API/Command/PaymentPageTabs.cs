namespace BRITEVEX.PaymentPageFacelift.API.Command
{
    /// <summary>The tab the payment page opens on (VideoBundlesOnly: only the video bundles).</summary>
    public enum PaymentPageTabs
    {
        Default,
        VideoBundlesOnly
    }
}
