/*
 * Shows a jackpot win popup whose look and sound depend on the pool type: Minor, Major, Grand or
 * Super. WithPool posts show events to the border, prize type, ribbon and, except for Super,
 * particle nodes. For pools other than Super it also writes the uppercased pool name into the
 * matching text node and starts a sound. WithAmount floors the amount and attaches a count-up to
 * both the normal and the super value text. Each count-up starts only when its wrapper's ShowEmpty
 * state-machine action reports Done, and each is driven by its own animator. Close returns Close
 * and Share returns CloseAndShare. With coin animation enabled, either button first mutes sound,
 * snaps both texts to the final amount, locks the buttons and back, and awaits the coins.
 */
using System;
using ContentSystem.Scenes;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.Actions;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Utils;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.Jackpot.API.Model;

namespace BRITEVEX.Jackpot.View
{
    [SceneResource("Jackpot/Winner/sceneWinner@.object", ScreenConstructor.Factory, SceneVersion.V3__2K1)]
    public class JackpotWinnerPopup : PopupV3<JackpotWinnerPopupResult>
    {
        /// <summary>
        /// Coin animation child added to the coins container; awaited before closing when
        /// _withAnimation is set.
        /// </summary>
        private readonly JackpotCoins _coins;
        /// <summary>
        /// Set by DisableButtons so back is ignored while the closing coin animation plays.
        /// </summary>
        private bool _disableBackButton;

        /// <summary>
        /// Animator for the normal jackpot value, pulsed by that text's frames.
        /// </summary>
        private readonly Animator _animator;
        /// <summary>
        /// Separate animator for the super value text, so the two count-ups run independently.
        /// </summary>
        private readonly Animator _superAnimator;
        /// <summary>
        /// Floored win amount used as both count-up targets and as the final text when animation is
        /// cut short.
        /// </summary>
        private double _amount;

        /// <summary>
        /// Chooses whether the close buttons wait for the coin animation.
        /// </summary>
        private bool _withAnimation;

        /// <summary>
        /// Scene nodes filled by InitializeComponents; several are nested lookups under other
        /// nodes.
        /// </summary>
        public ControlNode _particlesContainer;
        public ControlNode _border;
        public ControlNode _prizeType;
        public ControlNode _ribbonContainer;
        public ButtonNode _closeBtn;
        public ContainerNode _coinsAnimationContainer;
        public ButtonNode _shareBtn;
        public ControlNode _soundBox;
        public BitmapTextNode _prizeNameMajorTxt;
        public BitmapTextNode _prizeNameMinorTxt;
        public BitmapTextNode _prizeNameGrandTxt;
        public ControlNode _jackpotValueWrapper;
        public ControlNode _superJackpotValueWrapper;
        public BitmapTextNode _jackpotValue;
        public BitmapTextNode _superJackpotValue;

        public JackpotWinnerPopup(ContainerNode rootNode, UIFactory uiFactory,
            IHierarchicContentManager contentManager)
            : base(rootNode, contentManager)
        {
            _coins = uiFactory.CreateAndInitialize<JackpotCoins>();

            _shareBtn.Clicked += ShareBtnOnClicked;
            _closeBtn.Clicked += CloseBtnOnClicked;


            _coinsAnimationContainer.AddChild(_coins);
            // Both animators are created after InitializeComponents has found the value texts,
            // since each one takes its text node's frame pulse.
            _animator = new Animator(_jackpotValue.GetFramePulse());
            _superAnimator = new Animator(_superJackpotValue.GetFramePulse());
        }

        public JackpotWinnerPopup WithCoinAnimation(bool withAnimation)
        {
            _withAnimation = withAnimation;

            return this;
        }

        /// <summary>
        /// Without animation it closes immediately; with it, the popup stays open until ShowCoins
        /// completes.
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

        /// <summary>
        /// Always yields CloseAndShare; unlike the compensation popup, there is no checkbox
        /// deciding sharing.
        /// </summary>
        private async void ShareBtnOnClicked()
        {
            if (_withAnimation)
            {
                DisableButtons();
                await _coins.ShowCoins();
            }
            DoClose(JackpotWinnerPopupResult.CloseAndShare);
        }

        /// <summary>
        /// Stops both count-ups and writes the final amount into both value texts, so the visible
        /// value ends on the full number.
        /// </summary>
        private void DisableButtons()
        {
            SoundBox_Mute();
            _animator.Dispose();
            _superAnimator.Dispose();
            _jackpotValue.TextLineRenderer.Text = _amount.ToCommaSeparatedString();
            _superJackpotValue.TextLineRenderer.Text = _amount.ToCommaSeparatedString();
            _disableBackButton = true;

            _shareBtn.Disabled = true;
            _closeBtn.Disabled = true;
        }

