using Monosyne.Scene.V3;

namespace BRITEVEX.StampCards.Api
{
    /// <summary>The payment page as the stamp cards see it: it shows the stamp card's view in its stamp card place.</summary>
    public interface IPaymentPageStampCards
    {
        void AddStampCard(AbstractNode stampCardView);
    }
}
