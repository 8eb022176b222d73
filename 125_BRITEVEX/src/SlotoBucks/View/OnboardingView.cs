/*
 * Runs a three-step touch tutorial over a scene popup: a GCP step on the collect-all button, an
 * info-popup step, then a stash step, tracked in _currentStep. Each step attaches a touch handler
 * to one button and installs a rectangular touch filter on the navigator root, built from that
 * button plus extra nodes; touches outside its allowed areas either advance to the stash step or
 * close the popup. Every transition unsubscribes the old step before _currentStep changes and
 * subscribes the new one after, because Subscribe and Unsubscribe branch on the current step.
 * Dispose removes whatever the current step left attached.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Content;
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common;
using SF.Common.UI;
using BRITEVEX.Arena;
using BRITEVEX.CommonViews.Items;

namespace BRITEVEX.SlotoBucks.View
{
    /// <summary>
    /// Ties this view to the scene resource whose node ids InitializeComponents looks up, so
    /// renaming a node there breaks the lookups here.
    /// </summary>
    [SceneResource("SlotoBucks/Popups/Onboarding/sceneSlotoBucksTooltips@.object",
        ScreenConstructor.Default, SceneVersion.Mobile)]
    public class OnboardingView : PopupV3<Unit>
    {
        /// <summary>
        /// Milliseconds between a GCP tap and the info-popup step; the step check after the wait
        /// keeps overlapping taps in that window from advancing twice.
        /// </summary>
        private const int GCPToInfoPopupStepDelay = 3000;
        /// <summary>
        /// Milliseconds the buy-now and info-popup close handlers wait before acting on a tap.
        /// </summary>
        private const int BtnAnimDelay = 150;
        private readonly Navigator _navigator;
        private readonly RectangularTouchFilter.Factory _rectangularTouchFilterFactory;
        /// <summary>
        /// Buttons given the accepting handler during the GCP step; Subscribe appends the
        /// collect-all button to this same list, so after OnShow it holds four nodes.
        /// </summary>
        private readonly List<ButtonNode> _gspSuppressedButtons;
        /// <summary>
        /// Stays None, the enum default, until OnShow; Subscribe, Unsubscribe, the outside-touch
        /// handler and Dispose all branch on it.
        /// </summary>
        private OnboardingStepType _currentStep;
        /// <summary>
        /// Only the filter from the latest Subscribe is kept, and Unsubscribe removes that one from
        /// the navigator root.
        /// </summary>
        private RectangularTouchFilter _rectangularTouchFilter;

        /// <summary>
        /// Scene nodes filled by InitializeComponents; the shadowHaxe and shadowMob groups hold
        /// buttons with the same ids, but only the shadowMob buttons get touch handlers in this
        /// class.
        /// </summary>
        public ControlNode _shadowHaxe;
        public ControlNode _shadowMob;
        public ControlNode _tutorialTooltips;
        public ControlNode _sound_show;
        public ControlNode _sound_btn;
        public ControlNode _animationTimer;
        public ButtonNode _btnPopup;
        public ButtonNode _btnClose;
        public ButtonNode _btnBuyNow;
        public MultilineBitmapTextNode _txt_description0;
        public MultilineBitmapTextNode _txt_title;
        public ButtonNode _shadowHaxebtnExit;
        public ButtonNode _shadowMobbtnExit;
        public ButtonNode _shadowHaxebtnGCP;
        public ButtonNode _shadowMobbtnGCP;
        public ButtonNode _shadowHaxebtnGCPCollectAll;
        public ButtonNode _shadowMobbtnGCPCollectAll;
        public ButtonNode _shadowHaxebtnMainBtns;
        public ButtonNode _shadowMobbtnMainBtns;
        public ButtonNode _shadowHaxebtnStash;
        public ButtonNode _shadowMobbtnStash;
        public BitmapTextNode _txt_buyBtn;
        
        public OnboardingView(ContainerNode node, IHierarchicContentManager contentManager, Navigator navigator, RectangularTouchFilter.Factory rectangularTouchFilterFactory)
            : base(node, contentManager)
        {
            _navigator = navigator;
            _rectangularTouchFilterFactory = rectangularTouchFilterFactory;
            _gspSuppressedButtons = new List<ButtonNode> {_shadowMobbtnGCP, _shadowMobbtnMainBtns, _shadowMobbtnExit
            };
        }

        /// <summary>
        /// Raised after DoClose when buy-now is tapped; the empty default handler lets it be
        /// invoked without a null check.
        /// </summary>
        public event Action BuyNowBtnClicked = () => { };

        /// <summary>
        /// Starts at the GCP step: the collect-all button gets the real handler, while the GCP,
        /// main-buttons and exit buttons get the accepting handler, and all four go into the touch
        /// filter.
        /// </summary>
        public override void OnShow()
        {
            base.OnShow();
            _currentStep = OnboardingStepType.GCP;
            ShadowMob_ShowShadowGSP();
            TutorialTooltips_ShowGCPTooltip();
            Subscribe(_shadowMobbtnGCPCollectAll, BtnGCP_OnTouchEvent, _gspSuppressedButtons);
        }

        /// <summary>
        /// Only the current step's subscriptions can still be attached, because every transition
        /// unsubscribes the previous step; at None nothing is removed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                switch (_currentStep)
                {
                    case OnboardingStepType.GCP:
                        Unsubscribe(_shadowMobbtnGCPCollectAll, BtnGCP_OnTouchEvent, _gspSuppressedButtons);
                        break;
                    case OnboardingStepType.InfoPopup:
                        Unsubscribe(_btnClose, BtnInfoPopupClose_OnTouchEvent);
                        break;
                    case OnboardingStepType.Stash:
                        Unsubscribe(_shadowMobbtnStash, BtnStash_OnTouchEvent);
                        break;
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Accepts the touch and does nothing else; Subscribe attaches it to the extra nodes it
        /// passes to the touch filter beside the step's main button.
        /// </summary>
        private static void SuppressButtonNode_OnTouchEvent(WidgetNode widgetNode, AbstractTouchEvent touchEvent)
        {
            touchEvent.Accept();
        }
        
        private void Subscribe(ButtonNode buttonNode, Action<WidgetNode, AbstractTouchEvent> handler,
            List<ButtonNode> suppressButtonsNodes = null)
        {
            // Once disposed nothing is attached, so a late call cannot put a new filter on the
            // navigator root.
            if (IsDisposed)
            {
                return;
            }
            buttonNode.TouchEvent += handler;
            AbstractNode[] excludeObjects;
            // The info-popup step ignores suppressButtonsNodes and always adds buy-now, with its
            // real handler, and the popup body, with the accepting one; _currentStep must already
            // be InfoPopup here, which is why ShowInfoPopup sets it first.
            if (_currentStep == OnboardingStepType.InfoPopup)
            {
                _btnBuyNow.TouchEvent += OnBtnBuyNow_OnTouchEvent;
                _btnPopup.TouchEvent += SuppressButtonNode_OnTouchEvent;
                excludeObjects = new AbstractNode[] {buttonNode, _btnBuyNow, _btnPopup};
            }
            else if (suppressButtonsNodes != null && suppressButtonsNodes.Count > 0)
            {
                foreach (var suppressButtonsNode in suppressButtonsNodes)
                {
                    suppressButtonsNode.TouchEvent += SuppressButtonNode_OnTouchEvent;
                }
                // Appends to the caller's list, not a copy; with _gspSuppressedButtons this makes
                // GCP, main buttons, exit and collect-all, so Unsubscribe's loop also removes the
                // accepting handler from collect-all, which never had it, a no-op for C# events.
                suppressButtonsNodes.Add(buttonNode);
                excludeObjects = suppressButtonsNodes.ToArray();
            }
            else
            {
                excludeObjects = new AbstractNode[] {buttonNode};
            }
            
            AddTouchFilter(excludeObjects);
        }

        private void AddTouchFilter(AbstractNode[] excludeObjects)
        {
            // A new filter is made on every call and overwrites _rectangularTouchFilter, so an
            // older filter still in the root's list could no longer be removed; each Subscribe
            // must therefore follow the Unsubscribe of the previous step.
            _rectangularTouchFilter = _rectangularTouchFilterFactory(RectangularTouchFilter.Mode.Rectangular,
                "SlotoBucksOnboarding.TouchFilter", ExclusivityState.ExclusiveOnAllow, excludeObjects);
            _rectangularTouchFilter.TouchOutsideAllowedAreas += FadeTouchFilter_OnTouchOutsideAllowedAreas;
            _navigator.Root.EventFilters.Add(_rectangularTouchFilter);
        }

        private async void OnBtnBuyNow_OnTouchEvent(WidgetNode node, AbstractTouchEvent @event)
        {
            // The wait outlives the touch dispatch, so the popup may be disposed when it ends;
            // hence the check.
            await Task.Delay(BtnAnimDelay);
            if (IsDisposed)
            {
                return;
            }
            // DoClose is called before BuyNowBtnClicked is raised, so listeners run after the
            // close has been requested.
            DoClose(Unit.Nothing);
            BuyNowBtnClicked();
        }

        private void FadeTouchFilter_OnTouchOutsideAllowedAreas()
        {
            // During the info-popup step an outside touch makes the same jump to the stash step as
            // the close button; during the stash step it closes without the fade and hide calls of
            // the stash button; in the GCP step it does nothing.
            switch (_currentStep)
            {
                case OnboardingStepType.InfoPopup:
                    ShowStashTooltip();
                    break;
                case OnboardingStepType.Stash:
                    DoClose(Unit.Nothing);
                    break;
            }
        }

        private void Unsubscribe(ButtonNode buttonNode, Action<WidgetNode, AbstractTouchEvent> handler,
            List<ButtonNode> suppressButtonsNodes = null)
        {
            buttonNode.TouchEvent -= handler;
            if (suppressButtonsNodes != null && suppressButtonsNodes.Count > 0)
            {
                foreach (var suppressButtonsNode in suppressButtonsNodes)
                {
                    suppressButtonsNode.TouchEvent -= SuppressButtonNode_OnTouchEvent;
                }
            }

            // Must run before _currentStep leaves InfoPopup, otherwise the buy-now and popup
            // handlers would stay attached.
            if (_currentStep == OnboardingStepType.InfoPopup)
            {
                _btnBuyNow.TouchEvent -= OnBtnBuyNow_OnTouchEvent;
                _btnPopup.TouchEvent -= SuppressButtonNode_OnTouchEvent;
            }

            // Null only if no Subscribe has run yet; the reference is not cleared, so a second
            // Unsubscribe removes the same filter again.
            if (_rectangularTouchFilter != null)
            {
                _rectangularTouchFilter.TouchOutsideAllowedAreas -= FadeTouchFilter_OnTouchOutsideAllowedAreas;
                _navigator.Root.EventFilters.Remove(_rectangularTouchFilter);
            }
        }

        private void BtnStash_OnTouchEvent(WidgetNode widgetNode, AbstractTouchEvent touchEvent)
        {
            // Ignores the touch, where the accepting and close handlers call Accept.
            touchEvent.Ignore();
            TutorialTooltips_FadeoutStashTooltip();
            ShadowMob_HideShadowStash();
            // The handler and filter come off before closing; if Dispose runs afterwards the step
            // is still Stash, so it repeats this Unsubscribe, and removing delegates that are no
            // longer attached has no effect.
            Unsubscribe(_shadowMobbtnStash, BtnStash_OnTouchEvent);
            DoClose(Unit.Nothing);
        }

        private async void BtnGCP_OnTouchEvent(WidgetNode widgetNode, AbstractTouchEvent touchEvent)
        {
            // The handler stays attached during the wait, so further taps each start their own
            // delayed continuation.
            touchEvent.Ignore();
            TutorialTooltips_FadeoutGCPTooltip();
            await Task.Delay(GCPToInfoPopupStepDelay);
            // Example: taps at 0 ms and 1000 ms resume at 3000 ms and 4000 ms; the first moves the
            // step to InfoPopup, so the second sees a step other than GCP and returns.
            if (IsDisposed || _currentStep != OnboardingStepType.GCP)
            {
                return;
            }
            // Runs while _currentStep is still GCP, so the InfoPopup-only handlers are left alone;
            // ShowInfoPopup then switches the step.
            Unsubscribe(_shadowMobbtnGCPCollectAll, BtnGCP_OnTouchEvent, _gspSuppressedButtons);
            ShadowMob_HideShadowGSP();
            ShowInfoPopup();
        }

        private void ShowInfoPopup()
        {
            // Set before Subscribe so that Subscribe takes its InfoPopup branch and wires buy-now
            // and the popup body.
            _currentStep = OnboardingStepType.InfoPopup;
            TutorialTooltips_ShowPopupTooltip();
            Subscribe(_btnClose, BtnInfoPopupClose_OnTouchEvent);
        }

        private async void BtnInfoPopupClose_OnTouchEvent(WidgetNode widgetNode, AbstractTouchEvent touchEvent)
        {
            // Accepted while the touch is still being dispatched, before the delay.
            touchEvent.Accept();
            await Task.Delay(BtnAnimDelay);
            if (IsDisposed)
            {
                return;
            }
            // Same transition an outside touch makes during the info-popup step.
            ShowStashTooltip();
        }

        private void ShowStashTooltip()
        {
            // Runs while the step is still InfoPopup, so buy-now and the popup body come off too;
            // Subscribe runs after the switch to Stash, so only the stash button is passed to the
            // new filter.
            Unsubscribe(_btnClose, BtnInfoPopupClose_OnTouchEvent);
            _currentStep = OnboardingStepType.Stash;
            ShadowMob_ShowShadowStash();
            TutorialTooltips_ShowStashTooltip();
            Subscribe(_shadowMobbtnStash, BtnStash_OnTouchEvent);
        }

        /// <summary>
        /// These wrappers each post a fixed event name to one scene node's state machine, so each
        /// string must match an event defined in the scene resource.
        /// </summary>
        public void ShadowHaxe_Default()
        {
            _shadowHaxe.PostStateMachineEvent("default");
        }

        public void ShadowHaxe_ShowShadowGSP()
        {
            _shadowHaxe.PostStateMachineEvent("showShadowGSP");
        }

        public void ShadowHaxe_HideShadowGSP()
        {
            _shadowHaxe.PostStateMachineEvent("hideShadowGSP");
        }

        public void ShadowHaxe_ShowShadowStash()
        {
            _shadowHaxe.PostStateMachineEvent("showShadowStash");
        }

        public void ShadowHaxe_HideShadowStash()
        {
            _shadowHaxe.PostStateMachineEvent("hideShadowStash");
        }

        public void ShadowHaxebtnExit_Up()
        {
            _shadowHaxebtnExit.PostStateMachineEvent("up");
        }

        public void ShadowHaxebtnGCP_Up()
        {
            _shadowHaxebtnGCP.PostStateMachineEvent("up");
        }

        public void ShadowHaxebtnGCPCollectAll_Up()
        {
            _shadowHaxebtnGCPCollectAll.PostStateMachineEvent("up");
        }

        public void ShadowHaxebtnMainBtns_Up()
        {
            _shadowHaxebtnMainBtns.PostStateMachineEvent("up");
        }

        public void ShadowHaxebtnStash_Up()
        {
            _shadowHaxebtnStash.PostStateMachineEvent("up");
        }

        public void ShadowMob_Default()
        {
            _shadowMob.PostStateMachineEvent("default");
        }

        public void ShadowMob_ShowShadowGSP()
        {
            _shadowMob.PostStateMachineEvent("showShadowGSP");
        }

        public void ShadowMob_HideShadowGSP()
        {
            _shadowMob.PostStateMachineEvent("hideShadowGSP");
        }

        public void ShadowMob_ShowShadowStash()
        {
            _shadowMob.PostStateMachineEvent("showShadowStash");
        }

        public void ShadowMob_HideShadowStash()
        {
            _shadowMob.PostStateMachineEvent("hideShadowStash");
        }

        public void ShadowMobbtnExit_Up()
        {
            _shadowMobbtnExit.PostStateMachineEvent("up");
        }

        public void ShadowMobbtnGCP_Up()
        {
            _shadowMobbtnGCP.PostStateMachineEvent("up");
        }

        public void ShadowMobbtnGCPCollectAll_Up()
        {
            _shadowMobbtnGCPCollectAll.PostStateMachineEvent("up");
        }

        public void ShadowMobbtnMainBtns_Up()
        {
            _shadowMobbtnMainBtns.PostStateMachineEvent("up");
        }

        public void ShadowMobbtnStash_Up()
        {
            _shadowMobbtnStash.PostStateMachineEvent("up");
        }

        public void TutorialTooltips_Hide()
        {
            _tutorialTooltips.PostStateMachineEvent("Hide");
        }

        public void TutorialTooltips_ShowPopupTooltip()
        {
            _tutorialTooltips.PostStateMachineEvent("ShowPopupTooltip");
        }

        public void TutorialTooltips_FadeoutPopupTooltip()
        {
            _tutorialTooltips.PostStateMachineEvent("FadeoutPopupTooltip");
        }

        public void TutorialTooltips_ShowGCPTooltip()
        {
            _tutorialTooltips.PostStateMachineEvent("ShowGCPTooltip");
        }

        public void TutorialTooltips_FadeoutGCPTooltip()
        {
            _tutorialTooltips.PostStateMachineEvent("FadeoutGCPTooltip");
        }

        public void TutorialTooltips_ShowStashTooltip()
        {
            _tutorialTooltips.PostStateMachineEvent("ShowStashTooltip");
        }

        public void TutorialTooltips_FadeoutStashTooltip()
        {
            _tutorialTooltips.PostStateMachineEvent("FadeoutStashTooltip");
        }

        public void BtnPopup_Up()
        {
            _btnPopup.PostStateMachineEvent("up");
        }

        public void BtnClose_Up()
        {
            _btnClose.PostStateMachineEvent("up");
        }

        public void BtnBuyNow_Up()
        {
            _btnBuyNow.PostStateMachineEvent("up");
        }

        public void Sound_show_Default()
        {
            _sound_show.PostStateMachineEvent("default");
        }

        public void Sound_show_Play()
        {
            _sound_show.PostStateMachineEvent("play");
        }

        public void Sound_btn_Default()
        {
            _sound_btn.PostStateMachineEvent("default");
        }

        public void Sound_btn_Play()
        {
            _sound_btn.PostStateMachineEvent("play");
        }

        public void AnimationTimer_Default()
        {
            _animationTimer.PostStateMachineEvent("default");
        }

        public void AnimationTimer_Timer()
        {
            _animationTimer.PostStateMachineEvent("timer");
        }

        /// <summary>
        /// Parent nodes are looked up before the nodes under them, because the buttons and texts
        /// are searched inside _tutorialTooltips, _shadowHaxe, _shadowMob and _btnBuyNow; the base
        /// call runs after all fields are set.
        /// </summary>
        protected override void InitializeComponents()
        {
            this._shadowHaxe = this._sceneObject.FindById<ControlNode>("shadowHaxe");
            this._shadowMob = this._sceneObject.FindById<ControlNode>("shadowMob");
            this._tutorialTooltips = this._sceneObject.FindById<ControlNode>("TutorialTooltips");
            this._sound_show = this._sceneObject.FindById<ControlNode>("sound_show");
            this._sound_btn = this._sceneObject.FindById<ControlNode>("sound_btn");
            this._animationTimer = this._sceneObject.FindById<ControlNode>("animationTimer");
            this._btnPopup = this._tutorialTooltips.FindById<ButtonNode>("btnPopup");
            this._btnClose = this._tutorialTooltips.FindById<ButtonNode>("btnClose");
            this._btnBuyNow = this._tutorialTooltips.FindById<ButtonNode>("btnBuyNow");
            this._txt_description0 = this._tutorialTooltips.FindById<MultilineBitmapTextNode>("txt_description0");
            this._txt_title = this._tutorialTooltips.FindById<MultilineBitmapTextNode>("txt_title");
            this._shadowHaxebtnExit = this._shadowHaxe.FindById<ButtonNode>("btnExit");
            this._shadowMobbtnExit = this._shadowMob.FindById<ButtonNode>("btnExit");
            this._shadowHaxebtnGCP = this._shadowHaxe.FindById<ButtonNode>("btnGCP");
            this._shadowMobbtnGCP = this._shadowMob.FindById<ButtonNode>("btnGCP");
            this._shadowHaxebtnGCPCollectAll = this._shadowHaxe.FindById<ButtonNode>("btnGCPCollectAll");
            this._shadowMobbtnGCPCollectAll = this._shadowMob.FindById<ButtonNode>("btnGCPCollectAll");
            this._shadowHaxebtnMainBtns = this._shadowHaxe.FindById<ButtonNode>("btnMainBtns");
            this._shadowMobbtnMainBtns = this._shadowMob.FindById<ButtonNode>("btnMainBtns");
            this._shadowHaxebtnStash = this._shadowHaxe.FindById<ButtonNode>("btnStash");
            this._shadowMobbtnStash = this._shadowMob.FindById<ButtonNode>("btnStash");
            this._txt_buyBtn = this._btnBuyNow.FindById<BitmapTextNode>("txt_buyBtn");

            base.InitializeComponents();
        }

        /// <summary>
        /// None comes first, so it is the value _currentStep holds before OnShow.
        /// </summary>
        private enum OnboardingStepType
        {
            None,
            GCP,
            InfoPopup,
            Stash
        }
    }
}