        public JackpotWinnerPopup WithAmount(double amount)
        {
            // Math.Floor removes the fraction, e.g. 987654.75 becomes 987654 before counting.
            _amount = Math.Floor(amount);

            // The count-up is deferred until the wrapper's ShowEmpty action finishes, so the
            // number starts from 0 only after that state has played.
            _jackpotValueWrapper.GetStateMachineAction("ShowEmpty").Done += () =>
            {
                // Counts linearly from 0 to _amount over 5000 animator units; for a 1000 target, a
                // quarter of the way through the text shows about 250.
                _animator.Interpolation(5000, 0, _amount, v =>
                {
                    _jackpotValue.TextLineRenderer.Text = v.ToCommaSeparatedString();
                }, MathHelper.LinearInterpolation);
            };
            // The same deferral for the super value, using the super animator and text.
            _superJackpotValueWrapper.GetStateMachineAction("ShowEmpty").Done += () =>
            {
                _superAnimator.Interpolation(5000, 0, _amount, v =>
                {
                    _superJackpotValue.TextLineRenderer.Text = v.ToCommaSeparatedString();
                }, MathHelper.LinearInterpolation);
            };

            return this;
        }

        public JackpotWinnerPopup WithPool(JackpotPool pool, JackpotKind jackpotKind)
        {
            // Each case posts matching show events to several nodes; a pool type outside these
            // four posts nothing and sets no name or sound.
            switch (pool.Type)
            {
                case JackpotPoolType.Minor:
                    Border_ShowMinor();
                    PrizeType_ShowMinor();
                    RibbonContainer_ShowMinor();
                    ParticlesContainer_ShowMinor();
                    // The pool name is uppercased into the text node under PrizeType that belongs
                    // to this pool type.
                    _prizeNameMinorTxt.TextLineRenderer.Text = pool.Name.ToUpper();
                    SoundBox_PlayMinorSound();
                    break;
                case JackpotPoolType.Major:
                    Border_ShowMajor();
                    PrizeType_ShowMajor();
                    RibbonContainer_ShowMajor();
                    ParticlesContainer_ShowMajor();
                    _prizeNameMajorTxt.TextLineRenderer.Text = pool.Name.ToUpper();
                    SoundBox_PlayMajorSound();
                    break;
                case JackpotPoolType.Grand:
                    Border_ShowGrand();
                    PrizeType_ShowGrand();
                    RibbonContainer_ShowGrand();
                    ParticlesContainer_ShowGrand();
                    _prizeNameGrandTxt.TextLineRenderer.Text = pool.Name.ToUpper();
                    // Grand sound selection is routed through PlayGrandSound, which receives the
                    // jackpot kind.
                    PlayGrandSound(jackpotKind);
                    break;
                case JackpotPoolType.Super:
                    // Super posts no particles event and writes no prize name text, only border,
                    // prize type, ribbon and its own sound.
                    Border_ShowSuper();
                    PrizeType_ShowSuper();
                    RibbonContainer_ShowSuper();
                    SoundBox_PlaySuperSound();
                    break;
            }

            return this;
        }

        protected override void OnBackButton()
        {
            if (_disableBackButton)
            {
                return;
            }

            // Back behaves like the close button unless DisableButtons has already run.
            CloseBtnOnClicked();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Both animators are disposed here as well as in DisableButtons.
                _animator.Dispose();
                _superAnimator.Dispose();
            }

            base.Dispose(disposing);
        }

        private void PlayGrandSound(JackpotKind jackpotKind)
        {
            // Posts the PlayGrandBiggestSound event to the sound box.
            SoundBox_PlayGrandBiggestSound();
        }

        #region SM stuff

        /// <summary>
        /// Public wrappers that each post one named event to a node's scene state machine; WithPool
        /// and DisableButtons use them to switch visuals and sounds.
        /// </summary>
        public void ParticlesContainer_ShowGrand()
        {
            _particlesContainer.PostStateMachineEvent("ShowGrand");
        }

        public void ParticlesContainer_ShowMinor()
        {
            _particlesContainer.PostStateMachineEvent("ShowMinor");
        }

        public void ParticlesContainer_ShowMajor()
        {
            _particlesContainer.PostStateMachineEvent("ShowMajor");
        }

        public void Border_ShowMajor()
        {
            _border.PostStateMachineEvent("ShowMajor");
        }

        public void Border_ShowMinor()
        {
            _border.PostStateMachineEvent("ShowMinor");
        }

        public void Border_ShowGrand()
        {
            _border.PostStateMachineEvent("ShowGrand");
        }

        public void Border_ShowSuper()
        {
            _border.PostStateMachineEvent("ShowSuper");
        }

        public void PrizeType_ShowMajor()
        {
            _prizeType.PostStateMachineEvent("ShowMajor");
        }

        public void PrizeType_ShowMinor()
        {
            _prizeType.PostStateMachineEvent("ShowMinor");
        }

        public void PrizeType_ShowGrand()
        {
            _prizeType.PostStateMachineEvent("ShowGrand");
        }

