namespace BRITEVEX.CasinoGuard.Raid.Presenter.Interface
{
    using BRITEVEX.Presenters.Presenter;

    public interface ICasinoGuardRaidAlertPopup : IPresenterView
    {
        void ClosePopup();
    }
}
