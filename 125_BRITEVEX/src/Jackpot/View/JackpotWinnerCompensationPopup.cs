/*
 * Shows a compensation popup that counts a floored amount up from 0 on its value text and can
 * carry a share checkbox bound to a boolean setting. Callers set it up by chaining WithAmount,
 * WithCoinAnimation and WithShareValueHolder. The constructor uses the node fields that
 * InitializeComponents fills from the scene, so those lookups must have run first. When coin
 * animation is on, a click mutes sound, stops the count-up and snaps the text to the final value.
 * It also locks every control and the back button, awaits the coin animation, and only then
 * closes. The result is CloseAndShare only when Collect is clicked with the checkbox checked.
 */
using System;
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.Actions;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Utils;
using SF.Common;
using SF.Common.Settings;
using SF.Common.UI;
using SF.Common.View;
using CheckBoxNode = SF.Common.UI.ModelView.CheckBoxNode;

namespace BRITEVEX.Jackpot.View
{
    [SceneResource("Jackpot/Winner/Compensation/sceneCompensationPopup@.object", ScreenConstructor.Factory, SceneVersion.V3__2K1)]
    public class JackpotWinnerCompensationPopup : PopupV3<JackpotWinnerPopupResult>
    {
        /// <summary>
        /// Coin animation child built by the UI factory and placed in the coins container; its
        /// ShowCoins is awaited before closing when animation is enabled.
        /// </summary>
        private readonly JackpotCoins _coins;
        /// <summary>
        /// Drives the count-up on the value text's frame pulse; DisableButtons disposes it early so
        /// the running interpolation stops writing text.
        /// </summary>
        private readonly Animator _animator;
        /// <summary>
        /// Stays null unless WithShareValueHolder is called, which is why OnShow and Dispose use
        /// the null-conditional call.
        /// </summary>
        private CheckBoxStateDecorator _checkBoxStateDecorator;
        /// <summary>
        /// Set by DisableButtons so that pressing back during the coin animation cannot start a
        /// second close.
        /// </summary>
        private bool _disableBackButton;
        /// <summary>
        /// Floored target of the count-up, kept so the text can be snapped to it when the animation
        /// is cut short.
        /// </summary>
        private double _amount;
        private bool _withAnimation;

        public MultilineBitmapTextNode _valueTxt;
        public ContainerNode _coinsAnimationContainer;
        public CheckBoxNode _shareCheckbox;
        public ButtonNode _collectBtn;
        public ButtonNode _closeBtn;
        public ControlNode _soundBox;

        public JackpotWinnerCompensationPopup(ContainerNode rootNode, UIFactory uiFactory,
            IHierarchicContentManager contentManager)
            : base(rootNode, contentManager)
        {
            _coins = uiFactory.CreateAndInitialize<JackpotCoins>();
            _collectBtn.Clicked += CollectBtnOnClicked;
            _closeBtn.Clicked += CloseBtnOnClicked;
            _animator = new Animator(_valueTxt.GetFramePulse());
            _coinsAnimationContainer.AddChild(_coins);
        }

        public JackpotWinnerCompensationPopup WithCoinAnimation(bool withAnimation)
        {
            _withAnimation = withAnimation;

            return this;
        }

        public JackpotWinnerCompensationPopup WithShareValueHolder(SettingProperty<bool> shareValueHolder)
        {
            // Binds the setting to the share checkbox; OnShow later asks it to refresh the
            // checkbox from the setting.
            _checkBoxStateDecorator = new CheckBoxStateDecorator(shareValueHolder, _shareCheckbox);
            return this;
        }

        public override void OnShow()
        {
            _checkBoxStateDecorator?.UpdateCheckBoxState();
        }

        /// <summary>
        /// With animation, the popup stays open until the coins finish; without it, it closes at
        /// once with Close.
        /// </summary>
        private async void CloseBtnOnClicked()
        {
            if (_withAnimation)
            {
                DisableButtons();
                await _coins.ShowCoins();
            }

            DoClose(JackpotWinnerPopupResult.Close);
        }

