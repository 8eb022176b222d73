/*
 * Runs the raid alert popup. It binds nodes of a V3 scene object to fields, shows a countdown in a
 * text node, and forwards clicks on the buy button as an event to outside listeners.
 * InitializeComponents fills the node fields by id lookups, and the constructor then saves the
 * timer node's starting text as a formatting template. OnShow raises StartAutoCloseTimer and
 * subscribes to both buttons; the close button, AutoClosePopup and ClosePopup all remove those
 * handlers and call DoClose. Visual states change only through named events posted to the state
 * machines of the popup widget, the two buttons and the bear control.
 */
using System;
using System.Collections.Generic;
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Content;
using SF.Common.UI;
using BRITEVEX.CasinoGuard.Booster.Presenter.Interface;
using BRITEVEX.CasinoGuard.Raid.Presenter.Interface;
using BRITEVEX.CasinoGuard.Timer.View.Interface;
using BRITEVEX.CasinoGuard.Utils;
using BRITEVEX.CasinoGuard.Utils.AutoClosePresenter;
using BRITEVEX.Presenters.Presenter;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;

namespace BRITEVEX.CasinoGuard.Raid.View
{
    /// <summary>
    /// Ties this class to a V3 scene resource loaded under the prefab constructor, so the node ids
    /// looked up in InitializeComponents must exist in that scene.
    /// </summary>
    [SceneResource("CasinoGuard/Popups/Alert/sceneAlertPopup@.object", ScreenConstructor.Prefabs, SceneVersion.V3)]
    public class CasinoGuardRaidAlertPopup :
        PopupV3<Unit>,
        ICasinoGuardRaidAlertTimerView,
        IPresenterView,
        ICasinoGuardAutoCloseablePopup,
        ICasinoGuardBuyBoosterView,
        ICasinoGuardRaidAlertPopup
    {
        /// <summary>
        /// Holds the timer text exactly as the scene first supplied it. Every SetAlertTimerText
        /// call formats from this saved value, so it never works from text an earlier update
        /// already replaced.
        /// </summary>
        private readonly string _timerTextTemplate;

        /// <summary>
        /// The three events start with empty lambdas, so they hold at least one handler unless a
        /// subscriber assigns null. That is why Dispose, OnShow and OnBtnEarnHoneyClicked can
        /// invoke them without a null check.
        /// </summary>
        public event Action Disposing = () => { };
        public event Action StartAutoCloseTimer = () => { };
        public event Action BuyClicked = () => { };

        #region Exposed XDV Nodes
        /// <summary>
        /// The public node fields below are assigned only in InitializeComponents and stay null
        /// until it runs. Each comes from a FindById call on its parent node, so its value depends
        /// on the scene tree and the ids used there.
        /// </summary>
        public WidgetNode _alertPopup;
        public BitmapTextNode _txtSpinToStay;
        public BitmapTextNode _txtMoleRaid;
        public BitmapTextNode _txtTimer;

        public ButtonNode _btnClose;
        public ButtonNode _btnEarnHoney;
        public BitmapTextNode _txtCodeRed;

        /// <summary>
        /// Target of the Bear_* state machine events, and the root from which InitializeComponents
        /// finds every bear mesh and skinner node.
        /// </summary>
        public ControlNode _bear;

        /// <summary>
        /// Found under _btnEarnHoney, not under _alertPopup. SetCost writes the booster price into
        /// this node, so the price is shown on the buy button itself.
        /// </summary>
        public BitmapTextNode _txtFasterHoney;

        public ContainerNode _root;
        public TexturedMeshNode _bear_lookingR_shadow;

        public TexturedMeshNode _bear_lookingR_L_foot;

        public TexturedSkinnerNode _bear_lookingR_L_foot_trous;

        public TexturedMeshNode _bear_lookingR_R_foot;

        public TexturedSkinnerNode _bear_lookingR_R_foot_trous;
        public TexturedMeshNode _bear_lookingR_belly;

        public TexturedMeshNode _bear_alarm_R_sleeve_2;
        public TexturedMeshNode _bear_alarm_R_sleeve_1;

        public TexturedMeshNode _bear_alarm_ear_left;

        public TexturedSkinnerNode _bear_lookingR_shirt;

        public TexturedSkinnerNode _bear_lookingR_suite;

        public TexturedSkinnerNode _bear_lookingR_button_02;

        public TexturedSkinnerNode _bear_lookingR_button_01;
        public TexturedMeshNode _bear_lookingR_R_hand;

        public TexturedMeshNode _bear_alarm_R_hand;

        public TexturedMeshNode _bear_alarm_radio;
        public TexturedMeshNode _bear_alarm_radio_waves_01;
        public TexturedMeshNode _bear_alarm_radio_waves_02;
        public TexturedMeshNode _bear_alarm_radio_waves_03;

        public TexturedMeshNode _bear_alarm_sweatdrops_01;
        public TexturedMeshNode _bear_alarm_sweatdrops_02;
        public TexturedMeshNode _bear_alarm_sweatdrops_03;
        public TexturedMeshNode _bear_alarm_sweatdrops_04;

        public TexturedMeshNode _glow;

        public TexturedMeshNode _r8;
        public TexturedSkinnerNode _bear_alarm_head_ball;

        public TexturedMeshNode _bear_alarm_glasses;

        public TexturedMeshNode _bear_alarm_nose;

        public TexturedMeshNode _bear_alarm_L_eyebrow;

        public TexturedMeshNode _bear_alarm_R_eyebrow;

        public TexturedMeshNode _bear_alarm_ear_right;

        public TexturedSkinnerNode _bear_alarm_earbud;

        public TexturedSkinnerNode _bear_lookingR_R_sleeve;

        /// <summary>
        /// The only field filled by FindAllById, so it can hold any number of mesh nodes with the
        /// id "signal", including none. It is separate from _signal, which is a single
        /// ContainerNode with the same id found under _bear_alarm_walkie.
        /// </summary>
        public IReadOnlyCollection<TexturedMeshNode> _bearsignal;
        public ContainerNode _scale_position;
        public ContainerNode _bear_lookingR_character;
        public ContainerNode _bear_lookingR_body;

        /// <summary>
        /// The long combined names mark ContainerNode lookups whose ids also name a mesh or skinner
        /// node found from _bear. For example, "Bear_lookingR_shadow" is found once as a
        /// TexturedMeshNode and once, through this field, as a ContainerNode under _scale_position.
        /// </summary>
        public ContainerNode _scale_positionBear_lookingR_shadow;
        public ContainerNode _bear_Alarm_TEMP;
        public ContainerNode _aLARM_HAND;
        public ContainerNode _rH;
        public ContainerNode _bear_lookingR_characterBear_lookingR_belly;
        public ContainerNode _bear_lookingR_Foot_CTRL_R;
        public ContainerNode _bear_lookingR_Foot_CTRL_L;
        public ContainerNode _bear_body;
        public ContainerNode _bear_lookingR_bodyBear_lookingR_suite;
        public ContainerNode _bear_lookingR_bellyBear_lookingR_L_foot_trous;
        public ContainerNode _bear_lookingR_bellyBear_lookingR_R_foot_trous;
        public ContainerNode _rL;
        public ContainerNode _lL;
        public ContainerNode _bear_lookingR_buttons;
        public ContainerNode _bear_lookingR_suiteBear_lookingR_shirt;
        public ContainerNode _bear_lookingR_suiteBear_lookingR_R_sleeve;
        public ContainerNode _bear_alarm_R_arms;
        public ContainerNode _bear_Alarm_head;
        public ContainerNode _bear_lookingR_L_foot_trousBear_lookingR_L_foot;
        public ContainerNode _bear_lookingR_R_foot_trousBear_lookingR_R_foot;
        public ContainerNode _bear_lookingR_earbud_2;
        public ContainerNode _bear_lookingR_R_sleeve2;
        public ContainerNode _bear_alarm_R_armsBear_alarm_R_sleeve_1;
        public ContainerNode _bear_lookingR_ear_left2;
        public ContainerNode _bear_lookingR_eyebrows2;
        public ContainerNode _bear_lookingR_ear_right2;
        public ContainerNode _bear_lookingR_glasses2;
        public ContainerNode _bear_lookingR_smile_3;
        public ContainerNode _bone2;
        public ContainerNode _bear_lookingR_Nose2;
        public ContainerNode _bear_lookingR_smile_4;
        public ContainerNode _bear_Alarm_head2;
        public ContainerNode _bear_Alarm_head3;
        public ContainerNode _bear_Alarm_head4;
        public ContainerNode _bear_Alarm_head5;
        public ContainerNode _bear_Alarm_head6;
        public ContainerNode _bear_Alarm_head7;
        public ContainerNode _bear_lookingR_smile_1_4;
        public ContainerNode _bear_lookingR_R_sleeve2Bear_lookingR_R_hand;
        public ContainerNode _bear_alarm_R_sleeve_1Bear_alarm_R_hand;
        public ContainerNode _bear_lookingR_L_eyebrow2;
        public ContainerNode _bear_lookingR_R_eyebrow2;
        public ContainerNode _bear_lookingR_earbuds2;
        public ContainerNode _bear_lookingR_smile_1_3;
        public ContainerNode _bear_lookingR_jaw3;
        public ContainerNode _bear_lookingR_jaw4;
        public ContainerNode _bear_alarm_walkie;
        public ContainerNode _bear_alarm_walkieBear_alarm_radio_waves_01;
        public ContainerNode _bear_alarm_walkieBear_alarm_radio_waves_02;
        public ContainerNode _bear_alarm_walkieBear_alarm_radio_waves_03;
        public ContainerNode _signal;
        public ContainerNode _signal2;
        #endregion

        public CasinoGuardRaidAlertPopup(ContainerNode node, IHierarchicContentManager contentManager)
            : base(node, contentManager)
        {
            // Reading _txtTimer here depends on the base constructor having already run
            // InitializeComponents, because that method is the only place _txtTimer is assigned.
            // If it ran later, this line would hit a null node.
            _timerTextTemplate = _txtTimer.TextRenderer.Text;
        }

        /// <summary>
        /// Exposes the base class's Game under a separate name.
        /// </summary>
        public Game GameContainer => Game;

        public override void OnShow()
        {
            // The auto-close event fires before the button handlers are attached, so a listener
            // that closes the popup at once gets in before either button is wired.
            StartAutoCloseTimer();

            // These subscriptions are added on each OnShow call with no check. If OnShow ran twice
            // before a close, each click would call its handler twice.
            _btnClose.Clicked += OnBtnCloseClicked;
            _btnEarnHoney.Clicked += OnBtnEarnHoneyClicked;
        }

        public void ShowAlertTimer()
        {
        }

        public void HideAlertTimer()
        {
        }

        public void SetAlertTimerText(TimeSpan timeLeft)
        {
            // Formats from the saved template, not from the node's current text. The result
            // depends only on timeLeft and the scene's starting text.
            _txtTimer.TextRenderer.Text = timeLeft.GetTimerShortText(_timerTextTemplate);
        }

        public void AutoClosePopup()
        {
            // Uses the same close path as the close button, so the button handlers are removed
            // before DoClose.
            ClosePopupInternal();
        }

        public void HideBuyButton()
        {
            // Posts the same "empty" button state that ShowBoosterActive posts. The Clicked
            // subscription stays in place, so the button's state machine alone decides how the
            // button looks and responds.
            BtnEarnHoney_Empty();
        }

        public void ShowBoosterActive()
        {
            // Shares the "empty" state with HideBuyButton. No other node changes to tell an active
            // booster apart from a hidden buy button.
            BtnEarnHoney_Empty();
        }

        public void ShowBuyButton()
        {
            // Returns the buy button to its "up" state, the same event BtnEarnHoney_Up posts.
            BtnEarnHoney_Up();
        }

        public void SetCost(double cost)
        {
            // Uses the default double.ToString, which follows the current culture and leaves out
            // trailing zeros. For example, 2.0 shows as "2", and 1.5 shows as "1.5" or "1,5"
            // depending on the culture's decimal separator.
            _txtFasterHoney.TextRenderer.Text = cost.ToString();
        }

        public void SetSpinCount(int count)
        {
        }

        public void ClosePopup()
        {
            ClosePopupInternal();
        }

        /// <summary>
        /// The empty override replaces whatever the base class would do on the back button, so the
        /// back button does nothing while this popup is up.
        /// </summary>
        protected override void OnBackButton()
        {
        }

        protected override void Dispose(bool disposing)
        {
            // The base class is disposed first, and only then is the Disposing event raised.
            // Handlers that run in response are therefore called after base cleanup has finished.
            base.Dispose(disposing);
            // When disposing is false, the method returns before raising events or touching the
            // button nodes.
            if (!disposing)
            {
                return;
            }

            // Invoked without a null check because the field starts with an empty handler.
            Disposing();

            // Removing a handler that is not attached does nothing for a C# event. These lines
            // therefore work whether or not ClosePopupInternal already detached the handlers.
            _btnClose.Clicked -= OnBtnCloseClicked;
            _btnEarnHoney.Clicked -= OnBtnEarnHoneyClicked;
        }

        private void OnBtnCloseClicked()
        {
            // A click on the close button goes through the same path as AutoClosePopup and
            // ClosePopup.
            ClosePopupInternal();
        }

        private void ClosePopupInternal()
        {
            // The handlers are removed before DoClose, so clicks that arrive while the popup
            // closes no longer reach ClosePopupInternal or raise BuyClicked.
            _btnClose.Clicked -= OnBtnCloseClicked;
            _btnEarnHoney.Clicked -= OnBtnEarnHoneyClicked;

            // Completes the popup with Unit.Nothing; the popup's result type is Unit, so there is
            // no real result to return.
            DoClose(Unit.Nothing);
        }

        private void OnBtnEarnHoneyClicked()
        {
            // Only passes the click on. Buying, and any change to the button state, is left to the
            // BuyClicked subscribers.
            BuyClicked();
        }

        public void AlertPopup_Show()
        {
            // These helpers send fixed event names to a node's state machine. Each string must
            // match an event defined in the scene, and a rename on either side breaks the link
            // only when the program runs.
            _alertPopup.PostStateMachineEvent("show");
        }

        public void AlertPopup_Static()
        {
            _alertPopup.PostStateMachineEvent("static");
        }

        public void AlertPopup_Hide()
        {
            _alertPopup.PostStateMachineEvent("hide");
        }

        public void BtnClose_NoSoundHover()
        {
            // Close button states: the hover variants differ only by sound, and "up" resets the
            // button.
            _btnClose.PostStateMachineEvent("noSoundHover");
        }

        public void BtnClose_YesSoundHover()
        {
            _btnClose.PostStateMachineEvent("yesSoundHover");
        }

        public void BtnClose_Up()
        {
            _btnClose.PostStateMachineEvent("up");
        }

        public void BtnEarnHoney_NoSoundHover()
        {
            _btnEarnHoney.PostStateMachineEvent("noSoundHover");
        }

        public void BtnEarnHoney_YesSoundHover()
        {
            _btnEarnHoney.PostStateMachineEvent("yesSoundHover");
        }

        public void BtnEarnHoney_Up()
        {
            // The buy button takes the same hover and up events as the close button, plus "empty",
            // which the buy-button view methods use to hide it.
            _btnEarnHoney.PostStateMachineEvent("up");
        }

        public void BtnEarnHoney_Empty()
        {
            // HideBuyButton and ShowBoosterActive both end up here; ShowBuyButton undoes it by
            // posting "up".
            _btnEarnHoney.PostStateMachineEvent("empty");
        }

        public void Bear_AnimationRepeat()
        {
            // The bear control's animation events: "animation", "animation_repeat" and "default".
            // Nothing in this class calls them itself.
            _bear.PostStateMachineEvent("animation_repeat");
        }

        public void Bear_Default()
        {
            _bear.PostStateMachineEvent("default");
        }

        public void Bear_Animation()
        {
            _bear.PostStateMachineEvent("animation");
        }

        protected override void InitializeComponents()
        {
            // Each lookup is made on a node already found, so the order matters. Moving a line
            // above the one that sets its parent would call FindById on a null field.
            _alertPopup = _sceneObject.FindById<WidgetNode>("alertPopup");
            _txtSpinToStay = _alertPopup.FindById<BitmapTextNode>("txtSpinToStay");
            _txtMoleRaid = _alertPopup.FindById<BitmapTextNode>("txtMoleRaid");
            _txtTimer = _alertPopup.FindById<BitmapTextNode>("txtTimer");
            _btnClose = _alertPopup.FindById<ButtonNode>("btnClose");
            _btnEarnHoney = _alertPopup.FindById<ButtonNode>("btnEarnHoney");
            _txtCodeRed = _alertPopup.FindById<BitmapTextNode>("txtCodeRed");
            _bear = _alertPopup.FindById<ControlNode>("bear");

            // The price text lives inside the buy button, so it must be looked up after
            // _btnEarnHoney is set.
            _txtFasterHoney = _btnEarnHoney.FindById<BitmapTextNode>("txtFasterHoney");

            // All bear mesh and skinner nodes are searched from _bear itself, while the container
            // hierarchy below is walked step by step from _root downward.
            _root = _bear.FindById<ContainerNode>("root");
            _bear_lookingR_shadow = _bear.FindById<TexturedMeshNode>("Bear_lookingR_shadow");
            _bear_lookingR_L_foot = _bear.FindById<TexturedMeshNode>("Bear_lookingR_L_foot");
            _bear_lookingR_L_foot_trous =
                _bear.FindById<TexturedSkinnerNode>("Bear_lookingR_L_foot_trous");
            _bear_lookingR_R_foot = _bear.FindById<TexturedMeshNode>("Bear_lookingR_R_foot");
            _bear_lookingR_R_foot_trous =
                _bear.FindById<TexturedSkinnerNode>("Bear_lookingR_R_foot_trous");
            _bear_lookingR_belly = _bear.FindById<TexturedMeshNode>("Bear_lookingR_belly");
            _bear_alarm_R_sleeve_2 = _bear.FindById<TexturedMeshNode>("Bear_alarm_R_sleeve_2");
            _bear_alarm_R_sleeve_1 = _bear.FindById<TexturedMeshNode>("Bear_alarm_R_sleeve_1");
            _bear_alarm_ear_left = _bear.FindById<TexturedMeshNode>("Bear_alarm_ear_left");
            _bear_lookingR_shirt = _bear.FindById<TexturedSkinnerNode>("Bear_lookingR_shirt");
            _bear_lookingR_suite = _bear.FindById<TexturedSkinnerNode>("Bear_lookingR_suite");
            _bear_lookingR_button_02 =
                _bear.FindById<TexturedSkinnerNode>("Bear_lookingR_button_02");
            _bear_lookingR_button_01 =
                _bear.FindById<TexturedSkinnerNode>("Bear_lookingR_button_01");
            _bear_lookingR_R_hand = _bear.FindById<TexturedMeshNode>("Bear_lookingR_R_hand");
            _bear_alarm_R_hand = _bear.FindById<TexturedMeshNode>("Bear_alarm_R_hand");
            _bear_alarm_radio = _bear.FindById<TexturedMeshNode>("Bear_alarm_radio");
            _bear_alarm_radio_waves_01 =
                _bear.FindById<TexturedMeshNode>("Bear_alarm_radio_waves_01");
            _bear_alarm_radio_waves_02 =
                _bear.FindById<TexturedMeshNode>("Bear_alarm_radio_waves_02");
            _bear_alarm_radio_waves_03 =
                _bear.FindById<TexturedMeshNode>("Bear_alarm_radio_waves_03");
            _bear_alarm_sweatdrops_01 =
                _bear.FindById<TexturedMeshNode>("Bear_alarm_sweatdrops_01");
            _bear_alarm_sweatdrops_02 =
                _bear.FindById<TexturedMeshNode>("Bear_alarm_sweatdrops_02");
            _bear_alarm_sweatdrops_03 =
                _bear.FindById<TexturedMeshNode>("Bear_alarm_sweatdrops_03");
            _bear_alarm_sweatdrops_04 =
                _bear.FindById<TexturedMeshNode>("Bear_alarm_sweatdrops_04");
            _glow = _bear.FindById<TexturedMeshNode>("glow");
            _r8 = _bear.FindById<TexturedMeshNode>("r8");
            _bear_alarm_head_ball =
                _bear.FindById<TexturedSkinnerNode>("Bear_alarm_head_ball");
            _bear_alarm_glasses = _bear.FindById<TexturedMeshNode>("Bear_alarm_glasses");
            _bear_alarm_nose = _bear.FindById<TexturedMeshNode>("Bear_alarm_nose");
            _bear_alarm_L_eyebrow = _bear.FindById<TexturedMeshNode>("Bear_alarm_L_eyebrow");
            _bear_alarm_R_eyebrow = _bear.FindById<TexturedMeshNode>("Bear_alarm_R_eyebrow");
            _bear_alarm_ear_right = _bear.FindById<TexturedMeshNode>("Bear_alarm_ear_right");
            _bear_alarm_earbud = _bear.FindById<TexturedSkinnerNode>("Bear_alarm_earbud");
            _bear_lookingR_R_sleeve =
                _bear.FindById<TexturedSkinnerNode>("Bear_lookingR_R_sleeve");
            _bearsignal = _bear.FindAllById<TexturedMeshNode>("signal");
            // From here each container comes from the container found just before it, following
            // the scene's parent chain: _root, then _scale_position, then the character and body
            // nodes, then the head, arms and walkie.
            _scale_position = _root.FindById<ContainerNode>("scale_position");
            _bear_lookingR_character = _scale_position.FindById<ContainerNode>("Bear_lookingR_character");
            _bear_lookingR_body = _scale_position.FindById<ContainerNode>("Bear_lookingR_body");

            _scale_positionBear_lookingR_shadow = _scale_position.FindById<ContainerNode>("Bear_lookingR_shadow");
            _bear_Alarm_TEMP = _scale_position.FindById<ContainerNode>("bear_Alarm_TEMP");
            _aLARM_HAND = _scale_position.FindById<ContainerNode>("ALARM_HAND");
            _rH = _scale_position.FindById<ContainerNode>("RH");
            // A second lookup of the id "Bear_lookingR_belly", this time as a ContainerNode under
            // the character node instead of the mesh found from _bear.
            _bear_lookingR_characterBear_lookingR_belly = _bear_lookingR_character.FindById<ContainerNode>("Bear_lookingR_belly");
            _bear_lookingR_Foot_CTRL_R = _bear_lookingR_character.FindById<ContainerNode>("Bear_lookingR_Foot_CTRL_R");
            _bear_lookingR_Foot_CTRL_L = _bear_lookingR_character.FindById<ContainerNode>("Bear_lookingR_Foot_CTRL_L");
            _bear_body = _bear_lookingR_body.FindById<ContainerNode>("bear_body");
            _bear_lookingR_bodyBear_lookingR_suite = _bear_lookingR_body.FindById<ContainerNode>("Bear_lookingR_suite");
            _bear_lookingR_bellyBear_lookingR_L_foot_trous = _bear_lookingR_characterBear_lookingR_belly.FindById<ContainerNode>("Bear_lookingR_L_foot_trous");
            _bear_lookingR_bellyBear_lookingR_R_foot_trous = _bear_lookingR_characterBear_lookingR_belly.FindById<ContainerNode>("Bear_lookingR_R_foot_trous");
            _rL = _bear_lookingR_Foot_CTRL_R.FindById<ContainerNode>("RL");
            _lL = _bear_lookingR_Foot_CTRL_L.FindById<ContainerNode>("LL");
            _bear_lookingR_buttons = _bear_body.FindById<ContainerNode>("Bear_lookingR_buttons");
            _bear_lookingR_suiteBear_lookingR_shirt = _bear_lookingR_bodyBear_lookingR_suite.FindById<ContainerNode>("Bear_lookingR_shirt");
            _bear_lookingR_suiteBear_lookingR_R_sleeve = _bear_lookingR_bodyBear_lookingR_suite.FindById<ContainerNode>("Bear_lookingR_R_sleeve");
            _bear_alarm_R_arms = _bear_lookingR_bodyBear_lookingR_suite.FindById<ContainerNode>("Bear_alarm_R_arms");
            _bear_Alarm_head = _bear_lookingR_bodyBear_lookingR_suite.FindById<ContainerNode>("Bear_Alarm_head");
            _bear_lookingR_L_foot_trousBear_lookingR_L_foot = _bear_lookingR_bellyBear_lookingR_L_foot_trous.FindById<ContainerNode>("Bear_lookingR_L_foot");
            _bear_lookingR_R_foot_trousBear_lookingR_R_foot = _bear_lookingR_bellyBear_lookingR_R_foot_trous.FindById<ContainerNode>("Bear_lookingR_R_foot");
            _bear_lookingR_earbud_2 = _bear_lookingR_suiteBear_lookingR_shirt.FindById<ContainerNode>("Bear_lookingR_earbud_2");
            _bear_lookingR_R_sleeve2 = _bear_lookingR_suiteBear_lookingR_R_sleeve.FindById<ContainerNode>("Bear_lookingR_R_sleeve2");
            _bear_alarm_R_armsBear_alarm_R_sleeve_1 = _bear_alarm_R_arms.FindById<ContainerNode>("Bear_alarm_R_sleeve_1");
            _bear_lookingR_ear_left2 = _bear_Alarm_head.FindById<ContainerNode>("Bear_lookingR_ear_left2");
            _bear_lookingR_eyebrows2 = _bear_Alarm_head.FindById<ContainerNode>("Bear_lookingR_eyebrows2");
            _bear_lookingR_ear_right2 = _bear_Alarm_head.FindById<ContainerNode>("Bear_lookingR_ear_right2");
            _bear_lookingR_glasses2 = _bear_Alarm_head.FindById<ContainerNode>("Bear_lookingR_glasses2");
            _bear_lookingR_smile_3 = _bear_Alarm_head.FindById<ContainerNode>("Bear_lookingR_smile_3");
            _bone2 = _bear_Alarm_head.FindById<ContainerNode>("bone2");
            _bear_lookingR_Nose2 = _bear_Alarm_head.FindById<ContainerNode>("Bear_lookingR_Nose2");
            _bear_lookingR_smile_4 = _bear_Alarm_head.FindById<ContainerNode>("Bear_lookingR_smile_4");
            _bear_Alarm_head2 = _bear_Alarm_head.FindById<ContainerNode>("Bear_Alarm_head2");
            _bear_Alarm_head3 = _bear_Alarm_head.FindById<ContainerNode>("Bear_Alarm_head3");
            _bear_Alarm_head4 = _bear_Alarm_head.FindById<ContainerNode>("Bear_Alarm_head4");
            _bear_Alarm_head5 = _bear_Alarm_head.FindById<ContainerNode>("Bear_Alarm_head5");
            _bear_Alarm_head6 = _bear_Alarm_head.FindById<ContainerNode>("Bear_Alarm_head6");
            _bear_Alarm_head7 = _bear_Alarm_head.FindById<ContainerNode>("Bear_Alarm_head7");
            _bear_lookingR_smile_1_4 = _bear_Alarm_head.FindById<ContainerNode>("Bear_lookingR_smile_1_4");
            _bear_lookingR_R_sleeve2Bear_lookingR_R_hand = _bear_lookingR_R_sleeve2.FindById<ContainerNode>("Bear_lookingR_R_hand");
            _bear_alarm_R_sleeve_1Bear_alarm_R_hand = _bear_alarm_R_armsBear_alarm_R_sleeve_1.FindById<ContainerNode>("Bear_alarm_R_hand");
            _bear_lookingR_L_eyebrow2 = _bear_lookingR_eyebrows2.FindById<ContainerNode>("Bear_lookingR_L_eyebrow2");
            _bear_lookingR_R_eyebrow2 = _bear_lookingR_eyebrows2.FindById<ContainerNode>("Bear_lookingR_R_eyebrow2");
            _bear_lookingR_earbuds2 = _bear_lookingR_ear_right2.FindById<ContainerNode>("Bear_lookingR_earbuds2");
            _bear_lookingR_smile_1_3 = _bear_lookingR_smile_3.FindById<ContainerNode>("Bear_lookingR_smile_1_3");
            _bear_lookingR_jaw3 = _bone2.FindById<ContainerNode>("Bear_lookingR_jaw3");
            _bear_lookingR_jaw4 = _bone2.FindById<ContainerNode>("Bear_lookingR_jaw4");
            _bear_alarm_walkie = _bear_alarm_R_sleeve_1Bear_alarm_R_hand.FindById<ContainerNode>("Bear_alarm_walkie");
            _bear_alarm_walkieBear_alarm_radio_waves_01 = _bear_alarm_walkie.FindById<ContainerNode>("Bear_alarm_radio_waves_01");
            _bear_alarm_walkieBear_alarm_radio_waves_02 = _bear_alarm_walkie.FindById<ContainerNode>("Bear_alarm_radio_waves_02");
            _bear_alarm_walkieBear_alarm_radio_waves_03 = _bear_alarm_walkie.FindById<ContainerNode>("Bear_alarm_radio_waves_03");
            _signal = _bear_alarm_walkie.FindById<ContainerNode>("signal");
            _signal2 = _bear_alarm_walkie.FindById<ContainerNode>("signal2");
            // The base initialization runs only after every field here is assigned, so any base
            // logic that runs at this point already sees the bound nodes.
            base.InitializeComponents();
        }
    }
}
