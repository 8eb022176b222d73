/*
 * Milestone-completed popup view. It binds named scene nodes in InitializeComponents, then in its
 * constructor attaches a web image node for the extra prize under the wilds container and wires
 * both buttons to one handler. The get-cards button, the close button and the back key all raise
 * OnCollectButtonClick, leaving what collecting means to the subscriber. The setters either write
 * text into bitmap text nodes or post named events to control state machines, which is how the
 * title and the extra-reward area change appearance.
 */
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using SF.Common.Navigation;
using SF.Common.Network;
using SF.Common.UI;
using SF.Common.UI.Controls.V3;
using System;

namespace BRITEVEX.ShinyChallenge.Winning.View
{
    [SceneResource("SlotoCards/Shiny/Popups/ChallengeMilestoneCompleted/sceneShinyChallengeCompletedPopup@.object", ScreenConstructor.Custom, SceneVersion.V3)]
    public class ShinyChallengeMilestoneWinView : PopupV3<Unit>, IShinyChallengeMilestoneWinView, IShinyChallengeWinViewEvents
    {
        #region UI

        /// <summary>
        /// Starting with an empty handler keeps a delegate in the event even after every subscriber
        /// is removed, so raising it needs no null check.
        /// </summary>
        public event Action OnCollectButtonClick = () => { };

        private readonly WebImageNode _extraPrizeImageNode;

        public ControlNode _title;
        public ButtonNode _btnGetCards;
        public ButtonNode _closeBtn;
        public BoundsLayoutElementNode _winCoinsAmount;
        public ControlNode _extraRewardStatusCon;
        public ContainerNode _coinsBounds;
        public MeshNode _cardAmount_title;
        public BitmapTextNode _cardAmount;
        public TextLayoutElementNode _numCoins;
        public ContainerNode _extraReward;
        public BitmapTextNode _numWin;
        public ContainerNode _wilds;

        #endregion

        /// <summary>
        /// The constructor body uses _wilds, _btnGetCards and _closeBtn, so it depends on
        /// InitializeComponents having assigned them before the body runs.
        /// </summary>
        public ShinyChallengeMilestoneWinView(ContainerNode node, IHierarchicContentManager contentManager, IWebImageLoader webImageLoader)
            : base(node, contentManager)
        {
            _extraPrizeImageNode = new WebImageNode(Game, webImageLoader, true);
            _wilds.AddChild(_extraPrizeImageNode);
            _btnGetCards.Clicked += OnCompleteButtonHandler;
            _closeBtn.Clicked += OnCompleteButtonHandler;
        }

        #region Implement IShinyChallengeMilestoneWinView

        public ContainerNode CoinsAnimationNode => _coinsBounds;

        /// <summary>
        /// The prize image node sits under wilds, inside extraReward, inside extraRewardStatusCon,
        /// so this state switch governs the area that holds the image set by SetExtraRewardImage.
        /// </summary>
        public void SetExtraRewardEnable(bool enable)
        {
            if(enable)
                ExtraRewardStatusCon_Show();
            else
                ExtraRewardStatusCon_Off();
        }

        public void SetMilestoneCompleteEnable(bool enable)
        {
            if(enable)
                Title_WithMilestone();
            else
                Title_WithoutMilestone();
        }

        public void SetCardsCollected(int cardsCount)
        {
            // The count is written with plain integer formatting, unlike the coin amount, which
            // arrives here as an already formatted string.
            _cardAmount.TextRenderer.Text = cardsCount.ToString();
        }

        public void SetCoinsReward(string reward)
        {
            _numWin.TextRenderer.Text = reward;
        }

        public void SetExtraRewardImage(string url)
        {
            _extraPrizeImageNode.Url = url;
        }

        #endregion
        #region Implement IContentView

        /// <summary>
        /// The back key is treated like a button press, so it raises the collect event too, in
        /// place of the base behaviour.
        /// </summary>
        protected override void OnBackButton()
        {
            OnCompleteButtonHandler();
        }

        protected override void OnDeinitialize()
        {
            // Detaches the handlers attached in the constructor before the base deinitialization
            // runs.
            _btnGetCards.Clicked -= OnCompleteButtonHandler;
            _closeBtn.Clicked -= OnCompleteButtonHandler;
            base.OnDeinitialize();
        }

        #endregion
        #region Buttons

        private void OnCompleteButtonHandler()
        {
            OnCollectButtonClick();
        }
        
        #endregion
        #region States

        /// <summary>
        /// Each method in this region posts one named event to a control's state machine; the event
        /// strings tie the code to the scene, so changing a string changes which transition is
        /// requested.
        /// </summary>
        public void Title_WithoutMilestone()
        {
            _title.PostStateMachineEvent("withoutMilestone");
        }

        public void Title_WithMilestone()
        {
            _title.PostStateMachineEvent("withMilestone");
        }

        public void BtnGetCards_NoSoundHover()
        {
            _btnGetCards.PostStateMachineEvent("noSoundHover");
        }

        public void BtnGetCards_YesSoundHover()
        {
            _btnGetCards.PostStateMachineEvent("yesSoundHover");
        }

        public void BtnGetCards_Up()
        {
            _btnGetCards.PostStateMachineEvent("up");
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

        public void ExtraRewardStatusCon_Off()
        {
            _extraRewardStatusCon.PostStateMachineEvent("off");
        }

        public void ExtraRewardStatusCon_Show()
        {
            _extraRewardStatusCon.PostStateMachineEvent("show");
        }

        #endregion
        #region Components

        protected override void InitializeComponents()
        {
            // Lookups are ordered so each parent is found before its children: _cardAmount comes
            // from _title, _numWin from _numCoins inside _winCoinsAmount, and _wilds from
            // _extraReward inside _extraRewardStatusCon. Moving a child lookup above its parent
            // would search a null node.
            _title = _sceneObject.FindById<ControlNode>("title");
            _btnGetCards = _sceneObject.FindById<ButtonNode>("btnGetCards");
            _closeBtn = _sceneObject.FindById<ButtonNode>("closeBtn");
            _winCoinsAmount = _sceneObject.FindById<BoundsLayoutElementNode>("winCoinsAmount");
            _extraRewardStatusCon = _sceneObject.FindById<ControlNode>("extraRewardStatusCon");
            _coinsBounds = _sceneObject.FindById<ContainerNode>("CoinsBounds");
            _cardAmount_title = _title.FindById<MeshNode>("cardAmount_title");
            _cardAmount = _title.FindById<BitmapTextNode>("cardAmount");
            _numCoins = _winCoinsAmount.FindById<TextLayoutElementNode>("numCoins");
            _extraReward = _extraRewardStatusCon.FindById<ContainerNode>("extraReward");
            _numWin = _numCoins.FindById<BitmapTextNode>("numWin");
            _wilds = _extraReward.FindById<ContainerNode>("wilds");
            base.InitializeComponents();
        }

        #endregion
    }
}
