/*
 * Bet selection popup that can be dismissed without choosing a bet once WithCloseButton has been
 * called. Dismissing hands the stored last selected index to DoClose, and a bet click waits for
 * that button's "win" state.
 */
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
    internal class ChasingFirefliesBetSelectionPopup : DefaultBetSelectionPopup
    {
        /// <summary>
        /// Stays false until WithCloseButton is called, so clicks on the close button are ignored
        /// before then.
        /// </summary>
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
            // The close button is wired here, before WithCloseButton can be called; a click closes
            // only a popup given a close button.
            var showBtn = _sceneObject.FindById<ControlNode>("show_btn");
            _closeButton = showBtn.FindById<ButtonNode>("close_btn");
            _closeButton.Clicked += OnCloseClick;
        }

        private void OnCloseClick()
        {
            if (_withCloseButton)
                DoClose(_lastSelectedIndex);
        }

        /// <summary>
        /// Returns this so the owning component can call it right after creating and starting the
        /// popup.
        /// </summary>
        public DefaultBetSelectionPopup WithCloseButton(int lastSelectedIndex)
        {
            _lastSelectedIndex = lastSelectedIndex;
            _withCloseButton = true;
            return this;
        }

        protected override AbstractIntervalAction GetOnBetClickAnimation(int selectionNumber)
        {
            // Completes when the clicked button's state machine reaches "win". selectionNumber
            // must be a valid index into Buttons.
            return new WaitStateAction("win", new StateMachineSource(() => Buttons[selectionNumber].StateMachine));
        }

        protected override void OnDeinitialize()
        {
            // Null when the scene has no close button, so there is nothing to unsubscribe.
            if (_closeButton != null)
            {
                _closeButton.Clicked -= OnCloseClick;
            }

            base.OnDeinitialize();
        }
    }
}
