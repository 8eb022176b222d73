using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using SF.Common.Network;
using SF.Common.UI;
using SF.Common.UI.Controls.V3;
using BRITEVEX.PuzzleCardGame.Game.Common.Model;
using Monosyne.Components;
using System;
using System.Collections.Generic;
using ContentSystem.Scenes;
using Linq.Extras;

namespace BRITEVEX.PuzzleCardGame.Game.Minigame.View.Rewards
{
    /// <summary>
    /// Displays a single reward tile whose look is driven by named events posted to state machines
    /// in its scene. SetReward first detaches the shared extra-picks image, then looks up the
    /// reward type in a table and calls the matching method, which posts one event to the benefits
    /// container. InitializeComponents finds the benefits container and its nested containers by
    /// id, and the reward methods depend on those lookups. The image node is owned by this view and
    /// disposed with it.
    /// </summary>
    [MultiSceneResource(SceneVersion.V1, "MiniGame/Slotocity/Benefits/Container/sceneBenefitContainer.object")]
    [SceneResource("MiniGame/Slotocity/Benefits/Container/sceneBenefitContainer.object", ScreenConstructor.Transient)]
    public class PuzzleMinigameRewardsItemView: UIControlV3, IPuzzleMinigameRewardHolder
    {
        /// <summary>
        /// Maps each reward type to a handler. Handlers receive the reward so that the one needing
        /// its data, the extra-picks entry, can read the image URL.
        /// </summary>
        private readonly Dictionary<PuzzleGameRewardType, Action<PuzzleGameReward>> _mapping;
        /// <summary>
        /// A single image node reused by every SetReward call instead of one node per reward; it is
        /// attached only while an extra-picks reward with a URL is shown.
        /// </summary>
        private readonly WebImageNode _imageNode;

        /// <summary>
        /// Assigned in InitializeComponents and null until then, so SetReward and the event methods
        /// need that to have run first.
        /// </summary>
        public ControlNode _benefitsContainer;
        public ContainerNode _placeExtraPicksContainer;
        public ControlNode _trsContainer;
        public ControlNode _giftContainer;
        public ContainerNode _placeIconsContainer;

        public PuzzleMinigameRewardsItemView(ContainerNode rootNode, IHierarchicContentManager contentManager, WebImageLoader imageLoader)
            :base(rootNode, contentManager)
        {                        
            _imageNode = new WebImageNode(Game, imageLoader);
            // Every handler except BlastExtraPicks ignores the reward argument and only posts a
            // fixed event name.
            _mapping = new Dictionary<PuzzleGameRewardType, Action<PuzzleGameReward>>
                {
                    { PuzzleGameRewardType.BingoPackage, x => BenefitsContainer_BingoPackage() },
                    { PuzzleGameRewardType.Gems, x => BenefitsContainer_Gem() },
                    { PuzzleGameRewardType.Puzzle, x => BenefitsContainer_SlotoCardsPuzzle() },
                    { PuzzleGameRewardType.CardPackage, x => BenefitsContainer_SlotoCards() },
                    { PuzzleGameRewardType.BlastExtraPicks, x => AddExtraPicks(x) },
                    { PuzzleGameRewardType.HiddenObjectsHints, x => BenefitsContainer_HiddenObject() },
                    { PuzzleGameRewardType.SlDiceRolls, x => BenefitsContainer_SnakesDiceRoll() },
                    { PuzzleGameRewardType.ShinyCard, x => BenefitsContainer_ShinyCollection() },
                    { PuzzleGameRewardType.GoldenTicket, x => BenefitsContainer_DoorsTickets() },
                    { PuzzleGameRewardType.GoldenCard, x => BenefitsContainer_GoldenCard() },
                };
        }

