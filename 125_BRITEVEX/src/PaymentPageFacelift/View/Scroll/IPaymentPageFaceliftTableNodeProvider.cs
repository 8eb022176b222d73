/*
 * Internal provider of the scroll TableNode, a booster separator column index and scroll sizing
 * that takes a banner offset.
 */
using Monosyne.Scene.V3.Widgets;

namespace BRITEVEX.PaymentPageFacelift.View.Scroll
{
    internal interface IPaymentPageFaceliftTableNodeProvider
    {
        TableNode TableNode { get; }

        int GetBoosterSeparatorColumn();

        void SetupScrollSizes(Monosyne.Scene.V3.ContainerNode scrollContainer, int bannerOffset);
    }
}
