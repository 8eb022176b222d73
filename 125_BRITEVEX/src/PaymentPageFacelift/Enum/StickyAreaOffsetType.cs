/*
 * Offset kinds None 0, Banner 1 and Offer 2, passed to GetStickyAreaOffset on the popup.
 */
namespace BRITEVEX.PaymentPageFacelift.Enum
{
    public enum StickyAreaOffsetType
    {
        None,
        Banner,
        Offer,
    }
}