        /// <summary>
        /// Can be called repeatedly on the same view; each call resets the extra-picks image before
        /// applying the new type.
        /// </summary>
        public void SetReward(PuzzleGameReward reward)
        {
            // Done before dispatch so an image from an earlier extra-picks reward does not stay
            // visible under a different reward type.
            RemoveExtraPicks();

            // A type with no entry gets no event, so the benefits container keeps the state set by
            // the previous reward, though the image removal above still happens.
            if (_mapping.TryGetValue(reward.Type, out var action))
            { 
                action(reward);
            }
        }

        private void AddExtraPicks(PuzzleGameReward reward)
        {
            // The ExtraPicks event is posted even when the URL is missing, so the tile enters the
            // ExtraPicks state whether or not an image follows.
            BenefitsContainer_ExtraPicks();
            if (!reward.RewardUrl.IsNullOrEmpty())
            {
                // Attached before the URL is set. With a null or empty URL the node stays
                // detached, because RemoveExtraPicks has already taken it off.
                _placeExtraPicksContainer.AddChild(_imageNode);                
                _imageNode.Url = reward.RewardUrl;
            }
        }

        private void RemoveExtraPicks()
        {
            _placeExtraPicksContainer.RemoveChild(_imageNode);
        }

        /// <summary>
        /// Disposes the shared image node whether or not it is currently attached, then lets the
        /// base control dispose the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            _imageNode.DisposeIfNotNull();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each of these methods posts one fixed event name to the benefits container's scene state
        /// machine. The string must match the event name defined in the scene asset for the state
        /// change to happen.
        /// </summary>
        public void BenefitsContainer_SlotoCards()
        {
            _benefitsContainer.PostStateMachineEvent("SlotoCards");
        }

        public void BenefitsContainer_SlotoCardsPuzzle()
        {
            _benefitsContainer.PostStateMachineEvent("SlotoCardsPuzzle");
        }

        public void BenefitsContainer_BingoPackage()
        {
            _benefitsContainer.PostStateMachineEvent("BingoPackage");
        }

        public void BenefitsContainer_Gem()
        {
            _benefitsContainer.PostStateMachineEvent("Gem");
        }

        public void BenefitsContainer_SlotoTales()
        {
            _benefitsContainer.PostStateMachineEvent("SlotoTales");
        }

        public void BenefitsContainer_ExtraPicks()
        {
            _benefitsContainer.PostStateMachineEvent("ExtraPicks");
        }

        /// <summary>
        /// Event names are not all capitalised the same way; this one and several below start in
        /// lower case and are passed exactly as written.
        /// </summary>
        public void BenefitsContainer_HiddenObject()
        {
            _benefitsContainer.PostStateMachineEvent("hiddenObject");
        }

        public void BenefitsContainer_SnakesDiceRoll()
        {
            _benefitsContainer.PostStateMachineEvent("SnakesDiceRoll");
        }

        public void BenefitsContainer_RaffleTickets()
        {
            _benefitsContainer.PostStateMachineEvent("RaffleTickets");
        }

        public void BenefitsContainer_RaffleTicketsGold()
        {
            _benefitsContainer.PostStateMachineEvent("RaffleTicketsGold");
        }

        public void BenefitsContainer_TrsPoints()
        {
            _benefitsContainer.PostStateMachineEvent("TrsPoints");
        }

        public void BenefitsContainer_SlotoClubPoints()
        {
            _benefitsContainer.PostStateMachineEvent("SlotoClubPoints");
        }

        public void BenefitsContainer_GiftCards()
        {
            _benefitsContainer.PostStateMachineEvent("GiftCards");
        }

        public void BenefitsContainer_TwoHrPower()
        {
            _benefitsContainer.PostStateMachineEvent("TwoHrPower");
        }

        public void BenefitsContainer_CollectAll()
        {
            _benefitsContainer.PostStateMachineEvent("CollectAll");
        }

        public void BenefitsContainer_ContainerIcons()
        {
            _benefitsContainer.PostStateMachineEvent("ContainerIcons");
        }

