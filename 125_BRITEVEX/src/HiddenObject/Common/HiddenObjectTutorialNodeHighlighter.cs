/*
 * Highlights parts of the hidden-object game screen during its tutorial by moving them into the
 * screen's tutorial placeholder. On initialization it maps tutorial steps 1 to 4 to lists of nodes
 * and subscribes to bus events. A step activation raises that step's nodes, and an item highlight
 * raises the scene node of one item to find. Completion of the HiddenObject tutorial returns every
 * raised node. Each change goes through SwapVisible, so only the latest set stays raised; the
 * subscriptions are released on dispose.
 */
using System;
using System.Collections.Generic;
using EventBus;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using BRITEVEX.HiddenObject.Common.Utils;
using BRITEVEX.HiddenObject.Model;
using BRITEVEX.HiddenObject.Service;
using BRITEVEX.HiddenObject.UI;

namespace BRITEVEX.HiddenObject.Common
{
    public class HiddenObjectTutorialNodeHighlighter : BaseNodeHighlighter
    {
        private const string HiddenObjectTutorialType = "HiddenObject";

        private readonly IEventBusService _busService;
        private readonly IHiddenObjectService _hiddenObjectService;

        private readonly List<IDisposable> _busTokens = new List<IDisposable>();
        private Dictionary<int, IEnumerable<AbstractNode>> _stepToHighlightedContainers;

        private HiddenObjectGameScreenView _gameScreenView;

        /// <summary>
        /// Read whenever a node is first raised, so it depends on OnInitialize having set the game
        /// screen view.
        /// </summary>
        protected override ContainerNode NewPlaceholder => _gameScreenView.TutorialPlaceHolder;

        public HiddenObjectTutorialNodeHighlighter(IEventBusService busService, IHiddenObjectService hiddenObjectService)
        {
            _busService = busService;
            _hiddenObjectService = hiddenObjectService;
        }

        protected override void OnInitialize()
        {
            // Canvas must be the game screen view; the cast throws otherwise.
            _gameScreenView = (HiddenObjectGameScreenView) Canvas;
            _stepToHighlightedContainers = new Dictionary<int, IEnumerable<AbstractNode>>();
            _stepToHighlightedContainers.Add(1, new List<AbstractNode> {_gameScreenView.Slot0, _gameScreenView.Slot1, _gameScreenView.Slot2});
            // Step 2 raises nothing, so activating it returns every node raised by step 1.
            _stepToHighlightedContainers.Add(2, new List<AbstractNode>());
            _stepToHighlightedContainers.Add(3, new List<AbstractNode> {_gameScreenView.HintContainer});
            _stepToHighlightedContainers.Add(4, new List<AbstractNode> {_gameScreenView.Slot0, _gameScreenView.Slot1, _gameScreenView.Slot2, _gameScreenView.HintContainer});

            _busTokens.Add(_busService.Subscribe<int>("SM.HiddenObjects", "TutorialStepActivated", HighlighStep));
            _busTokens.Add(_busService.Subscribe<int>("SM.HiddenObjects", "HighlighItem", HighlighItem));
            _busTokens.Add(_busService.Subscribe<string>("BRITEVEX.Tutorial", "TutorialCompleted", CompleteTutorial));
        }

        protected override void OnStart()
        {
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
            _busTokens.DisposeAll();
        }

        private async void HighlighItem(int itemIndex)
        {
            HiddenObjectRoundModel roundModel = await _hiddenObjectService.GetRoundModel();
            // The index points into the round's list of items to find, so 0 is the first item in
            // that list; an out-of-range index throws.
            HiddenObjectRoundItemModel itemModel = roundModel.GetItemsToFind()[itemIndex];
            HiddenObjectSceneItem node = _gameScreenView.GetItem(itemModel.Id);
            SwapVisible(new List<AbstractNode> {node.GetNode()});
        }

        private void HighlighStep(int stepIndex)
        {
            // Any step index other than 1 to 4 throws KeyNotFoundException.
            SwapVisible(_stepToHighlightedContainers[stepIndex]);
        }

        private void CompleteTutorial(string tutorialType)
        {
            // Completion events for other tutorial types leave the current highlight as it is.
            if (tutorialType == HiddenObjectTutorialType)
            {
                // An empty list returns every raised node to its previous parent.
                SwapVisible(new List<AbstractNode>());
            }
        }
    }
}
