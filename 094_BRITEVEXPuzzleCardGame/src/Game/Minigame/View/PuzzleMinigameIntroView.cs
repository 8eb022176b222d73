/*
 * Shows the minigame's start popup: a prize text, a start button with a settable label, and an
 * optional rewards panel. SetSkin must come before WithRewards, which builds the rewards view from
 * the skin's benefits index and places it in the benefits holder. SetRewards reaches that panel
 * only after WithRewards has run and does nothing before then. Clicking the start button raises
 * GetStartedClicked.
 */
using System;
using Monosyne.Content;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.PuzzleCardGame.Game.Common.Model;
using BRITEVEX.PuzzleCardGame.Game.Common.View;
using BRITEVEX.PuzzleCardGame.Game.Minigame.View.Rewards;
using BRITEVEX.Viper.Extensions;

namespace BRITEVEX.PuzzleCardGame.Game.Minigame.View
{
    [MultiSceneResource(ContentSystem.Scenes.SceneVersion.V3, 
        "MiniGame/Slotocity/Popups/sceneSlotoCityGameStartPopup.object",
        "MiniGame/Celebration/Popups/sceneSlotoCityGameStartPopup.object")]
    [SceneResource("MiniGame/Slotocity/Popups/sceneSlotoCityGameStartPopup.object", ScreenConstructor.Value, ContentSystem.Scenes.SceneVersion.V3)]
    public class PuzzleMinigameIntroView : UIControlV3, IPuzzleGameIntroView, IPuzzleMinigameRewardsHolder
    {
        private readonly UIFactory _uiFactory;

        /// <summary>
        /// Stays null until WithRewards runs, which is why SetRewards forwards through a
        /// null-conditional call.
        /// </summary>
        private IPuzzleMinigameRewardsHolder _rewardsView;
        private IPuzzleGameSkin _skin;

        /// <summary>
        /// Starts with an empty handler so the button callback can raise it without a null check.
        /// </summary>
        public event Action GetStartedClicked = () => { };

        public ContainerNode _placeBenefitsHolder;

        public ButtonNode _btn_start;

        public BitmapTextNode _txt_prize;

        public BitmapTextNode _nameBtn;

        public PuzzleMinigameIntroView(ContainerNode rootNode, IHierarchicContentManager contentManager, UIFactory uiFactory)
            : base(rootNode, contentManager)
        {
            _uiFactory = uiFactory;
            // Relies on _btn_start having been resolved by InitializeComponents before this body
            // runs.
            _btn_start.Clicked += () => { GetStartedClicked(); };
        }

        public void SetCoins(string coinsStr)
        {
            _txt_prize.TextLineRenderer.Text = coinsStr;
        }

        public void SetGetStartedBtnText(string btnText)
        {
            _nameBtn.TextLineRenderer.Text = btnText;
        }

        public void SetRewards(PuzzleGameReward[] rewards)
        {
            _rewardsView?.SetRewards(rewards);
        }

        /// <summary>
        /// Reads _skin, so SetSkin has to be called first; the new rewards view receives the same
        /// skin.
        /// </summary>
        public void WithRewards()
        {
            var rewardsView = _uiFactory.Create<PuzzleMinigameRewardsView>(true, _skin.BenefitsIndex);
            rewardsView.SetSkin(_skin);
            _rewardsView = rewardsView;
            // The cast requires the created rewards view to be a scene node so it can be added
            // under the benefits holder.
            _placeBenefitsHolder.AddChild((AbstractNode)_rewardsView);
        }

        public void SetSkin(IPuzzleGameSkin skin)
        {
            _skin = skin;
        }

        /// <summary>
        /// On explicit disposal the popup removes itself from its parent node before the base class
        /// disposes it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.DetachFromParent();
            }

            base.Dispose(disposing);
        }

        #region Generated UI Extensions

        public void Btn_start_NoSoundHover()  { _btn_start.PostStateMachineEvent("noSoundHover"); } 
        public void Btn_start_ClickSound()  { _btn_start.PostStateMachineEvent("clickSound"); } 
        public void Btn_start_YesSoundHover()  { _btn_start.PostStateMachineEvent("yesSoundHover"); } 
        public void Btn_start_Up()  { _btn_start.PostStateMachineEvent("up"); } 
        #endregion

        /// <summary>
        /// _nameBtn is searched inside the start button, so _btn_start must be found first.
        /// </summary>
        protected override void InitializeComponents()
        {
            _placeBenefitsHolder = _sceneObject.FindById<ContainerNode>("placeBenefitsHolder");
            _btn_start = _sceneObject.FindById<ButtonNode>("btn_start");
            _txt_prize = _sceneObject.FindById<BitmapTextNode>("txt_prize");
            _nameBtn = _btn_start.FindById<BitmapTextNode>("nameBtn");
            
            base.InitializeComponents();

        }
    }
}
