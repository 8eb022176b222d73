/*
 * Shows the mascot items page. The main view is switched to its items page state and attached to
 * the holder, and then a character presenter, an item-appearing animation presenter and an items
 * list presenter are added as children. The character and the list initialize concurrently, and
 * OnInitialize finishes when both are done. Once the list is ready, its events are routed to the
 * character presenter and the info provider: items are shown, hidden and refreshed, moods are
 * played and purchases are recorded. OnDispose removes those subscriptions.
 */
using System;
using System.Threading.Tasks;
using XLog;
using Autofac;
using Monosyne.Scene.V3;
using BRITEVEX.ClansMascot.Character.Context;
using BRITEVEX.ClansMascot.Common.Provider;
using BRITEVEX.ClansMascot.Common.View.Presenter;
using BRITEVEX.ClansMascot.Item.View.Presenter;
using BRITEVEX.Viper;

namespace BRITEVEX.ClansMascot.Character.View.Presenter.ItemsPageFlow
{
    internal class ClansMascotMainItemPagePresenter : PresenterBase
    {
        internal class Parameters
        {
            public ContainerNode MainHolder { get; }

            public Parameters(ContainerNode mainHolder)
            {
                MainHolder = mainHolder;
            }
        }

        private static readonly Logger Log = LogManager.Default.GetLogger<ClansMascotMainItemPagePresenter>();
        private readonly IClansMascotMainView _mainView;
        private readonly IClansMascotCharacterContext _mascotContext;
        private readonly IMascotInfoProvider _mascotInfoProvider;
        private readonly ContainerNode _mainHolder;

        private ClansMascotAppearingItemPresenter _appearingItemPresenter;
        private ClansMascotCharacterPresenter _characterPresenter;
        private ClansMascotItemsListPresenter _itemsListPresenter;

        public ClansMascotMainItemPagePresenter(
            Parameters parameters, 
            IClansMascotMainView mainView, 
            IClansMascotCharacterContext mascotContext,
            IMascotInfoProvider mascotInfoProvider)
        {
            _mainView = mainView;
            // The items page view state is set here and set again in SetMascotItemsPageView before
            // the scene is attached.
            _mainView.SetItemsPageViewState();
            _mascotContext = mascotContext;
            _mascotInfoProvider = mascotInfoProvider;
            _mainHolder = parameters.MainHolder;
        }

        protected override async Task OnInitialize()
        {
            await SetMascotItemsPageView();
        }

        private async Task SetMascotItemsPageView()
        {
            _mainView.SetItemsPageViewState();
            _mainHolder.AddChild(_mainView.MainScene);
            _mainHolder.Hidden = false;
            
            // Started first but awaited last, so the character loads while the items list
            // initializes.
            Task characterTask = ShowMascotCharacter();

            // The appearing animation is given the character holder, the same holder the character
            // is later added to.
            ShowItemAppearingAnimation();
            await ShowMascotItemsList();

            await characterTask;
        }

        private void ShowItemAppearingAnimation()
        {
            var parameters = new ClansMascotAppearingItemPresenter.Parameters(_mainView.MascotCharacterHolder);
            _appearingItemPresenter = AddChild<ClansMascotAppearingItemPresenter, ClansMascotAppearingItemPresenter.Parameters>(parameters);
        }

        private async Task ShowMascotCharacter()
        {
            var parameters = new ClansMascotCharacterPresenter.Parameters(_mascotContext.ClanId, null);
            _characterPresenter = AddChild<ClansMascotCharacterPresenter, ClansMascotCharacterPresenter.Parameters>(parameters);
            await _characterPresenter.ObserveInitialize();
            if (Completed)
            {
                return;
            }
            _characterPresenter.AddCharacterInHolder(_mainView.MascotCharacterHolder);
        }

        private async Task ShowMascotItemsList()
        {
            var parameters = new ClansMascotItemsListPresenter.Parameters(
                _mascotContext.ClanId,
                _mainView.MascotItemsListHolder,
                _mainHolder
            );
            _itemsListPresenter = AddChild<ClansMascotItemsListPresenter, ClansMascotItemsListPresenter.Parameters>(parameters);
            await _itemsListPresenter.ObserveInitialize();
            if (Completed)
            {
                return;
            }

            // Handlers are attached only after the list has initialized and while this presenter
            // is active. By then _characterPresenter is already assigned, because AddChild runs
            // before the first await in ShowMascotCharacter.
            _itemsListPresenter.ShowMascotItem += OnShowMascotItem;
            _itemsListPresenter.ShowMascotItemWithAnimation += OnShowMascotItemWithAnimation;
            _itemsListPresenter.HideMascotItem += OnHideMascotItem;
            _itemsListPresenter.RefreshAllMascotItems += OnRefreshMascotItems;
            _itemsListPresenter.BuySuccessful += OnBuySuccessful;
        }

        private void OnShowMascotItem(string itemId)
        {
            _characterPresenter.ShowItem(itemId);
        }

        /// <summary>
        /// async void event handler. The item is shown at once; then, if the appearing presenter
        /// exists, its animation plays and the ShowTShirtAnim mood follows, unless this presenter
        /// completed during the animation.
        /// </summary>
        private async void OnShowMascotItemWithAnimation(string itemId)
        {
            _characterPresenter.ShowItem(itemId);
            if (_appearingItemPresenter != null)
            {
                await _appearingItemPresenter.StartAppearingAnimation();
                if (Completed)
                {
                    return;
                }

                _characterPresenter.ShowMoodAnimation(MascotMoodType.ShowTShirtAnim);
            }
        }

        private void OnHideMascotItem(string itemId)
        {
            _characterPresenter.HideItem(itemId);
        }

        /// <summary>
        /// Plays the WinHandUpAnim mood and records the bought item for this clan in the info
        /// provider.
        /// </summary>
        private void OnBuySuccessful(string extendItemId)
        {
            _characterPresenter.ShowMoodAnimation(MascotMoodType.WinHandUpAnim);
            _mascotInfoProvider.AddBoughtExtendItem(extendItemId, _mascotContext.ClanId);
        }

        /// <summary>
        /// Reloads mascot info for this clan and view context, passing DisposeToken. Then the
        /// character and the list refresh their existing items, unless this presenter completed
        /// meanwhile.
        /// </summary>
        private async void OnRefreshMascotItems()
        {
            await _mascotInfoProvider.GetMascotInfoWithOverlay(_mascotContext.ClanId, _mascotContext.ViewContextId,
                DisposeToken);
            if (Completed)
            {
                return;
            }

            _characterPresenter.RefreshExistItems();
            _itemsListPresenter.RefreshExistItems();
        }

        private void ItemListUnsubscribe()
        {
            // Null when initialization ended before the list was created. If it ended before the
            // handlers were attached, removing them has no effect, because removing an absent
            // delegate from an event does nothing.
            if (_itemsListPresenter != null)
            {
                _itemsListPresenter.ShowMascotItem -= OnShowMascotItem;
                _itemsListPresenter.ShowMascotItemWithAnimation -= OnShowMascotItemWithAnimation;
                _itemsListPresenter.HideMascotItem -= OnHideMascotItem;
                _itemsListPresenter.RefreshAllMascotItems -= OnRefreshMascotItems;
                _itemsListPresenter.BuySuccessful -= OnBuySuccessful;
            }
        }

        protected override void OnDispose()
        {
            ItemListUnsubscribe();
        }
    }
}
