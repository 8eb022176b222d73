/*
 * Header view for the default challenge layout. The presenter inserts it through Node and passes
 * it already formatted strings and counts. The view writes those into text renderers, or turns
 * them into named events on two state-machine nodes: one for the header's shown or completed
 * state, one for the extra prize card count. All child nodes are resolved in InitializeComponents
 * by walking down from the SetHeader node.
 */
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using SF.Common.UI;

namespace BRITEVEX.ShinyChallenge.Header.Default.View
{
    [SceneResource("SlotoCards/Shiny/Popups/Challenge/sceneShinyChallengeHeader.object", ScreenConstructor.XmlAndCs)]
    public class DefaultShinyChallengeHeaderView : PopupV3<bool>, IDefaultHeaderView
    {
        /// <summary>
        /// Public scene fields resolved in InitializeComponents; each one is looked up inside its
        /// parent field, so they form a chain rooted at _setHeader.
        /// </summary>
        public ControlNode _setHeader;
        public ContainerNode _topPanelCon;
        public ContainerNode _topPanelCompleted;
        public ContainerNode _cardsAmount;
        public BoundsLayoutElementNode _rewardCon;
        public MultilineBitmapTextNode _numCardsLeft;
        public BoundsLayoutElementNode _prize;
        public TextLayoutElementNode _numCoins;
        public ControlNode _extraPrize;
        public LayeredBitmap2TextNode _txt;

		public DefaultShinyChallengeHeaderView(ContainerNode node, IHierarchicContentManager contentManager) : base(node, contentManager)
		{
		}

        /// <summary>
        /// Returns the view itself, so the presenter can attach it to the challenge view as a plain
        /// node.
        /// </summary>
        public AbstractNode Node => this;

        public void ShowCoinsReward(string value)
        {
            _txt.TextLineRenderer.Text = value;
        }

        public void SetRequiredCardsAmount(string amount)
        {
            _numCardsLeft.TextRenderer.Text = amount;
        }

        /// <summary>
        /// Only exactly 1 selects the one-card state; every other value, including 0 or 3, posts
        /// "twoCards".
        /// </summary>
        public void SetWildsAmount(int amount)
        {
            if (amount == 1)
                ExtraPrize_OneCard();
            else
                ExtraPrize_TwoCards();
        }

        /// <summary>
        /// The completed state swaps the whole header to the album-completed event instead of the
        /// normal show event, so the two events are mutually exclusive here.
        /// </summary>
        public void SetChallengeCompletedState(bool completed)
        {
            if (completed)
                SetHeader_AlbumCompleted();
            else
                SetHeader_HeaderShow();
        }

	    public void SetHeader_HeaderShow()
	    {
		    _setHeader.PostStateMachineEvent("headerShow");
	    }

	    public void SetHeader_AlbumCompleted()
	    {
		    _setHeader.PostStateMachineEvent("albumCompleted");
	    }

	    public void SetHeader_HeaderHide()
	    {
		    _setHeader.PostStateMachineEvent("headerHide");
	    }

	    public void ExtraPrize_OneCard()
	    {
		    _extraPrize.PostStateMachineEvent("oneCard");
	    }

	    public void ExtraPrize_TwoCards()
	    {
		    _extraPrize.PostStateMachineEvent("twoCards");
	    }

        /// <summary>
        /// Lookups are scoped to previously found nodes, e.g. "txt" is searched only inside
        /// numCoins, which is itself inside rewardCon. A parent must therefore be resolved before
        /// its children, and each id must sit under that exact parent in the scene.
        /// </summary>
        protected override void InitializeComponents()
        {
            _setHeader              = _sceneObject.FindById<ControlNode>("SetHeader");
            _topPanelCon            = _setHeader.FindById<ContainerNode>("topPanelCon");
            _topPanelCompleted      = _setHeader.FindById<ContainerNode>("topPanelCompleted");
            _cardsAmount            = _topPanelCon.FindById<ContainerNode>("cardsAmount");
            _rewardCon              = _topPanelCon.FindById<BoundsLayoutElementNode>("rewardCon");
            _numCardsLeft           = _cardsAmount.FindById<MultilineBitmapTextNode>("numCardsLeft");
            _prize                  = _rewardCon.FindById<BoundsLayoutElementNode>("prize");
            _numCoins               = _rewardCon.FindById<TextLayoutElementNode>("numCoins");
            _extraPrize             = _prize.FindById<ControlNode>("extraPrize");
            _txt                    = _numCoins.FindById<LayeredBitmap2TextNode>("txt");
            base.InitializeComponents();
        }
    }
}
