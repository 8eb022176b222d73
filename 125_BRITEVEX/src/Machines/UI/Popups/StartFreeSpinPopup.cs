/*
 * Shows the free-spins intro popup and closes it with Unit once a state-machine action finishes.
 * WithParams selects the normal or additional state. The additional variant, or a scene without a
 * start button, closes by itself when that state's enter action completes. Otherwise the start
 * button triggers a hide state and the popup closes when that finishes. Disposal unloads the
 * content hierarchy.
 */
namespace BRITEVEX.Machines.UI.Popups
{
    #region

    using System;
    using System.Collections.Generic;
    using ContentSystem.Scenes;
    using Monosyne;
    using Monosyne.Content;
    using Monosyne.Ext;
    using Monosyne.Scene.V3;
    using Monosyne.Scene.V3.Widgets;
    using SF.Common.UI;
    using Monosyne.Ext.Utils;
    using Monosyne.Fsm;

    #endregion

    /// <summary>
    ///     This class implements common logic for pop-ups.
    /// </summary>
    [MachinesSceneResource("slot/popups/start_freespins/scene.object", SceneVersion.V1)]
    public class StartFreeSpinPopup : PopupV3<Unit>
    {
        private const string HideStateName = "hide";
        protected const string DefaultStateName = "freespins";
        protected const string AdditionalStateName = "freespins_add";

        /// <summary>
        /// Collects every node with the id freespin_text, so the count can appear in several places
        /// in the scene.
        /// </summary>
        private readonly List<BitmapTextNode> _freespinTexts;
        private readonly ButtonNode _startButton;

        public StartFreeSpinPopup(ContainerNode rootSceneObject, IHierarchicContentManager contentManager)
            : base( rootSceneObject, contentManager)
        {

            _startButton = _sceneObject.BfSearch<ButtonNode>("start");
            _freespinTexts = _sceneObject.FindAllById<BitmapTextNode>("freespin_text");

            // A scene without a start button is allowed, and WithParams then relies on the state's
            // enter action to close the popup.
            if (_startButton != null)
            {
                _startButton.Clicked += HidePopup;
            }
        }

        public virtual StartFreeSpinPopup WithParams(bool isAdditional)
        {
            var state = isAdditional ? AdditionalStateName : DefaultStateName;
            var preferedNode = _sceneObject.FindByControl();
            preferedNode.StateMachine.SendEvent(new Monosyne.Events.ParamEvent<string>(state));

            // Auto-close is wired only for the additional state or a buttonless scene, while a
            // normal popup with a start button waits for the click. If no state has that id, no
            // auto-close is wired.
            if (isAdditional || _startButton == null)
            {
                var additionalState = preferedNode.StateMachine
                    .FindStateById<BaseState>(state);
                if (additionalState != null)
                    additionalState.EnterAction.Done += OnDone;
            }
            return this;
        }

        public StartFreeSpinPopup WithFreespinCount(int count)
        {
            foreach (var text in _freespinTexts)
                text.TextLineRenderer.Text = Convert.ToString(count);
            return this;
        }

        protected void OnDone()
        {
            DoClose(Unit.Nothing);
        }

        /// <summary>
        /// Closes at once when there is no state machine or no hide state, so a scene without the
        /// hide animation still closes on click.
        /// </summary>
        protected virtual void HidePopup()
        {
            var preferedNode = _sceneObject.FindByControl();
            if (preferedNode.StateMachine == null)
            {
                OnDone();
                return;
            }

            var hideState = preferedNode.StateMachine.FindStateById<BaseState>(HideStateName);
            if (hideState == null)
            {
                OnDone();
                return;
            }
            hideState.EnterAction.Done += OnDone;
            preferedNode.StateMachine.SendEvent(new Monosyne.Events.ParamEvent<string>(HideStateName));

        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing)
            {
               ContentManager.UnloadHierarchy();
            }
        }
    }
}
