/*
 * Popup view bound to a scene file. InitializeComponents finds the named nodes under "popup". The
 * constructor then starts the show animation and adds event filters that turn the scene events
 * "showWinMascotAnim" and "btnProgressFull" into MascotDoWinHandUpEvent and
 * ProgressButtonFullEvent. It also forwards taps on the touch area and clicks on the see-in-clan
 * button as plain events. The presenter subscribes to these events and fills in the trigger and XP
 * texts.
 */
using System;
using Monosyne;
using Monosyne.Content;
using Monosyne.Events.Filters;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common;
using SF.Common.UI;
using SF.Common.Utils;
using BRITEVEX.Viper.Extensions;

namespace BRITEVEX.ClansMascot.ShowXPReceived.View
{
    [SceneResource("ClansMascot/XPReceivedPopup/sceneXPReceivedPopup@.object", ScreenConstructor.V2)]
    public class MascotShowXpReceivedPopupView : PopupV3<Unit>, IMascotShowXpReceivedPopupView
    {
        /// <summary>
        /// Each event starts with an empty handler, so raising it never needs a null check, even
        /// before the presenter subscribes.
        /// </summary>
        public event Action MascotDoWinHandUpEvent = () => { };
        public event Action ProgressButtonFullEvent = () => { };
        public event Action OnPopupTouch = () => { };
        public event Action OnSeeInClanButtonClicked = () => { };

        public ControlNode _popup;
        public WidgetNode _popupTouchArea;
        public BitmapTextNode _woohooTxt;
        public ContainerNode _mascotCharacterHolder;
        public BitmapTextNode _clanEarnedTxt;
        public BitmapTextNode _triggerTxt;
        public BitmapTextNode _energyPointsTxt;
        public BitmapTextNode _earnedXPTxt;
        public ButtonNode _seeInClanBtn;
        public BitmapTextNode _seeInClanBtnTxt;

        public MascotShowXpReceivedPopupView(ContainerNode node, IHierarchicContentManager contentManager) :
            base(node, contentManager)
        {
            // The constructor body uses nodes that InitializeComponents assigns, so they must
            // already be resolved when it runs. The show animation begins as soon as the view is
            // constructed.
            Popup_ShowAnim();

            // Raises MascotDoWinHandUpEvent when the popup's scene posts "showWinMascotAnim",
            // which lets the scene animation set when the mascot reacts.
            var showWinMascotAnim = new EventFilterByEventName("showWinMascotAnim", () => MascotDoWinHandUpEvent());
            _popup.EventFilters.Add(showWinMascotAnim);
            // Raises ProgressButtonFullEvent on "btnProgressFull". The presenter closes the popup
            // on this event.
            var btnProgressFull = new EventFilterByEventName("btnProgressFull", () =>
            {
                ProgressButtonFullEvent();
            });
            _popup.EventFilters.Add(btnProgressFull);

            _popupTouchArea.TouchEvent += OnTouchEvent;
            _seeInClanBtn.Clicked += () => OnSeeInClanButtonClicked();
        }

        public void SetTriggerText(string text)
        {
            // Capitalizes the first character with FirstCharToUpper before display.
            _triggerTxt.TextLineRenderer.Text = text.FirstCharToUpper();
        }

        public void SetEnergyPointsText(string text)
        {
            _earnedXPTxt.TextLineRenderer.Text = text;
        }

        private void OnTouchEvent(WidgetNode widget, Monosyne.Events.AbstractTouchEvent touchEvent)
        {
            // Only the concrete TouchEvent type closes the popup, and other touch event kinds are
            // ignored. Accept marks the event as handled.
            if (touchEvent is Monosyne.Events.TouchEvent)
            {
                touchEvent.Accept();
                OnPopupTouch();
            }
        }

        public ContainerNode MascotCharacterHolder => _mascotCharacterHolder;

        /// <summary>
        /// Left empty, so the back button does nothing. The popup closes only through a tap, the
        /// progress event or the see-in-clan button.
        /// </summary>
        protected override void OnBackButton()
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // When disposed explicitly, the view detaches its node from the parent scene
                // before the base disposal runs.
                this.DetachFromParent();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// These methods drive the scene's state machines by posting named events.
        /// </summary>
        public void Popup_Default() => _popup.PostStateMachineEvent("default");
        public void Popup_ShowAnim() => _popup.PostStateMachineEvent("showAnim");
        public void Popup_HideAnim() => _popup.PostStateMachineEvent("hideAnim");

        public void SeeInClanBtn_Up() => _seeInClanBtn.PostStateMachineEvent("up");

        /// <summary>
        /// Every node is searched inside "popup", except the button text, which is searched inside
        /// the button itself.
        /// </summary>
        protected override void InitializeComponents()
        {
            _popup = _sceneObject.FindById<ControlNode>("popup");
            _popupTouchArea = _popup.FindById<WidgetNode>("popupTouchArea");
            _woohooTxt = _popup.FindById<BitmapTextNode>("woohooTxt");
            _mascotCharacterHolder = _popup.FindById<ContainerNode>("mascotCharacterHolder");
            _clanEarnedTxt = _popup.FindById<BitmapTextNode>("clanEarnedTxt");
            _triggerTxt = _popup.FindById<BitmapTextNode>("triggerTxt");
            _energyPointsTxt = _popup.FindById<BitmapTextNode>("energyPointsTxt");
            _earnedXPTxt = _popup.FindById<BitmapTextNode>("earnedXPTxt");
            _seeInClanBtn = _popup.FindById<ButtonNode>("seeInClanBtn");
            _seeInClanBtnTxt = _seeInClanBtn.FindById<BitmapTextNode>("seeInClanBtnTxt");
            
            base.InitializeComponents();
        }
    }
}
