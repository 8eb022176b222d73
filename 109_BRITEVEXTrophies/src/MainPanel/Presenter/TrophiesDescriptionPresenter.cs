/*
 * Sets up a trophy description view when the presenter initializes and tears it down on dispose. A
 * short view only gets text. A full view gets either a web image whose URL is DescriptionResource
 * or text, and then shows or hides the expand button according to ShowExpandBtn. The expand and
 * shrink clicks are wired only when that button is shown, and they just play the view's open and
 * close animations.
 */
using System.Threading.Tasks;
using Autofac;
using Monosyne;
using SF.Common.Network;
using SF.Common.UI.Controls.V3;
using BRITEVEX.Trophies.Common.Model;
using BRITEVEX.Trophies.MainPanel.Model;
using BRITEVEX.Trophies.MainPanel.View;
using BRITEVEX.Viper;

namespace BRITEVEX.Trophies.MainPanel.Presenter
{
    public class TrophiesDescriptionPresenter : PresenterBase
    {
        private readonly ITrophiesDescriptionView _view;
        private readonly TrophiesPanelViewData _viewData;
        private readonly IWebImageLoader _loader;
        private readonly Game _game;

        public TrophiesDescriptionPresenter(ITrophiesDescriptionView view, TrophiesPanelViewData viewData, IWebImageLoader loader, Game game)
        {
            _view = view;
            _viewData = viewData;
            _loader = loader;
            _game = game;
        }

        protected override Task OnInitialize()
        {
            _view.Subscribe();

            // Short views return here, so they never get an image, an expand button state or the
            // click handlers; OnDispose still runs its removals.
            if(_view.IsShort)
            {
                _view.SetText(GetDescription());
                return CompletedTask;
            }

            if(_viewData.UseImg)
            {
                // In image mode DescriptionResource holds the image URL, which is why
                // GetDescription returns empty text when UseImg is set.
                var img = new WebImageNode(_game, _loader, true);
                img.Url = _viewData.DescriptionResource;
                _view.AddImage(img);
            }
            else
            {
                _view.SetText(GetDescription());
            }

            if (_viewData.ShowExpandBtn)
            {
                _view.ShowExpandBtn(true);
                // These are the only two handler subscriptions, and OnDispose removes exactly
                // these two.
                _view.ShrinkClicked += OnShrink;
                _view.ExpandClicked += OnExpand;
            }
            else
            {
                _view.ShowExpandBtn(false);
            }
            
            return CompletedTask;
        }

        private void OnExpand()
        {
            _view.ShowOpenAnim();
        }

        private void OnShrink()
        {
            _view.ShowCloseAnim();
        }

        protected override void OnDispose()
        {
            // Teardown runs in reverse of OnInitialize: contents are cleared first, then the click
            // handlers come off, and Unsubscribe last matches the Subscribe call at the start of
            // initialization.
            _view.Clear();

            _view.ShrinkClicked -= OnShrink;
            _view.ExpandClicked -= OnExpand;
            _view.Unsubscribe();
        }

        private string GetDescription()
        {
            // Locked Silver and Gold show the locked text of the tier below; other tiers and
            // states fall through to DescriptionResource, or to empty text when it holds an image URL.
            if (_viewData.State == TrophiesState.Locked)
            {
                switch(_viewData.TrophiesType)
                {
                    case Api.Model.TrophiesType.Silver:
                        return _view.TrophiesLockedBronze;
                    case Api.Model.TrophiesType.Gold:
                        return _view.TrophiesLockedSilver;
                }
            }
            return _viewData.UseImg ? string.Empty : _viewData.DescriptionResource;
        }
    }
}
