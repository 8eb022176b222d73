/*
 * Lays out sloto card views in the three placeholders of the wolf mini-game hand and triggers its
 * intro and action animations. InitializeComponents resolves the container node and its
 * placeholders. Setup sorts the preview model's rewards, creates one card view per reward through
 * the UI factory and attaches each card to the placeholder with the same index. The intro and
 * action methods post named events to the container's state machine.
 */
using Monosyne.Content;
using SF.Common.UI;
using SF.Common.View;
using Monosyne.Scene.V3;
using System.Collections.Generic;
using BRITEVEX.HeroesMiniGames.Model;
using System.Threading.Tasks;
using BRITEVEX.SlotoCards.API.Model;
using System.Linq;
using Monosyne.Ext;

namespace BRITEVEX.HeroesMiniGames.UI
{
    [SceneResource("Heroes/MiniGame/Wolf/sceneCardsInHand.object")]
    public class MiniGameCardsContainer : UIControlV3
    {
        private readonly IUIFactory _uiFactory;
        private readonly Dictionary<int, ContainerNode> _cardsContainers;

        private const string WolfCardsContainerIntro = "cardIntro";
        private const string WolfCardsContainerAction = "cardAction";

        public ControlNode _wolfCardsContainer;
        public ContainerNode _cardPlaceholder_0;
        public ContainerNode _cardPlaceholder_1;
        public ContainerNode _cardPlaceholder_2;

        public MiniGameCardsContainer(ContainerNode rootNode, IHierarchicContentManager contentManager, UIFactory uiFactory) : base(rootNode, contentManager)
        {
            _uiFactory = uiFactory;
            // Maps placeholder index to node. The values are read from the placeholder fields at
            // construction time, so Setup uses whatever those fields held then.
            _cardsContainers = new Dictionary<int, ContainerNode>
            {
                { 0, _cardPlaceholder_0 },
                { 1, _cardPlaceholder_1 },
                { 2, _cardPlaceholder_2 },
            };
        }

        public void Setup(HeroesOneOfThreeMiniGamePreviewModel model)
        {
            // Rewards are ordered by ascending Priority, so the lowest value goes to placeholder
            // 0. For example, priorities 5, 1 and 3 fill slots 0, 1 and 2 with 1, 3 and 5. A
            // fourth reward has no placeholder key, so the dictionary lookup throws.
            var sortedRewards = model.HeroesOneOfThreeMiniGameRewards.OrderBy(r => r.Priority).ToArray();
            for (var i = 0; i < sortedRewards.Length; i++)
            {
                var reward = sortedRewards[i];
                var card = CreateCardView(reward);
                _cardsContainers[i].AddChild(card);
            }
        }

        /// <summary>
        /// Posts the action event and returns at once; the task does not wait for the animation to
        /// finish.
        /// </summary>
        public Task PlayAction()
        {
            WolfCardsContainer_CardAction();
            return Task.CompletedTask;
        }

        private SlotoCardView CreateCardView(HeroesOneOfThreeMiniGameRewardModel reward)
        {
            var card = _uiFactory.CreateAndInitialize<SlotoCardView>();
            card.Setup(reward.CardType, reward.MaxRarity);
            return card;
        }

        public void WolfCardsContainer_CardIntro()
        {
            _wolfCardsContainer.PostStateMachineEvent(WolfCardsContainerIntro);
        }
        public void WolfCardsContainer_CardAction()
        {
            _wolfCardsContainer.PostStateMachineEvent(WolfCardsContainerAction);
        }

        protected override void InitializeComponents()
        {
            // Nodes are looked up before the base call, and the placeholders are searched inside
            // the container node rather than the whole scene.
            _wolfCardsContainer = _sceneObject.FindById<ControlNode>("wolfCardsContainer");
            _cardPlaceholder_0 = _wolfCardsContainer.FindById<ContainerNode>("cardPlaceholder_0");
            _cardPlaceholder_1 = _wolfCardsContainer.FindById<ContainerNode>("cardPlaceholder_1");
            _cardPlaceholder_2 = _wolfCardsContainer.FindById<ContainerNode>("cardPlaceholder_2");

            base.InitializeComponents();
        }

    }
}
