/*
 * Wraps the main gallery popup scene, which holds an album area, a ribbon holder, a close button
 * and a wheel-of-stars button with a timer. InitializeComponents looks up the nodes by id. The
 * constructor then subscribes the two button clicks: close ends the popup with CloseAll, and the
 * wheel button raises WosButtonClicked. Callers insert the album content with
 * WithGalleryAlbumsContent, set the timer text, and switch the timer display through state machine
 * events. Dispose detaches both handlers and clears the album holder.
 */
using ContentSystem.Scenes;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using BRITEVEX.Analytics;
using SF.Common.UI;
using System;
using BRITEVEX.Analytics.EventStreaming;
using BRITEVEX.Shared.Collectibles;

namespace BRITEVEX.SlotoCards.MainGallery.UI
{
    [SceneResource("Heroes/Gallery/MainPopup/sceneGalleryMain@.object", ScreenConstructor.UIControlV4, SceneVersion.V3)]
    public class HeroesMainGalleryPopup: PopupV3<CollectiblesPopupResult>
    {
        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger("HeroesMainGalleryPopup");
        private readonly SlotomaniaAnalytics _slotomaniaAnalytics;
        public ContainerNode _mainContainer;
        public ButtonNode _closeGalleryBtn;
        public ContainerNode _albumHolder;
        public ButtonNode _wosBtn;
        public ContainerNode _ribbonHolder;
        public ControlNode _wos_timer;
        public ContainerNode _timer_container;
        public BitmapTextNode _timerTxt;

        /// <summary>
        /// Subscribe uses the button fields, so InitializeComponents must already have run inside
        /// the base constructor.
        /// </summary>
        public HeroesMainGalleryPopup(ContainerNode node, IHierarchicContentManager contentManager, SlotomaniaAnalytics slotomaniaAnalytics) : base(node, contentManager)
        {
            _slotomaniaAnalytics = slotomaniaAnalytics;
            Subscribe();
        }

        public ContainerNode RibbonPlace => _ribbonHolder;
        /// <summary>
        /// This event has no default handler; OnWosButtonClicked uses ?.Invoke, so having no
        /// subscriber is fine.
        /// </summary>
        public event Action WosButtonClicked;
        /// <summary>
        /// Reads and writes the timer text node directly; the value shows only while the timer
        /// state is visible.
        /// </summary>
        public string TimerTxt 
        { 
            get => _timerTxt.TextLineRenderer.Text; 
            set => _timerTxt.TextLineRenderer.Text = value; 
        }

        public void ShowTimer()
        {
            Wos_timer_ShowTimer();
        }

        /// <summary>
        /// There is no separate hide event: hiding the timer means switching the wheel state to the
        /// variant without a timer.
        /// </summary>
        public void HideTimer()
        {
            Wos_timer_ShowWheelOfStarsWithoutTimer();
        }

        /// <summary>
        /// Logs the COLLECTIBLES_GALLERY_OPENED analytics event each time the popup is shown.
        /// </summary>
        public override void OnShow()
        {
            _slotomaniaAnalytics.LogEvent(Events.ES.Event("COLLECTIBLES_GALLERY_OPENED"));
        }

        /// <summary>
        /// The back button closes the popup with the same CloseAll result as the close button.
        /// </summary>
        protected override void OnBackButton()
        {
            DoClose(CollectiblesPopupResult.CloseAll);
        }

        /// <summary>
        /// Places the content view inside the album holder and returns the popup so calls can be
        /// chained.
        /// </summary>
        public HeroesMainGalleryPopup WithGalleryAlbumsContent(HeroesGalleryAlbumsContentView contentView, int initialAlbumIndex)
        {
            _albumHolder.AddChild(contentView);
            return this;
        }

        /// <summary>
        /// Clearing the album holder also removes the content view added by
        /// WithGalleryAlbumsContent.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            Unsubscribe();
            _albumHolder.RemoveAllChildren();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Unsubscribing first means a second call cannot attach the handlers twice.
        /// </summary>
        private void Subscribe()
        {
            Unsubscribe();
            _wosBtn.Clicked += OnWosButtonClicked;
            _closeGalleryBtn.Clicked += OnCloseClicked;
        }

        private void Unsubscribe()
        {
            _wosBtn.Clicked -= OnWosButtonClicked;
            _closeGalleryBtn.Clicked -= OnCloseClicked;
        }
        
        private void OnCloseClicked()
        {
            DoClose(CollectiblesPopupResult.CloseAll);
        }

        private void OnWosButtonClicked()
        {
            WosButtonClicked?.Invoke();
        }

        public void WosBtn_Up()
        {
            _wosBtn.PostStateMachineEvent("up");
        }

        public void WosBtn_Up1()
        {
            _wosBtn.PostStateMachineEvent("up_1");
        }

        public void Wos_timer_ShowTimer()
        {
            _wos_timer.PostStateMachineEvent("ShowTimer");
        }

        public void Wos_timer_ShowWheelOfStars()
        {
            _wos_timer.PostStateMachineEvent("ShowWheelOfStars");
        }

        public void Wos_timer_ShowWheelOfStarsWithoutTimer()
        {
            _wos_timer.PostStateMachineEvent("ShowWheelOfStarsWithoutTimer");
        }

        public void Wos_timer_ShowTimerDis()
        {
            _wos_timer.PostStateMachineEvent("ShowTimerDis");
        }

        public void CloseGalleryBtn_NoSoundHover()
        {
            _closeGalleryBtn.PostStateMachineEvent("noSoundHover");
        }

        public void CloseGalleryBtn_YesSoundHover()
        {
            _closeGalleryBtn.PostStateMachineEvent("yesSoundHover");
        }

        public void CloseGalleryBtn_Up()
        {
            _closeGalleryBtn.PostStateMachineEvent("up");
        }

        /// <summary>
        /// Only MainContainer and CloseGalleryBtn come from the scene root. The timer text is three
        /// levels down, under wosBtn, wos_timer and timer_container, so each parent must be found
        /// first.
        /// </summary>
        protected override void InitializeComponents()
        {
            _mainContainer = _sceneObject.FindById<ContainerNode>("MainContainer");
            _closeGalleryBtn = _sceneObject.FindById<ButtonNode>("CloseGalleryBtn");
            _albumHolder = _mainContainer.FindById<ContainerNode>("albumHolder");
            _wosBtn = _mainContainer.FindById<ButtonNode>("wosBtn");
            _ribbonHolder = _mainContainer.FindById<ContainerNode>("ribbonHolder");
            _wos_timer = _wosBtn.FindById<ControlNode>("wos_timer");
            _timer_container = _wos_timer.FindById<ContainerNode>("timer_container");
            _timerTxt = _timer_container.FindById<BitmapTextNode>("TimerTxt");

            base.InitializeComponents();
        }
    }
}
