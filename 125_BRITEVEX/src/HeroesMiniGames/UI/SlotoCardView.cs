/*
 * Shows one sloto card in the wolf mini-game by posting events to two state machines in its scene:
 * one for the card type and one for the star count. Setup picks the star event from a table keyed
 * by rarity and the type event from a switch. Each public helper posts one fixed event and can
 * also be called directly. Scene nodes are resolved in InitializeComponents, which must run before
 * any event is posted.
 */
using SF.Common.UI;
using Monosyne.Scene.V3;
using Monosyne.Content;
using BRITEVEX.SlotoCards.API.Model;
using System.Collections.Generic;
using Monosyne.Ext;

namespace BRITEVEX.HeroesMiniGames.UI
{
    [SceneResource("Heroes/MiniGame/Wolf/Cards/sceneMiniGameCards.object")]
    public class SlotoCardView : UIControlV3
    {
        public ControlNode _cardType;
        public ControlNode _stars;
        public BitmapTextNode _txt_sloto_card;

        private const string CardTypeRegularEvent = "showRegular";
        private const string CardTypeGoldEvent = "showGold";
        private const string CardTypeAceEvent = "showAce";
        private const string CardTypeShinyEvent = "showShiny";
        private const string CardTypeHideEvent = "hideCard";

        private const string StarsHideEvent = "hideStars";
        private const string StarsOneEvent = "showStarsOne";
        private const string StarsTwoEvent = "showStarsTwo";
        private const string StarsThreeEvent = "showStarsThree";
        private const string StarsFourEvent = "showStarsFour";
        private const string StarsFiveEvent = "showStarsFive";

        /// <summary>
        /// Maps a rarity value to the action that posts its star event. Valid keys are 0 to 5,
        /// where 0 hides the stars.
        /// </summary>
        private readonly Dictionary<int, System.Action> _starStates;

        public SlotoCardView(ContainerNode rootNode, IHierarchicContentManager contentManager) : base(rootNode, contentManager)
        {
            _starStates = new Dictionary<int, System.Action>
            {
                { 0, Stars_HideStars },
                { 1, Stars_ShowStarsOne },
                { 2, Stars_ShowStarsTwo },
                { 3, Stars_ShowStarsThree },
                { 4, Stars_ShowStarsFour },
                { 5, Stars_ShowStarsFive },
            };
        }

        public void Setup(SlotoCardType type, int rarity)
        {
            // A rarity outside 0 to 5 posts no star event and leaves the stars as they were. For
            // example, Gold with rarity 3 posts showStarsThree and then showGold.
            if (SupportsStars(type) && _starStates.ContainsKey(rarity))
            {
                _starStates[rarity]();
            }
            switch (type)
            {
                case SlotoCardType.Ace:
                    CardType_ShowAce();
                    break;
                case SlotoCardType.Gold:
                    CardType_ShowGold();
                    break;
                case SlotoCardType.Regular:
                    CardType_ShowRegular();
                    break;
                case SlotoCardType.Shiny:
                    CardType_ShowShiny();
                    break;
                // Any card type not listed above hides the card.
                default:
                    CardType_HideCard();
                    break;
            }
        }

        /// <summary>
        /// Returns true for every type, so the star update depends only on the rarity lookup.
        /// </summary>
        private bool SupportsStars(SlotoCardType type)
        {
            return true;
        }

        public void CardType_ShowRegular()
        {
            _cardType.PostStateMachineEvent(CardTypeRegularEvent);
        }

        public void CardType_ShowGold()
        {
            _cardType.PostStateMachineEvent(CardTypeGoldEvent);
        }

        public void CardType_ShowAce()
        {
            _cardType.PostStateMachineEvent(CardTypeAceEvent);
        }

        public void CardType_ShowShiny()
        {
            _cardType.PostStateMachineEvent(CardTypeShinyEvent);
        }

        public void CardType_HideCard()
        {
            _cardType.PostStateMachineEvent(CardTypeHideEvent);
        }

        public void Stars_HideStars()
        {
            _stars.PostStateMachineEvent(StarsHideEvent);
        }

        public void Stars_ShowStarsOne()
        {
            _stars.PostStateMachineEvent(StarsOneEvent);
        }

        public void Stars_ShowStarsTwo()
        {
            _stars.PostStateMachineEvent(StarsTwoEvent);
        }

        public void Stars_ShowStarsThree()
        {
            _stars.PostStateMachineEvent(StarsThreeEvent);
        }

        public void Stars_ShowStarsFour()
        {
            _stars.PostStateMachineEvent(StarsFourEvent);
        }

        public void Stars_ShowStarsFive()
        {
            _stars.PostStateMachineEvent(StarsFiveEvent);
        }

        protected override void InitializeComponents()
        {
            _cardType = _sceneObject.FindById<ControlNode>("CardType");
            _stars = _sceneObject.FindById<ControlNode>("Stars");

            // The text node is searched within the CardType node, not the whole scene.
            _txt_sloto_card = _cardType.FindById<BitmapTextNode>("txt_sloto_card");
            base.InitializeComponents();
        }

    }
}
