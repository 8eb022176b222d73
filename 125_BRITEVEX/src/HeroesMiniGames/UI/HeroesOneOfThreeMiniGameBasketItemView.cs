/*
 * Wraps one clickable basket item: a click passes the item's id out through OnAcceptedClick, while
 * ShowWin or ShowLose builds a card of the given type and rarity inside the card container and
 * sends the matching event to the button's state machine. DisableButton and EnableButton switch
 * both the Disabled flag and the click subscription.
 */
using System;
using Monosyne.Events;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.View;
using BRITEVEX.SlotoCards.API.Model;


namespace BRITEVEX.HeroesMiniGames.UI
{
    public class HeroesOneOfThreeMiniGameBasketItemView
    {
        private readonly ButtonNode _buttonNode;
        private readonly ContainerNode _cardContainer;
        private readonly string _id;
        private readonly IUIFactory _uiFactory;
        /// <summary>
        /// The empty default handler lets OnClick raise the event with no subscribers and without a
        /// null check.
        /// </summary>
        public event Action<string> OnAcceptedClick = (a) => { };

        public HeroesOneOfThreeMiniGameBasketItemView(ButtonNode buttonNode,
            ContainerNode cardContainer,
            string id, IUIFactory uiFactory)
        {
            _buttonNode = buttonNode;
            _cardContainer = cardContainer;
            _uiFactory = uiFactory;
            _id = id;
            _buttonNode.Clicked += OnClick;
        }

        private void OnClick()
        {
            // The button's state machine gets the "up" event before listeners run.
            _buttonNode.StateMachine.SendEvent(new ParamEvent<string>("up"));
            OnAcceptedClick(_id);
        }

        public void ShowWin(SlotoCardType type, int rarity)
        {
            SetupCard(type, rarity);
            _buttonNode.StateMachine.SendEvent(new ParamEvent<string>("win"));
        }

        public void ShowLose(SlotoCardType type, int rarity)
        {
            SetupCard(type, rarity);
            _buttonNode.StateMachine.SendEvent(new ParamEvent<string>("lose"));
        }

        /// <summary>
        /// Each call creates and adds one new card, and nothing here removes cards already in the
        /// container.
        /// </summary>
        private void SetupCard(SlotoCardType type, int rarity)
        {
            var card = _uiFactory.CreateAndInitialize<SlotoCardView>();
            _cardContainer.AddChild(card);
            card.Setup(type, rarity); 
        }

        public ControlNode GetNode()
        {
            return _buttonNode;
        }

        public void DisableButton()
        {
            _buttonNode.Disabled = true; 
            _buttonNode.Clicked -= OnClick;
        }

        /// <summary>
        /// Each call adds one more OnClick subscription, so calls should alternate with
        /// DisableButton, or one click raises OnAcceptedClick more than once.
        /// </summary>
        public void EnableButton()
        {
            _buttonNode.Disabled = false;
            _buttonNode.Clicked += OnClick;
        }
    }
}