        public void PrizeType_ShowSuper()
        {
            _prizeType.PostStateMachineEvent("ShowSuper");
        }

        public void RibbonContainer_ShowMinor()
        {
            _ribbonContainer.PostStateMachineEvent("ShowMinor");
        }

        public void RibbonContainer_ShowMajor()
        {
            _ribbonContainer.PostStateMachineEvent("ShowMajor");
        }

        public void RibbonContainer_ShowGrand()
        {
            _ribbonContainer.PostStateMachineEvent("ShowGrand");
        }

        public void RibbonContainer_ShowSuper()
        {
            _ribbonContainer.PostStateMachineEvent("ShowSuper");
        }

        /// <summary>
        /// Value wrapper events post ShowEmpty or ShowText to the normal and super value wrappers.
        /// </summary>
        public void JackpotValueWrapper_ShowEmpty()
        {
            _jackpotValueWrapper.PostStateMachineEvent("ShowEmpty");
        }

        public void JackpotValueWrapper_ShowText()
        {
            _jackpotValueWrapper.PostStateMachineEvent("ShowText");
        }

        public void SuperJackpotValueWrapper_ShowEmpty()
        {
            _superJackpotValueWrapper.PostStateMachineEvent("ShowEmpty");
        }

        public void SuperJackpotValueWrapper_ShowText()
        {
            _superJackpotValueWrapper.PostStateMachineEvent("ShowText");
        }

        /// <summary>
        /// Button hover and release events for the close and share buttons.
        /// </summary>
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

        public void ShareBtn_NoSoundHover()
        {
            _shareBtn.PostStateMachineEvent("noSoundHover");
        }

        public void ShareBtn_YesSoundHover()
        {
            _shareBtn.PostStateMachineEvent("yesSoundHover");
        }

        public void ShareBtn_Up()
        {
            _shareBtn.PostStateMachineEvent("up");
        }

        /// <summary>
        /// Sound box events select which win sound plays; WithPool posts one of them per pool type.
        /// </summary>
        public void SoundBox_PlayMinorSound()
        {
            _soundBox.PostStateMachineEvent("PlayMinorSound");
        }

        public void SoundBox_PlayMajorSound()
        {
            _soundBox.PostStateMachineEvent("PlayMajorSound");
        }

        public void SoundBox_PlayGrandBiggestSound()
        {
            _soundBox.PostStateMachineEvent("PlayGrandBiggestSound");
        }

        public void SoundBox_PlayGrandSound()
        {
            _soundBox.PostStateMachineEvent("PlayGrandSound");
        }

        public void SoundBox_PlaySuperSound()
        {
            _soundBox.PostStateMachineEvent("PlaySuperSound");
        }

        /// <summary>
        /// Posted by DisableButtons so the win sound stops when the closing coin animation starts.
        /// </summary>
        public void SoundBox_Mute()
        {
            _soundBox.PostStateMachineEvent("Mute");
        }

        #endregion

        protected override void InitializeComponents()
        {
            // Top-level nodes are found by id on the scene object.
            _particlesContainer = _sceneObject.FindById<ControlNode>("ParticlesContainer");
            _border = _sceneObject.FindById<ControlNode>("Border");
            _prizeType = _sceneObject.FindById<ControlNode>("PrizeType");
            _ribbonContainer = _sceneObject.FindById<ControlNode>("RibbonContainer");
            _closeBtn = _sceneObject.FindById<ButtonNode>("CloseBtn");
            _coinsAnimationContainer = _sceneObject.FindById<ContainerNode>("CoinsAnimationContainer");
            _shareBtn = _sceneObject.FindById<ButtonNode>("ShareBtn");
            _soundBox = _sceneObject.FindById<ControlNode>("SoundBox");
            // Prize name texts are searched under _prizeType, so it must be assigned first.
            _prizeNameMajorTxt = _prizeType.FindById<BitmapTextNode>("PrizeNameMajorTxt");
            _prizeNameMinorTxt = _prizeType.FindById<BitmapTextNode>("PrizeNameMinorTxt");
            _prizeNameGrandTxt = _prizeType.FindById<BitmapTextNode>("PrizeNameGrandTxt");
            // Both value wrappers live under the ribbon container and are looked up after it.
            _jackpotValueWrapper = _ribbonContainer.FindById<ControlNode>("JackpotValueWrapper");
            _superJackpotValueWrapper = _ribbonContainer.FindById<ControlNode>("SuperJackpotValueWrapper");
            // Value texts are found inside their wrappers, so the wrapper lookups above must run
            // first.
            _jackpotValue = _jackpotValueWrapper.FindById<BitmapTextNode>("JackpotValue");
            _superJackpotValue = _superJackpotValueWrapper.FindById<BitmapTextNode>("SuperJackpotValue");
            base.InitializeComponents();
        }
    }
}
