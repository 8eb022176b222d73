/*
 * Raid updates view: one call per saved state (all, some, none), a jar count, coins as text,
 * coins-only or SKU layouts for previous and current rewards, and a container node for each.
 */
namespace BRITEVEX.CasinoGuard.Raid.Presenter.Interface
{
    using Monosyne.Scene.V3;
    using BRITEVEX.Presenters.Presenter;

    public interface ICasinoGuardRaidUpdatesView : IPresenterView
    {
        void SavedAllState();

        void SavedSomeState();

        void SavedNoneState();

        void SetJarsCount(int count);

        void SetWasCoinsAmount(string coins);

        void SetPreviousWithSkus();

        void SetPreviousWithOnlyCoins();

        void SetCurrentRewardsWithSkus();

        void SetCurrentRewardsOnlyCoins();

        ContainerNode WasIconContainer { get; }
        ContainerNode CurrentIconContainer { get; }
    }
}
