/*
 * Presents the album-set header: progress, logos, clan and shiny status, and a rewards child
 * presenter. On initialize it activates the view and renders the current set, then subscribes to
 * set changes. It then raises a popup-open event that carries the header node's bounding rect for
 * an onboarding step. Rendering awaits several interactor queries in sequence, and a version
 * counter discards the results of any change that a newer one has overtaken. The skin-dependent
 * transition animation runs on every applied change except the first.
 */
using System.Threading.Tasks;
using BRITEVEX.SlotoCardsV2.Album.AlbumSet.Interactor;
using BRITEVEX.SlotoCardsV2.Album.AlbumSet.View.Abstraction;
using BRITEVEX.SlotoCardsV2.Album.AlbumSet.View.HeaderView;
using BRITEVEX.SlotoCardsV2.Album.Common.Model;
using BRITEVEX.SlotoCardsV2.Album.Common.View.AlbumSkin.Skins;
using BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Common;
using BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Steps.Common.Model;
using BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Steps.Model;
using BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Steps.SetHeaderPrize.Model;
using BRITEVEX.Viper;

namespace BRITEVEX.SlotoCardsV2.Album.AlbumSet.Presenter
{
    public class AlbumSetHeaderPresenter : PresenterBase
    {
        readonly IAlbumSetHeaderView _view;
        readonly IAlbumSetRewardsView _rewardsView;
        readonly IAlbumSetHeaderInteractor _interactor;
        readonly IAlbumSkin _albumSkin;
        readonly ISlotoCardsPopupEventAggregator _popupEventAggregator;
        /// <summary>
        /// The rewards child currently added by this presenter. It is replaced on an applied change
        /// only when the set is unfinished or shinable; otherwise the previous one stays in place.
        /// </summary>
        AlbumSetRewardsPresenter _rewardsPresenter;

        bool _initial = true;
        /// <summary>
        /// Incremented at the start of every change. Example: change A takes version 1, then change
        /// B takes version 2 while A is still awaiting; when A finishes it sees 1 != 2 and returns
        /// without touching the view.
        /// </summary>
        int _setChangeVersion;

        public AlbumSetHeaderPresenter(
            IAlbumSetHeaderView view,
            IAlbumSetRewardsView rewardsView,
            IAlbumSetHeaderInteractor interactor,
            IAlbumSkin albumSkin,
            ISlotoCardsPopupEventAggregator popupEventAggregator)
        {
            _view = view;
            _rewardsView = rewardsView;
            _interactor = interactor;
            _albumSkin = albumSkin;
            _popupEventAggregator = popupEventAggregator;
        }

        protected override Task OnInitialize()
        {
            _view.SetActive(true);
            // The initial render goes through the same async path, so OnInitialize returns before
            // the header data is applied.
            OnCurrentSetChanged(_interactor.CurrentSet.Value);
            Subscribe();
            RaiseSetOpenEvent();
            return Core.Utils.TaskUtils.CompletedTask;
        }

        void RaiseSetOpenEvent()
        {
            // The bounding rect is read when the event is raised. The step data is keyed by its
            // own type, so receivers can look it up by type.
            var setHeaderPrizeData = new SetHeaderPrizeStepData(_view.GetShinableHeaderNode().BoundingRect);
            var additionalData = new System.Collections.Generic.Dictionary<System.Type, ISlotoCardsPopupAdditionalData>()
            {
                {
                    typeof(SetHeaderPrizeStepData), setHeaderPrizeData
                }
            };
            var popupEventData = new SlotoCardsPopupEventData(SlotoCardsPopupType.AlbumSet, additionalData);
            _popupEventAggregator.PopupOpen.Raise(popupEventData);
        }

        protected override void OnDispose()
        {
            Unsubscribe();
        }

        /// <summary>
        /// Async void: overlapping set changes can finish out of order, and only the latest change
        /// is applied.
        /// </summary>
        async void OnCurrentSetChanged(SetState state)
        {
            var version = ++_setChangeVersion;
            var viewData = await CreateViewData(state);
            // The Completed check also covers the null that CreateViewData returns after
            // completion, so SetData never receives null from that path.
            if (Completed || version != _setChangeVersion)
                return;
            _view.SetData(viewData);

            // The old rewards child is removed before the new one is added for this set id, so
            // this presenter holds at most one.
            if (!viewData.IsFinished || viewData.IsShinable)
            {
                if (_rewardsPresenter != null)
                    TryRemoveChild(_rewardsPresenter);

                var parameters = new AlbumSetRewardsPresenter.Parameters(state.Id, _rewardsView, _view);
                _rewardsPresenter = AddChild<AlbumSetRewardsPresenter, AlbumSetRewardsPresenter.Parameters>(parameters);
            }
            // _initial is cleared only by runs that apply their result, so superseded runs do not
            // use up the skipped first animation.
            if (_albumSkin.IsHeaderAnimatedStateSupported && !_initial)
            {
                _view.AnimateSetTransition();
            }

            _initial = false;
        }

        async Task<AlbumSetHeaderViewData> CreateViewData(SetState state)
        {
            // Progress and the count text come from the interactor, not from the state argument.
            // They are read before the awaits; 7 collected of 9 gives "7/9".
            var progress = _interactor.CollectProgress;
            var progressStr = string.Format("{0}/{1}", _interactor.CollectedCardsCount, _interactor.CardsCount);
            var isClan = _interactor.HasClanReward(state.Id);

            // Each query is awaited one after another, and each is followed by a Completed check
            // that returns null to stop further work.
            var isShinyFinished = await _interactor.IsShinableSetFinished(state.Id);
            if (Completed)
                return null;

            var isShinable = await _interactor.IsShinable(state.Id);
            if (Completed)
                return null;

            var isShinableLocked = await _interactor.IsShinableLocked(state.Id);
            if (Completed)
                return null;

            var numberOfShinableSetsToUnlock = await _interactor.GetShinableSetsCountToUnlock(state.Id);
            if (Completed)
                return null;

            return new AlbumSetHeaderViewData(
                state,
                _interactor.LogoUrl,
                _interactor.BrandedSetLogoUrl,
                progress,
                progressStr,
                isClan,
                isShinyFinished,
                isShinable,
                isShinableLocked,
                numberOfShinableSetsToUnlock
            );
        }

        void Subscribe()
        {
            _interactor.CurrentSet.ValueChanged += OnCurrentSetChanged;
        }

        void Unsubscribe()
        {
            _interactor.CurrentSet.ValueChanged -= OnCurrentSetChanged;
        }
    }
}
