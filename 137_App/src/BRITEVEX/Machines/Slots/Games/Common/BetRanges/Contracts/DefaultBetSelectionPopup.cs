// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.BetRanges.Contracts.DefaultBetSelectionPopup is
// used here but not held by this program: the popup on which the player picks a bet range, one button a range (the buttons of its
// scene, in order); a pick plays the button's click animation and closes the popup with the range's index.
using System.Collections.Generic;
using System.Linq;
using Monosyne.Actions.Interval;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;

namespace BRITEVEX.Machines.Slots.Games.Common.BetRanges.Contracts
{
    public partial class DefaultBetSelectionPopup : PopupV3<int>
    {
        private readonly List<ButtonNode> _buttons = new List<ButtonNode>();
        private AbstractIntervalAction _clickAnimation;

        public DefaultBetSelectionPopup(ContainerNode rootSceneObject, IHierarchicContentManager contentManager)
            : base(rootSceneObject, contentManager)
        {
        }

        /// <summary>One button a bet range, in order.</summary>
        public IReadOnlyList<ButtonNode> Buttons => _buttons;

        /// <summary>The bet ranges the buttons stand for (the minimum total bet of each).</summary>
        public IReadOnlyList<double> BetRanges { get; private set; } = new double[0];

        protected override void InitializeComponents()
        {
            base.InitializeComponents();
            _buttons.AddRange(_sceneObject.Descendants().OfType<ButtonNode>());
            for (var index = 0; index < _buttons.Count; index++)
            {
                var selection = index;
                _buttons[index].Clicked += () => OnBetClick(selection);
            }
            OnInitialize();
        }

        /// <summary>Shows the popup for the bet ranges given.</summary>
        public DefaultBetSelectionPopup StartAnimation(IReadOnlyList<double> betRanges)
        {
            BetRanges = betRanges ?? new double[0];
            return this;
        }

        /// <summary>The animation a button plays when it is picked (none by itself).</summary>
        protected virtual AbstractIntervalAction GetOnBetClickAnimation(int selectionNumber) => new EmptyIntervalAction(0);

        protected virtual void OnInitialize() { }

        protected virtual void OnDeinitialize() { }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                OnDeinitialize();
            base.Dispose(disposing);
        }

        private void OnBetClick(int selectionNumber)
        {
            if (IsClosed || _clickAnimation != null)
                return;
            _clickAnimation = GetOnBetClickAnimation(selectionNumber);
            _clickAnimation.Done += () => DoClose(selectionNumber);
            _sceneObject.StartAction(_clickAnimation);
        }
    }
}