        public void BenefitsContainer_StampIt()
        {
            _benefitsContainer.PostStateMachineEvent("StampIt");
        }

        public void BenefitsContainer_HeroPack()
        {
            _benefitsContainer.PostStateMachineEvent("HeroPack");
        }

        public void BenefitsContainer_BakeryBasket()
        {
            _benefitsContainer.PostStateMachineEvent("BakeryBasket");
        }

        public void BenefitsContainer_Leprechaun()
        {
            _benefitsContainer.PostStateMachineEvent("leprechaun");
        }

        public void BenefitsContainer_DoorsTickets()
        {
            _benefitsContainer.PostStateMachineEvent("doorsTickets");
        }

        public void BenefitsContainer_ShinyCollection()
        {
            _benefitsContainer.PostStateMachineEvent("shinyCollection");
        }

        public void BenefitsContainer_GoldenCard()
        {
            _benefitsContainer.PostStateMachineEvent("goldenCard");
        }

        /// <summary>
        /// These post tier names to the nested trs container rather than to the benefits container.
        /// </summary>
        public void TrsContainer_Fallback()
        {
            _trsContainer.PostStateMachineEvent("Fallback");
        }

        public void TrsContainer_Bronze()
        {
            _trsContainer.PostStateMachineEvent("Bronze");
        }

        public void TrsContainer_Silver()
        {
            _trsContainer.PostStateMachineEvent("Silver");
        }

        public void TrsContainer_Gold()
        {
            _trsContainer.PostStateMachineEvent("Gold");
        }

        public void TrsContainer_Platinum()
        {
            _trsContainer.PostStateMachineEvent("Platinum");
        }

        public void TrsContainer_Diamond()
        {
            _trsContainer.PostStateMachineEvent("Diamond");
        }

        /// <summary>
        /// This event name and the next contain a space, which must be kept to match the scene.
        /// </summary>
        public void TrsContainer_RoyalDiamond()
        {
            _trsContainer.PostStateMachineEvent("Royal Diamond");
        }

        public void TrsContainer_BlackDiamond()
        {
            _trsContainer.PostStateMachineEvent("Black Diamond");
        }

        /// <summary>
        /// Gift-card slot events go to the nested gift container found inside the benefits
        /// container.
        /// </summary>
        public void GiftContainer_ShowCard1()
        {
            _giftContainer.PostStateMachineEvent("ShowCard1");
        }

        public void GiftContainer_ShowCard2()
        {
            _giftContainer.PostStateMachineEvent("ShowCard2");
        }

        public void GiftContainer_ShowCard3()
        {
            _giftContainer.PostStateMachineEvent("ShowCard3");
        }

        public void GiftContainer_ShowCard4()
        {
            _giftContainer.PostStateMachineEvent("ShowCard4");
        }

        public void GiftContainer_ShowCard5()
        {
            _giftContainer.PostStateMachineEvent("ShowCard5");
        }

        public void GiftContainer_ShowCard6()
        {
            _giftContainer.PostStateMachineEvent("ShowCard6");
        }

        public void GiftContainer_ShowCardMGAP()
        {
            _giftContainer.PostStateMachineEvent("ShowCardMGAP");
        }

        /// <summary>
        /// The benefits container is looked up on the scene object first, because the other four
        /// nodes are searched for inside it. The base initialisation runs only after all fields are
        /// assigned.
        /// </summary>
        protected override void InitializeComponents()
        {
            _benefitsContainer = _sceneObject.FindById<ControlNode>("BenefitsContainer");
            _placeExtraPicksContainer = _benefitsContainer.FindById<ContainerNode>("placeExtraPicksContainer");
            _trsContainer = _benefitsContainer.FindById<ControlNode>("trsContainer");
            _giftContainer = _benefitsContainer.FindById<ControlNode>("giftContainer");
            _placeIconsContainer = _benefitsContainer.FindById<ContainerNode>("placeIconsContainer");
            base.InitializeComponents();
        }
    }
}
