using ContentSystem.Scenes;
using Monosyne.Actions.Interval;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.View;
using BRITEVEX.Machines.Slots.Assets;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Games.Common.BetRanges.Contracts;
using BRITEVEX.AnimationActions.StateMachine;
using BRITEVEX.Machines.Slots.Games.Common.BetSelection;

namespace BRITEVEX.Machines.Games.Game488.Slot.BetSelection
{
    /// <summary>
    /// Bet choice popup that plays a button's "win" state on selection and can add a close button
    /// that keeps the earlier choice.
    /// </summary>
    internal class ChasingFirefliesBetSelectionPopup : DefaultBetSelectionPopup
    {
        private bool _withCloseButton;
        private int _lastSelectedIndex;
        private ButtonNode _closeButton;

        public ChasingFirefliesBetSelectionPopup(ContainerNode rootSceneObject, IHierarchicContentManager contentManager)
            : base(rootSceneObject, contentManager)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // WithCloseButton must be called before initialization, otherwise the flag is still
            // false and no close button is wired.
            if (_withCloseButton)
            {
                var showBtn = _sceneObject.FindById<ControlNode>("show_btn");
                _closeButton = showBtn.FindById<ButtonNode>("close_btn");
                _closeButton.Clicked += OnCloseClick;
            }
        }

        /// <summary>
        /// Closing counts as re-selecting the previous index, so the bet stays as it was.
        /// </summary>
        private void OnCloseClick() => DoClose(_lastSelectedIndex);

        public DefaultBetSelectionPopup WithCloseButton(int lastSelectedIndex)
        {
            _lastSelectedIndex = lastSelectedIndex;
            _withCloseButton = true;
            return this;
        }

        protected override AbstractIntervalAction GetOnBetClickAnimation(int selectionNumber)
        {
            // The selection waits until the clicked button reaches its "win" state before
            // continuing.
            return new WaitStateAction("win", new StateMachineSource(() => Buttons[selectionNumber].StateMachine));
        }

        protected override void OnDeinitialize()
        {
            // Null when the popup was created without a close button, so there is nothing to
            // unsubscribe.
            if (_closeButton != null)
            {
                _closeButton.Clicked -= OnCloseClick;
            }

            base.OnDeinitialize();
        }
    }
}
