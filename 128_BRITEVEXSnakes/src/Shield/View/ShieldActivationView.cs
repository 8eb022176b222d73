/*
 * Controls a shield activation panel loaded from a scene resource. Show, hide and animate calls
 * switch the visibility of the panel and its buttons and post named state-machine events to scene
 * nodes. Clicks on the shield activate button and the info button are passed on through the
 * ActivateClick and InfoClick events. The handlers are attached in OnInitialize and detached in
 * OnDeinitialize. Every node field is assigned by InitializeComponents, and every other member
 * reads those fields, so they must be resolved before any other call.
 */
using System;
using JetBrains.Annotations;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using SF.Common.UI.Controls.V3.WebImageCachedNode;

namespace BRITEVEX.Snakes.Shield.View
{
    [SceneResource("SnlGame/Shield/sceneSnlShield@.object", ScreenConstructor.MainScreen)]
    public class ShieldActivationView : UIControlV3, IShieldActivationView
    {
        /// <summary>
        /// Both events start with an empty handler, so raising them with no subscribers does not
        /// throw a NullReferenceException.
        /// </summary>
        public event Action ActivateClick = () => { };
        public event Action InfoClick = () => { };


        /// <summary>
        /// Explicit interface implementation that passes the base class IsDisposed flag through the
        /// interface.
        /// </summary>
        bool IShieldActivationView.IsDisposed { get { return IsDisposed; } }

        public ShieldActivationView(
            [NotNull] ContainerNode rootNode,
            [NotNull] IHierarchicContentManager contentManager)

            : base(rootNode, contentManager)
        {

        }

        /// <summary>
        /// Callers can attach their own content to the gems indicator node that
        /// InitializeComponents found.
        /// </summary>
        public ContainerNode GemsPlaceholder
        {
            get { return _gemsIndicatorObject; }
        }

        public void SetCosts(string cost)
        {
            // The cost string goes into the label inside the activate button as given, with no
            // formatting.
            _txtNum.TextLineRenderer.Text = cost;
        }

        public void ShowActivation()
        {
            this.Hidden = false;

            // Resets the shield item to its default state, so a fadeOut posted by an earlier
            // AnimateActivation does not persist into the next display.
            ShieldItem_Default();
            _shieldActivateBtn.Hidden = false;
            _activateBtn.Hidden = false;
            _infoBtn.Hidden = false;
        }

        public void HideActivation()
        {
            // No state events are posted here, so the shield item keeps its last state until
            // ShowActivation resets it.
            this.Hidden = true;

            _shieldActivateBtn.Hidden = true;
            _activateBtn.Hidden = true;
            _infoBtn.Hidden = true;
        }

        public void AnimateActivation()
        {
            // Unlike HideActivation, the panel itself stays visible so the fade-out can play while
            // the three buttons disappear.
            ShieldItem_FadeOut();

            _activateBtn.Hidden = true;
            _shieldActivateBtn.Hidden = true;
            _infoBtn.Hidden = true;
        }

        public void EnableInfoBtn(bool value)
        {
            // Disabled is the inverse of the flag: passing true enables the button.
            _infoBtn.Disabled = !value;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // The panel starts hidden until ShowActivation is called.
            this.Hidden = true;

            // Only the shield activate button raises ActivateClick, and _activateBtn and _closeBtn
            // get no click handler here.
            _shieldActivateBtn.Clicked += OnActivateBtnClicked;
            _infoBtn.Clicked += OnInfoBtnClicked;
        }

        protected override void OnDeinitialize()
        {
            base.OnDeinitialize();

            // The same method groups are removed that OnInitialize added, so the view stops
            // raising its events after deinitialization.
            _shieldActivateBtn.Clicked -= OnActivateBtnClicked;
            _infoBtn.Clicked -= OnInfoBtnClicked;
        }

        private void OnActivateBtnClicked()
        {
            ActivateClick();
        }

        private void OnInfoBtnClicked()
        {
            InfoClick();
        }


        public void ActivateBtnStatus_DefaultStatus()
        {
            // Event names must match the state machine defined in the scene resource for that
            // node.
            _activateBtnStatus.PostStateMachineEvent("defaultStatus");
        }

        public void ActivateBtnStatus_FadeOutStatus()
        {
            _activateBtnStatus.PostStateMachineEvent("fadeOutStatus");
        }

        public void ActivateBtnStatus_HideStatus()
        {
            _activateBtnStatus.PostStateMachineEvent("hideStatus");
        }

        public void ActivateBtn_NoSoundHover()
        {
            _activateBtn.PostStateMachineEvent("noSoundHover");
        }

        public void ActivateBtn_YesSoundHover()
        {
            _activateBtn.PostStateMachineEvent("yesSoundHover");
        }

        public void ActivateBtn_Up()
        {
            _activateBtn.PostStateMachineEvent("up");
        }

        public void ShieldItem_Default()
        {
            _shieldItem.PostStateMachineEvent("default");
        }

        public void ShieldItem_FadeOut()
        {
            _shieldItem.PostStateMachineEvent("fadeOut");
        }

        public void ShieldItem_HideShield()
        {
            _shieldItem.PostStateMachineEvent("hideShield");
        }

        public void ShieldActivateBtn_Up()
        {
            _shieldActivateBtn.PostStateMachineEvent("up");
        }

        public void InfoBtn_Up()
        {
            _infoBtn.PostStateMachineEvent("up");
        }

        public void CloseBtn_Up()
        {
            _closeBtn.PostStateMachineEvent("up");
        }

        public void SoundShieldDisappear_Off()
        {
            _soundShieldDisappear.PostStateMachineEvent("off");
        }

        public void SoundShieldDisappear_Play()
        {
            _soundShieldDisappear.PostStateMachineEvent("play");
        }

        #region private View members

        /// <summary>
        /// Every field in this region is assigned by InitializeComponents from node ids in the
        /// scene.
        /// </summary>
        public ControlNode _shieldArea;
        public ControlNode _gemsIndicatorObject;
        public ControlNode _soundShieldDisappear;
        public ControlNode _activateBtnStatus;
        public ControlNode _shieldItem;
        public ButtonNode _shieldActivateBtn;
        public ButtonNode _infoBtn;
        public ButtonNode _closeBtn;
        public ButtonNode _activateBtn;
        public BitmapTextNode _txtNum;

        #endregion

        protected override void InitializeComponents()
        {
            // Initialize
            this._shieldArea = _sceneObject.FindById<ControlNode>("ShieldArea");
            this._gemsIndicatorObject = _sceneObject.FindById<ControlNode>("gemsIndicatorObject");
            this._soundShieldDisappear = _sceneObject.FindById<ControlNode>("soundShieldDisappear");
            // Lookups go from parent to child: the shield area is resolved first and then
            // searched, the activate button is found under its status node, and the number label
            // under the button. Reordering these lines would search a null parent.
            this._activateBtnStatus = _shieldArea.FindById<ControlNode>("ActivateBtnStatus");
            this._shieldItem = _shieldArea.FindById<ControlNode>("shieldItem");
            this._shieldActivateBtn = _shieldArea.FindById<ButtonNode>("shieldActivateBtn");
            this._infoBtn = _shieldArea.FindById<ButtonNode>("infoBtn");
            this._closeBtn = _shieldArea.FindById<ButtonNode>("CloseBtn");
            this._activateBtn = _activateBtnStatus.FindById<ButtonNode>("activateBtn");
            this._txtNum = _activateBtn.FindById<BitmapTextNode>("txtNum");

            // The base initialization runs only after all fields have been assigned.
            base.InitializeComponents();
        } //InitializeComponents
    };
}
