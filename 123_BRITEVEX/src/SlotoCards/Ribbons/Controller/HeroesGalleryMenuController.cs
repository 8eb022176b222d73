/*
 * Puts a gallery menu view into the popup's ribbon area and turns its button clicks into this
 * controller's public events. The view is built in OnInitialize and starts with its archive
 * section hidden. OnStart then creates a WOSButtonController child, subscribes to both the view
 * and that child, and completes the controller's result at once. The menu's open and close buttons
 * only show or hide the view, while the wheel button is re-raised as CraftingClicked. Timer
 * members forward to the WOSButtonController and counter updates go to the view's history badge,
 * so these need OnStart and OnInitialize to have run first.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using Autofac;
using SF.Common.Controllers.Infra;
using SF.Common.Utils;
using SF.Common.View;
using SF.Monetization;
using Monosyne;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Shared.Monetization.Model.Offers;
using BRITEVEX.Shared.Monetization.Store;
using BRITEVEX.SlotoCards.Common.Controller.UnityBridge;
using BRITEVEX.SlotoCards.MainGallery.UI;
using SM.Slotomania.Common.Helper;
using SM.Slotomania.Common.Helpers.Store;
using SM.Slotomania.Common.Infrastructure.Extensions;
using SM.Slotomania.Common.Messaging;
using SM.Slotomania.Common.Messaging.Messages.Client.NavigateTo;
using Monosyne.Ext;
using SF.Monetization.View;
using BRITEVEX.Shared.Collectibles;
using BRITEVEX.Shared.Collectibles.API.Context;
using BRITEVEX.Shared.Collectibles.Ribbons.Controller;
using BRITEVEX.Shared.Collectibles.Ribbons.UI;
using BRITEVEX.SlotoCards.API.Model;
using BRITEVEX.SlotoCards.API.Model.Pack;
using BRITEVEX.SlotoCards.Navigation;
using BRITEVEX.SlotoCards.Navigation.Routes;
using BRITEVEX.SlotoCards.Common.Integrations;
using BRITEVEX.SlotoCards.Common.Model.State;
using BRITEVEX.SlotoCards.Navigation.Routes.PacksShop;
using BRITEVEX.SlotoCards.Popups;
using BRITEVEX.SlotoCards.Ribbons.UI;
using BRITEVEX.SlotoCards.UIToolkit;
using EventBus;

namespace BRITEVEX.SlotoCards.Ribbons.Controller
{
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    public class HeroesGalleryMenuController : UIControllerWithResultBase, ISlotoCardsCraftingRibbon
    {
        /// <summary>
        /// Carries the popup that the menu is built into, and the constructor expects it to be a
        /// HeroesMainGalleryPopup.
        /// </summary>
        public class Parameters
        {
            public readonly PopupV3<CollectiblesPopupResult> Popup;

            public Parameters(PopupV3<CollectiblesPopupResult> popup)
            {
                Popup = popup;
            }
        }

        private readonly IControllerFactory _controllerFactory;
        private readonly IEventBusService _busService;
        private readonly HeroesMainGalleryPopup _popup;
        /// <summary>
        /// Set only in OnStart. The timer members and OnDispose dereference it, so calling any of
        /// them before OnStart throws.
        /// </summary>
        private WOSButtonController _wosButtonController;
        /// <summary>
        /// Created in OnInitialize and parented to the popup's RibbonPlace.
        /// </summary>
        private HeroesGalleryMenuView _heroesGalleryMenuView;

        public override bool HasFastInitialization => true;

        public HeroesGalleryMenuController(
            HeroesGalleryMenuController.Parameters parameters,
            IControllerFactory controllerFactory,
            UIFactory uiFactory,
            IOverlayFactory overlayFactory,
            IEventBusService busService
        ) : base(uiFactory, overlayFactory)
        {
            _controllerFactory = controllerFactory;
            _busService = busService;
            // The `as` cast yields null for any other popup type, and CreateAndInitializeMenuView
            // then fails when it dereferences RibbonPlace.
            _popup = parameters.Popup as HeroesMainGalleryPopup;
        }
        
        /// <summary>
        /// Each event starts with an empty handler, so the click forwarders below can invoke it
        /// without a null check even when nobody has subscribed.
        /// </summary>
        public event Action HistoryClicked = () => { };
        public event Action RulesClicked = () => { };
        public event Action PrizesClicked = () => { };
        public event Action CraftingClicked = () => { };
        public event Action NewsClicked = () => { };
        public event Action ArchiveClicked = () => { };

        /// <summary>
        /// Ribbon animation is not handled here. Both this method and Minimize return an already
        /// completed task, so awaiting callers go on immediately.
        /// </summary>
        public Task ShowWithAnimation(ShowRibbonState showRibbonState)
        {
            return Task.CompletedTask;
        }

        public Task Minimize()
        {
            return Task.CompletedTask;
        }

        /// <summary>
        /// A positive count shows the history badge with that number, and zero or a negative count
        /// hides it. For example, 5 shows "5" and 0 hides the badge.
        /// </summary>
        public void UpdateCounter(long newCardsCount)
        {
            if (newCardsCount > 0)
            {
                ShowHistoryIndicationWithValue(newCardsCount);
            }
            else
            {
                HideistoryIndication();
            }
        }

        /// <summary>
        /// Plain stored values: nothing in this class reads them or applies them to the view.
        /// </summary>
        public bool Visible { get; set; }
        public int DrawOrder { get; set; }
        /// <summary>
        /// The archive section is hidden when the view is created, so it appears only after this
        /// call.
        /// </summary>
        public void WithArchiveMenu()
        {
            _heroesGalleryMenuView.ShowArchive();
        }

        /// <summary>
        /// Timer state lives in the WOSButtonController, and this member and the timer methods
        /// below only forward to it.
        /// </summary>
        public bool IsTimerVisible
        {
            get => _wosButtonController.IsTimerVisible;
            set => _wosButtonController.IsTimerVisible = value;
        }

        public void UpdateCraftTimerText(TimeSpan timerSpan)
        {
            _wosButtonController.UpdateCraftTimerText(timerSpan);
        }

        public void StartCraftingTimer(bool isAlbum, DateTime startDateUtc)
        {
            _wosButtonController.StartCraftingTimer(isAlbum, startDateUtc);
        }

        public void HideMoreBtn()
        {
            
        }

        public void HideTimer()
        {
            _wosButtonController.HideTimer();
        }

        public void ShowTimer()
        {
            _wosButtonController.ShowTimer();
        }

        protected override void OnStop()
        {
            
        }

        /// <summary>
        /// Unsubscribes before removing the child, so no handler of this controller stays attached
        /// to the child or the view.
        /// </summary>
        protected override void OnDispose()
        {
            UnsubscribeOnEvents();
            RemoveController(_wosButtonController);
        }

        protected override void OnInitialize()
        {
            CreateAndInitializeMenuView();
        }

        /// <summary>
        /// Order matters here. The child must exist before SubscribeOnEvents attaches to its event,
        /// and Complete then reports the result without waiting for any click.
        /// </summary>
        protected override void OnStart()
        {
            CreateAndAddWOSController();
            SubscribeOnEvents();
            Complete(Unit.Nothing);
        }

        private void CreateAndInitializeMenuView()
        {
            _heroesGalleryMenuView = UIFactory.CreateAndInitialize<HeroesGalleryMenuView>();
            _popup.RibbonPlace.AddChild(_heroesGalleryMenuView);
            _heroesGalleryMenuView.HideArchive();
        }

        private void CreateAndAddWOSController()
        {
            // The child gets the same popup. AddController registers it as a child, and OnDispose
            // removes it again.
            _wosButtonController = _controllerFactory.CreateEx<WOSButtonController>(new WOSButtonController.Parameters(_popup)).Build();
            AddController(_wosButtonController);
        }
        
        /// <summary>
        /// Each handler here has a matching removal in UnsubscribeOnEvents. Keep the two lists in
        /// step when a button is added.
        /// </summary>
        private void SubscribeOnEvents()
        {
            _wosButtonController.OpenWeelOfStarsClicked += OnOpenWeelOfStarsClicked;
            _heroesGalleryMenuView.CloseBtnClicked+=OnCloseBtnClicked;
            _heroesGalleryMenuView.OpenBtnClicked+=OnOpenBtnClicked;
            _heroesGalleryMenuView.OpenNewsClicked+=OnNewsBtnClicked;
            _heroesGalleryMenuView.OpenRulesClicked+=OnRulesBtnClicked;
            _heroesGalleryMenuView.OpenHistoryClicked+=OnHistoryBtnClicked;
            _heroesGalleryMenuView.ArchiveBtnClicked+=OnArchiveBtnClicked;
            _heroesGalleryMenuView.OpenPrizesClicked+=OnPrizesBtnClicked;
        }

        private void UnsubscribeOnEvents()
        {
            _wosButtonController.OpenWeelOfStarsClicked -= OnOpenWeelOfStarsClicked;
            _heroesGalleryMenuView.CloseBtnClicked-=OnCloseBtnClicked;
            _heroesGalleryMenuView.OpenBtnClicked-=OnOpenBtnClicked;
            _heroesGalleryMenuView.OpenNewsClicked-=OnNewsBtnClicked;
            _heroesGalleryMenuView.OpenRulesClicked-=OnRulesBtnClicked;
            _heroesGalleryMenuView.OpenHistoryClicked-=OnHistoryBtnClicked;
            _heroesGalleryMenuView.ArchiveBtnClicked-=OnArchiveBtnClicked;
            _heroesGalleryMenuView.OpenPrizesClicked-=OnPrizesBtnClicked;
        }
        
        private void OnNewsBtnClicked()
        {
            NewsClicked();
        }
        private void OnPrizesBtnClicked()
        {
            PrizesClicked();
        }
        private void OnArchiveBtnClicked()
        {
            ArchiveClicked();
        }

        private void OnHistoryBtnClicked()
        {
            HistoryClicked();
        }

        private void OnRulesBtnClicked()
        {
            RulesClicked();
        }
        
        /// <summary>
        /// Close and open only toggle the menu view and raise no public event.
        /// </summary>
        private void OnCloseBtnClicked()
        {
            _heroesGalleryMenuView.Hide();
        }
        
        private void OnOpenBtnClicked()
        {
            _heroesGalleryMenuView.Show();
        }
        
        /// <summary>
        /// The wheel-of-stars button is the crafting entry point, so it maps to CraftingClicked.
        /// </summary>
        private void OnOpenWeelOfStarsClicked()
        {
            CraftingClicked();
        }
        
        /// <summary>
        /// Turns the badge on and writes the count as plain decimal text.
        /// </summary>
        private void ShowHistoryIndicationWithValue(long value)
        {
            _heroesGalleryMenuView.SetHistoryIndicationVisible(true);
            _heroesGalleryMenuView.SetSmallIndicationText(value.ToString());
        }
        private void HideistoryIndication()
        {
            _heroesGalleryMenuView.SetHistoryIndicationVisible(false);
        }
    }
}
