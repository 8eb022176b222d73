/*
 * Widget service contract: tracks whether widget registration is open, with events for opening and
 * closing, holds the added widget facade, and shows the widget from a challenge repository or
 * disables it.
 */
namespace BRITEVEX.CasinoGuard.Service.Interface
{
    using System;
    using BRITEVEX.CasinoGuard.Widget.Presenter;

    public interface ICasinoGuardWidgetService
    {
        event Action WidgetRegistrationOpened;
        event Action WidgetRegistrationClosed;

        bool IsWidgetRegistrationOpened { get; }

        CasinoGuardWidgetFacade WidgetFacade { get; }

        bool WidgetCreated { get; }

        void AddWidget(CasinoGuardWidgetFacade facade);

        void ShowWidget(CasinoGuardChallengeRepository repository);

        void DisableWidget();
    }
}
