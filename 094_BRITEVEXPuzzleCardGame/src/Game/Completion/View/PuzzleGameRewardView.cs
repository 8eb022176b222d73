/*
 * Drives the win popup shown when a puzzle game completes: it binds named nodes from a scene
 * object, fills in the prize text and button label, and switches layouts by posting named events
 * to the scene's state-machine nodes. InitializeComponents looks up the nodes by id, parents
 * before children, and the constructor then subscribes the collect button so that its clicks raise
 * CollectClicked. InitializeSkin must run with a skin that supports dynamic benefits before any
 * benefit method is called, because only then is the nested benefits view created and placed in
 * its holder. The provider class returns the view for the skin's scene index.
 */
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Content;
using SF.Common.UI;
using SF.Common.View;
using SF.Common.Utils;
using BRITEVEX.PuzzleCardGame.Game.Benefits.View;
using BRITEVEX.PuzzleCardGame.Game.Common.Model;
using BRITEVEX.PuzzleCardGame.Game.Common.View;
using BRITEVEX.Viper.Extensions;
using System;

namespace BRITEVEX.PuzzleCardGame.Game.Completion.View
{
    [MultiSceneResource(SceneVersion.V1,
        "MiniGame/Slotocity/Popups/sceneSlotoCityGameWinPopup@.object",
        "MiniGame/Slotocity/Popups/sceneSlotoCityGameWinPopup@.object")]
    [SceneResource("MiniGame/Slotocity/Popups/sceneSlotoCityGameWinPopup@.object",
        ScreenConstructor.Popup,
        SceneVersion.V1)]
    public class PuzzleGameRewardView : PopupV3<Unit>, IPuzzleGameRewardView
    {
        /// <summary>
        /// Starts as an empty delegate so it can be raised without a null check, even when nothing
        /// has subscribed.
        /// </summary>
        public event Action CollectClicked = delegate { };
        private readonly UIFactory _uiFactory;
        private PuzzleGameBenefitsView _benefitsView;

        //states
        public ControlNode _kindOfWinPopup;
        public ControlNode _soundCounter;
        public ContainerNode _heroView;
        public ControlNode _numberBenefits;

        public BitmapTextNode _txt_winPrize;
        public ButtonNode _btn_CollectWin;

        public ContainerNode _coinsBounds;
        public ContainerNode _placeBenefitsHolder;
        public BitmapTextNode _nameBtn;

        public PuzzleGameRewardView(ContainerNode node, IHierarchicContentManager contentManager, UIFactory uiFactory)
            : base(node, contentManager)
        {
            _uiFactory = uiFactory;

            // _btn_CollectWin is assigned in InitializeComponents, so this subscription requires
            // that method to have run by the time the base constructor returns.
            _btn_CollectWin.Clicked += () =>
            {
                CollectClicked(); 
            };
        }

        public void InitializeSkin(IPuzzleGameSkin gameSkin)
        {
            // _benefitsView is created only on this branch, and SetRewardBenefits, GetBenefitView
            // and GetSeparator all use it, so those methods require a skin with
            // SupportDynamicBenefits.
            if (gameSkin.SupportDynamicBenefits)
            {
                // Creates the nested benefits view for the skin's benefits index and applies the
                // skin to it before adding it under the holder node.
                _benefitsView = _uiFactory.Create<PuzzleGameBenefitsView>(true, gameSkin.BenefitsIndex);
                _benefitsView.InitializeSkin(gameSkin);
                _placeBenefitsHolder.AddChild(_benefitsView);
            }
            
        }

        /// <summary>
        /// Returns the CoinsBounds node found inside kindOfWinPopup, not a coordinate value.
        /// </summary>
        public ContainerNode GetCoinsAnimationContainerPosition()
        {
            return _coinsBounds;
        }

        /// <summary>
        /// True posts "play" to the SoundCounter state machine and false posts "off"; nothing else
        /// changes.
        /// </summary>
        public void SetCounterSoundActive(bool active)
        {
            if (active)
            {
                SoundCounter_Play();
            }
            else
            {
                SoundCounter_Off();
            }
        }

        public void SetCollectButtonText(string btnText)
        {
            _nameBtn.TextLineRenderer.Text = btnText;
        }

        /// <summary>
        /// The reward string is displayed exactly as passed, so any number formatting has to happen
        /// in the caller.
        /// </summary>
        public void SetRewardCoins(string rewardStr)
        {
            _txt_winPrize.TextLineRenderer.Text = rewardStr;
        }

