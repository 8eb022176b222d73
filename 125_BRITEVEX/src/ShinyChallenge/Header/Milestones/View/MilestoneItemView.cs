/*
 * A single milestone slot in the header, built from a scene resource. InitializeComponents looks
 * up its nodes by id. SetState maps a MilestoneItemState and an active flag to a named event
 * posted to the milestone node's state machine, which switches the slot's look. The constructor
 * attaches a web image node under the prize container to show a card prize from a URL. The text
 * setters write the coin amount and the required points into their bitmap text nodes.
 */
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using ContentSystem.Scenes;
using SF.Common.Network;
using SF.Common.UI;
using SF.Common.UI.Controls.V3;

namespace BRITEVEX.ShinyChallenge.Header.Milestones.View
{
    [SceneResource("SlotoCards/Shiny/Popups/ChallengeHeader/sceneShinyChallengeMilestone.object", ScreenConstructor.SD, SceneVersion.V1)]
    public class MilestoneItemView : UIControlV3, IMilestoneItemView
    {
        private WebImageNode _prizeImageNode;

        public ControlNode _milestone;

        public ContainerNode _countCards;

        public ContainerNode _prize;

        public TextLayoutElementNode _numCoins;

        public BitmapTextNode _num;

        public LayeredBitmap2TextNode _txt;

        public MilestoneItemView(ContainerNode rootNode, IHierarchicContentManager contentManager, IWebImageLoader webImageLoader)
            : base(rootNode, contentManager)
        {
            // This uses _prize, which is assigned only in InitializeComponents, so that lookup
            // must already have run when the base constructor returns.
            _prizeImageNode = new WebImageNode(Game, webImageLoader, true);
            _prize.AddChild(_prizeImageNode);
        }

        /// <summary>
        /// Complete ignores the active flag. Unknown, or any value not listed, posts no event, so
        /// the slot keeps whatever look it had.
        /// </summary>
        public void SetState(MilestoneItemState state, bool active)
        {
            switch (state)
            {
                // Each reward state has an active and an inactive event; for example Coins with
                // active false posts "coinsInactive".
                case MilestoneItemState.Coins: SetCoinsState(active); break;
                case MilestoneItemState.Cards: SetCardsState(active); break;
                case MilestoneItemState.CoinsAndCards: SetFullState(active); break;
                case MilestoneItemState.Complete: SetCompleteState(); break;
            }
        }

        private void SetCoinsState(bool active)
        {
            if (active)
                Milestone_Coins();
            else Milestone_CoinsInactive();
        }

        private void SetCardsState(bool active)
        {
            if (active)
                Milestone_Card();
            else Milestone_CardInactive();
        }

        private void SetFullState(bool active)
        {
            if (active)
                Milestone_Full();
            else Milestone_FullInactive();
        }

        private void SetCompleteState()
        {
            Milestone_MilestoneCompleted();
        }

        /// <summary>
        /// The amount text lives in the txt node nested inside numCoins. The caller passes an
        /// already shortened string.
        /// </summary>
        public void SetCoinsAmount(string amount)
        {
            _txt.TextLineRenderer.Text = amount;
        }

        /// <summary>
        /// Setting the URL on the web image node is what triggers the card image to load into the
        /// prize container.
        /// </summary>
        public void SetCardsUrl(string assetUrl)
        {
            _prizeImageNode.Url = assetUrl;
        }

        public void SetRequiredPoints(string text)
        {
            _num.TextRenderer.Text = text;
        }

        /// <summary>
        /// These event names must match the states defined in the scene's milestone state machine;
        /// a mismatched name changes nothing on screen.
        /// </summary>
        public void Milestone_Full()
        {
            _milestone.PostStateMachineEvent("full");
        }

        public void Milestone_Coins()
        {
            _milestone.PostStateMachineEvent("coins");
        }

        public void Milestone_Card()
        {
            _milestone.PostStateMachineEvent("card");
        }

        public void Milestone_FullInactive()
        {
            _milestone.PostStateMachineEvent("fullInactive");
        }

        public void Milestone_CoinsInactive()
        {
            _milestone.PostStateMachineEvent("coinsInactive");
        }

        public void Milestone_CardInactive()
        {
            _milestone.PostStateMachineEvent("cardInactive");
        }

        public void Milestone_MilestoneCompleted()
        {
            _milestone.PostStateMachineEvent("milestoneCompleted");
        }

        protected override void InitializeComponents()
        {
            // Each lookup searches under a node found earlier (milestone, then countCards and
            // numCoins), so the order matters. The base method is called after all fields are set.
            _milestone = _sceneObject.FindById<ControlNode>("milestone");
            _countCards = _milestone.FindById<ContainerNode>("countCards");
            _prize = _milestone.FindById<ContainerNode>("prize");
            _numCoins = _milestone.FindById<TextLayoutElementNode>("numCoins");
            _num = _countCards.FindById<BitmapTextNode>("num");
            _txt = _numCoins.FindById<LayeredBitmap2TextNode>("txt");
            base.InitializeComponents();
        }
    }
}