        private async void CollectBtnOnClicked()
        {
            // The result is chosen from the checkbox at click time, before DisableButtons locks
            // the checkbox.
            var result = _shareCheckbox.Checked ? JackpotWinnerPopupResult.CloseAndShare : JackpotWinnerPopupResult.Close;

            if (_withAnimation)
            {
                DisableButtons();
                await _coins.ShowCoins();
            }

            DoClose(result);
        }

        private void DisableButtons()
        {
            SoundBox_Mute();
            _animator.Dispose();
            // Writes the final floored value so the text does not freeze at an intermediate count
            // once the animator is disposed.
            _valueTxt.TextBlockRenderer.Text = _amount.ToCommaSeparatedString();
            _disableBackButton = true;

            _closeBtn.Disabled = true;
            _collectBtn.Disabled = true;
            _shareCheckbox.Disabled = true;
        }

        public JackpotWinnerCompensationPopup WithAmount(double amount)
        {
            // Flooring drops any fraction, e.g. 1234.9 becomes 1234; a negative input such as -2.5
            // becomes -3.
            _amount = Math.Floor(amount);

            // Linear interpolation from 0 to _amount over 5000 animator units, rewriting the text
            // on each step; at the midpoint of a 1234 target the text shows about 617.
            _animator.Interpolation(5000, 0, _amount, v =>
            {
                _valueTxt.TextBlockRenderer.Text = v.ToCommaSeparatedString();
            }, MathHelper.LinearInterpolation);

            return this;
        }

        protected override void OnBackButton()
        {
            if (_disableBackButton)
            {
                return;
            }

            // Back acts like the close button, including the coin animation wait.
            CloseBtnOnClicked();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _animator.Dispose();
                _checkBoxStateDecorator?.Dispose();
            }

            base.Dispose(disposing);
        }

        #region SM stuff

        /// <summary>
        /// These public methods only post named events to each node's scene state machine: hover
        /// with or without sound, and release.
        /// </summary>
        public void ShareCheckbox_NoSoundHover()
        {
            _shareCheckbox.PostStateMachineEvent("noSoundHover");
        }

        public void ShareCheckbox_YesSoundHover()
        {
            _shareCheckbox.PostStateMachineEvent("yesSoundHover");
        }

        public void ShareCheckbox_Up()
        {
            _shareCheckbox.PostStateMachineEvent("up");
        }

        public void CollectBtn_NoSoundHover()
        {
            _collectBtn.PostStateMachineEvent("noSoundHover");
        }

        public void CollectBtn_YesSoundHover()
        {
            _collectBtn.PostStateMachineEvent("yesSoundHover");
        }

        public void CollectBtn_Up()
        {
            _collectBtn.PostStateMachineEvent("up");
        }

        public void CloseBtn_NoSoundHover()
        {
            _closeBtn.PostStateMachineEvent("noSoundHover");
        }

        public void CloseBtn_YesSoundHover()
        {
            _closeBtn.PostStateMachineEvent("yesSoundHover");
        }

        public void CloseBtn_Up()
        {
            _closeBtn.PostStateMachineEvent("up");
        }

        public void SoundBox_Play()
        {
            _soundBox.PostStateMachineEvent("Play");
        }

        /// <summary>
        /// DisableButtons posts Mute so popup sounds stop when the closing coin animation starts.
        /// </summary>
        public void SoundBox_Mute()
        {
            _soundBox.PostStateMachineEvent("Mute");
        }

        #endregion

        protected override void InitializeComponents()
        {
            // Each field is looked up by its scene id before the base initialization runs.
            _valueTxt = _sceneObject.FindById<MultilineBitmapTextNode>("ValueTxt");
            _coinsAnimationContainer = _sceneObject.FindById<ContainerNode>("CoinsAnimationContainer");
            _shareCheckbox = _sceneObject.FindById<CheckBoxNode>("ShareCheckbox");
            _collectBtn = _sceneObject.FindById<ButtonNode>("CollectBtn");
            _closeBtn = _sceneObject.FindById<ButtonNode>("CloseBtn");
            _soundBox = _sceneObject.FindById<ControlNode>("SoundBox");
            base.InitializeComponents();
        }
    }
}
