/*
 * Store bonus area with collect button and coin icon nodes, plain and promo amount display, a
 * collected state and a click event.
 */
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Scene.V3;

namespace BRITEVEX.PaymentPageFacelift.View.StoreBonus
{
    public interface IPaymentPageStoreBonusArea
    {
        event System.Action CollectStoreBonusClicked;

        AbstractNode CollectButton { get; }
        ContainerNode CoinIcon { get; }

        void ShowStoreBonus(double amount);

        void ShowStoreBonusWithPromo(double amount, double multiplier);

        void ShowCollectedState();

        /// <summary>
        /// Takes the coins animation as an Action and returns a Task to await.
        /// </summary>
        Task StartCollectStoreBonusAnimation(System.Action coinsAnimationAction);
    }
}
