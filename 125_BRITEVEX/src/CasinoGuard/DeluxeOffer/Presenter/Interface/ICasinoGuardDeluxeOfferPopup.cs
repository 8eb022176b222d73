/*
 * Deluxe offer popup contract. It raises four parameterless events, exposes two container nodes
 * for extra benefits and flying coins, and mixes synchronous setters with cancellable awaited
 * animation steps. Coin values and costs are doubles, the jar count is an int, and the inner
 * circle discount is a double percent.
 */
namespace BRITEVEX.CasinoGuard.DeluxeOffer.Presenter.Interface
{
    using System;
    using System.Threading;
    using System.Threading.Tasks;
    using Monosyne.Scene.V3;
    using BRITEVEX.Presenters.Presenter;

    public interface ICasinoGuardDeluxeOfferPopup : IPresenterView
    {
        event Action ShowOfferEvent;
        event Action BuyClicked;
        event Action CloseClicked;
        event Action SkipJarsClicked;

        ContainerNode ExtraBenefitsBoxContainer { get; }
        ContainerNode CoinsFlyContainer { get; }

        void SetJars(int jars);
        void SetZeroJars();
        void AnimateCoinsOnce();
        void SetCost(double cost);
        Task ShowOffer(CancellationToken token);
        Task JarFly(CancellationToken token);
        Task LastJarFly(CancellationToken token);
        Task ShowFullOffer(CancellationToken token);
        void ClosePopup();
        void AnimateCoins();
        void SetCoinsMore(double coins);
        Task ShowAreYouSure(CancellationToken token);
        void SetAreYouSureCoins(double coins);
        void DisableAllTouches();
        void SetInnerCircleDiscount(double innerCircleDiscountPercent);
        void ShowInnerCircle();
    }
}
