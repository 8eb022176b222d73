// The clan navigation popup's presenter (BRITEVEX.Clans.Arena.Navigation.View.Presenter.ClanNavigationPopupPresenter,
// which 123's ClansArenaModule registers as IClanNavigationPopupPresenter and its popup provider makes with the clan's
// id): hands on the popup's close and show, and the pages its bar buttons ask for, each as a fresh content holder
// (ClanNavigationContentViewModel) in the popup's main content; the previous page's content is disposed when the next
// one is asked for. A page changed from outside (not by a button) is selected on the bar as well.
using System;
using BRITEVEX.Clans.Arena.Navigation.Content.Model;
using BRITEVEX.Clans.Arena.Navigation.Model;
using BRITEVEX.Presenters.Presenter;
using Monosyne.Scene.V3;

namespace BRITEVEX.Clans.Arena.Navigation.View.Presenter
{
    public class ClanNavigationPopupPresenter : PresenterBase<IClanNavigationPopup>, IClanNavigationPopupPresenter
    {
        private readonly ClanNavigationPopupPresenterData _data;
        private IClanNavigationBarPresenter _barPresenter;
        private ClanNavigationContentViewModel _content;

        public ClanNavigationPopupPresenter(PresenterParameters parameters, ClanNavigationPopupPresenterData data) : base(parameters)
        {
            _data = data;
            View.ClosedButtonClicked += () => ClosedButtonClicked();
            View.PopupOnShow += () => PopupOnShow();
        }

        public event Action ClosedButtonClicked = delegate { };
        public event Action<ClanNavigationContentViewModel> NavigationButtonClicked = delegate { };
        public event Action MyClanFromWallShowing = delegate { };
        public event Action ContentReady = delegate { };
        public event Action PopupOnShow = delegate { };

        public string ClanId => _data.ClanId;

        public ContainerNode MainContentHolder => View.MainContentHolder;

        public ContainerNode PreviewMyClanContentHolder => View.PreviewMyClanContentHolder;

        public void SetContentHolderUp() => MainContentHolder.Hidden = false;

        public void SetContentHolderDown() => MainContentHolder.Hidden = true;

        public void HideNavigationBar() => View.HideNavigationBar();

        public IClanNavigationPopupPresenter AddClanNavigationBarPresenter(IClanNavigationBarPresenter presenter)
        {
            _barPresenter = presenter;
            presenter.BarButtonClicked += OpenContent;
            presenter.MenuButtonClicked += OpenContent;
            return this;
        }

        public void StartTransitionAnimation(ClanNavigationType buttonType, ContainerNode newHolder)
        {
            // No animation is played here: the new content is shown at once.
            ContentReady();
        }

        public void ExternalContentChange(ClanNavigationType contentType)
        {
            _barPresenter?.ExternalContentChange(contentType);
            if (contentType == ClanNavigationType.MyClan)
                MyClanFromWallShowing();
            OpenContent(contentType);
        }

        public void UpdateUnreadMessagesCounter(string unreadMessagesCountText) =>
            _barPresenter?.UpdateUnreadMessagesCounter(unreadMessagesCountText);

        private void OpenContent(ClanNavigationType contentType)
        {
            _content?.Dispose();
            _content = new ClanNavigationContentViewModel(MainContentHolder, contentType);
            NavigationButtonClicked(_content);
        }
    }
}
