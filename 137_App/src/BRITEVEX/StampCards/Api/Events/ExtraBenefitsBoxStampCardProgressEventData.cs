using System.Threading;
using BRITEVEX.Payments.API.Model;
using Monosyne.Scene.V3;

namespace BRITEVEX.StampCards.Api.Events
{
    /// <summary>
    /// The extra benefits box asks the stamp cards to show their progress in it ("StampCards"/"InitStampsExtraBenefitsBox"):
    /// the box's container, the payment page's type, and the token that ends the request with the box.
    /// </summary>
    public class ExtraBenefitsBoxStampCardProgressEventData
    {
        public ExtraBenefitsBoxStampCardProgressEventData(ContainerNode containerNode, PaymentPageType paymentPageType, CancellationToken stopToken)
        {
            ContainerNode = containerNode;
            PaymentPageType = paymentPageType;
            StopToken = stopToken;
        }

        public ContainerNode ContainerNode { get; }

        public PaymentPageType PaymentPageType { get; }

        public CancellationToken StopToken { get; }
    }
}
