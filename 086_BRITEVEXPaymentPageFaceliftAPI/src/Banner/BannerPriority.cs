/*
 * Defines banner priority levels; only InApp exists, with value zero.
 */
namespace BRITEVEX.PaymentPageFacelift.API.Banner
{
    public enum BannerPriority
    {
        InApp = 0
    }
}
