/*
 * Builds the data-view binding for the arena scroll table, mapping podium row data to the podium
 * view and ordinary row data to the usual view. Each registered factory creates its view through
 * the UI factory, passes it to the creation callback and hooks the destroy callback to the view's
 * OnDestroy event. This lets the table owner attach handlers per view and detach them when the
 * view goes away.
 */
using System;
using Monosyne.MVC;
using SF.Common.UI.ModelView;
using SF.Common.View;

namespace BRITEVEX.ClansTournaments.ClansTournamentsArena.View.Scroll
{
    public class ClansTournamentsArenaDataViewBindingFactory : IClansTournamentsArenaDataViewBindingFactory
    {
        private readonly IUIFactory _uiFactory;

        public ClansTournamentsArenaDataViewBindingFactory(IUIFactory uiFactory)
        {
            _uiFactory = uiFactory;
        }

        public IDataViewBinding CreateBinding(Action<IClansTournamentsScrollViewBase> onItemViewCreated
            , Action<IClansTournamentsScrollViewBase> onItemViewDestroying)
        {
            DataViewResizableBindingEx viewParams = new DataViewResizableBindingEx();
            viewParams.Bind<ClansTournamentsScrollPodiumViewData, ClansTournamentsPodiumScrollView>();
            viewParams.RegisterViewFactory(() =>
            {
                ClansTournamentsPodiumScrollView view = _uiFactory.Create<ClansTournamentsPodiumScrollView>();
                // The creation callback runs before the view is handed back to the binding, so its
                // handlers are attached before the view is used.
                onItemViewCreated.Invoke(view);
                view.OnDestroy += onItemViewDestroying;
                return view;
            });
            viewParams.Bind<ClansTournamentsScrollUsualViewData, ClansTournamentsUsualScrollView>();
            viewParams.RegisterViewFactory(() =>
            {
                ClansTournamentsUsualScrollView view = _uiFactory.Create<ClansTournamentsUsualScrollView>();
                onItemViewCreated.Invoke(view);
                view.OnDestroy += onItemViewDestroying;
                return view;
            });
            return viewParams;
        }
    }
}