        public void SetRewardBenefits(PuzzleGameBenefitViewData[] rewardBenefits, bool withSeparator = false)
        {
            _benefitsView.SetBenefits(rewardBenefits, withSeparator);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // On managed disposal the popup is first removed from its parent node, and only
                // then does the base release its own resources.
                this.DetachFromParent();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Empty override: pressing back has no effect while this popup is open.
        /// </summary>
        protected override void OnBackButton()
        {
        }

        public IPuzzleGameBenefitView GetBenefitView(PuzzleGameRewardType type)
        {
            return _benefitsView.GetBenefitView(type);
        }

        public IPuzzleGameBenefitSeparatorView GetSeparator(int index)
        {
            return _benefitsView.GetSeparator(index);
        }

        public void SetCollectButtonActive(bool active)
        {
            _btn_CollectWin.Visible = active;

            if (active)
            {
                // Posting "up" when the button is shown puts its state machine back in the "up"
                // state, so it does not come back in a hover or click state left from before it
                // was hidden.
                Btn_CollectWin_Up();
            }
        }

        public void SetState(PuzzleGameRewardViewState state)
        {
            // Each layout value posts one event to kindOfWinPopup; any other value posts nothing
            // and leaves the current layout unchanged.
            switch (state)
            {
                case PuzzleGameRewardViewState.Coins:
                    KindOfWinPopup_Coins();
                    break;
                case PuzzleGameRewardViewState.Benefits:
                    KindOfWinPopup_Benefits();
                    break;
                case PuzzleGameRewardViewState.CoinsAndBenefits:
                    KindOfWinPopup_CoinsBenefits();
                    break;
                default:
                    break;
            }
        }

        public void SetBenefitsState(PuzzleGameRewardBenefitsViewState benefitsViewState)
        {
            // MultipleBenefits maps to the "default_fivePrize" event, while one and two benefits
            // have their own events; unknown values post nothing.
            switch (benefitsViewState)
            {
                case PuzzleGameRewardBenefitsViewState.OneBenefit:
                    NumberBenefits_OnePrize();
                    break;
                case PuzzleGameRewardBenefitsViewState.TwoBenefits:
                    NumberBenefits_TwoPrize();
                    break;
                case PuzzleGameRewardBenefitsViewState.MultipleBenefits:
                    NumberBenefits_DefaultFivePrize();
                    break;
                default:
                    break;
            }
        }

        #region Animations
        /// <summary>
        /// Each method in this region posts one fixed event name to a state-machine node, and these
        /// names must match the states defined in the scene asset.
        /// </summary>
        public void KindOfWinPopup_CoinsBenefits()
        {
            _kindOfWinPopup.PostStateMachineEvent("coins_benefits");
        }

        public void KindOfWinPopup_Coins()
        {
            _kindOfWinPopup.PostStateMachineEvent("coins");
        }
        public void KindOfWinPopup_Benefits()
        {
            _kindOfWinPopup.PostStateMachineEvent("benefits");
        }

        public void NumberBenefits_DefaultFivePrize()
        {
            _numberBenefits.PostStateMachineEvent("default_fivePrize");
        }

        public void NumberBenefits_TwoPrize()
        {
            _numberBenefits.PostStateMachineEvent("twoPrize");
        }

        public void NumberBenefits_OnePrize()
        {
            _numberBenefits.PostStateMachineEvent("onePrize");
        }

        public void Btn_CollectWin_NoSoundHover()
        {
            this._btn_CollectWin.PostStateMachineEvent("noSoundHover");
        }

        public void Btn_CollectWin_ClickSound()
        {
            this._btn_CollectWin.PostStateMachineEvent("clickSound");
        }

        public void Btn_CollectWin_YesSoundHover()
        {
            this._btn_CollectWin.PostStateMachineEvent("yesSoundHover");
        }

        public void Btn_CollectWin_Up()
        {
            this._btn_CollectWin.PostStateMachineEvent("up");
        }

        public void SoundCounter_Off()
        {
            this._soundCounter.PostStateMachineEvent("off");
        }

        public void SoundCounter_Play()
        {
            this._soundCounter.PostStateMachineEvent("play");
        }
        #endregion

        /// <summary>
        /// Lookups run parent first: HeroView, NumberBenefits, txt_winPrize, btn_CollectWin and
        /// CoinsBounds are searched under kindOfWinPopup, placeBenefitsHolder under NumberBenefits,
        /// and nameBtn under the button, so moving a child lookup above its parent would search
        /// through a field that is still null.
        /// </summary>
        protected override void InitializeComponents()
        {
            this._kindOfWinPopup = this._sceneObject.FindById<ControlNode>("kindOfWinPopup");
            this._soundCounter = this._sceneObject.FindById<ControlNode>("SoundCounter");
            this._heroView = this._kindOfWinPopup.FindById<ContainerNode>("HeroView");
            this._numberBenefits = this._kindOfWinPopup.FindById<ControlNode>("NumberBenefits");
            this._txt_winPrize = this._kindOfWinPopup.FindById<BitmapTextNode>("txt_winPrize");
            this._btn_CollectWin = this._kindOfWinPopup.FindById<ButtonNode>("btn_CollectWin");
            this._coinsBounds = this._kindOfWinPopup.FindById<ContainerNode>("CoinsBounds");
            this._placeBenefitsHolder = this._numberBenefits.FindById<ContainerNode>("placeBenefitsHolder");
            this._nameBtn = this._btn_CollectWin.FindById<BitmapTextNode>("nameBtn");
            base.InitializeComponents();
        }
    }

    /// <summary>
    /// Resolves the reward view through the dependency container and chooses the scene variant from
    /// the injected skin.
    /// </summary>
    public class PuzzleGameRewardViewProvider : ViewProvider<IPuzzleGameRewardView, PuzzleGameRewardView>, IPuzzleGameRewardViewProvider
    {
        private readonly IPuzzleGameSkin _gameSkin;

        public PuzzleGameRewardViewProvider(Autofac.IComponentContext context,
            IPuzzleGameSkin gameSkin) : base(context)
        {
            _gameSkin = gameSkin;
        }

        public IPuzzleGameRewardView GetCurrentView()
        {
            // GameSceneIndex selects which scene variant of the popup is returned; the first
            // argument is passed as null.
            return GetView(null, _gameSkin.GameSceneIndex);
        }
    }
}
