/*
 * Shows a scene-based popup and closes it with no result in one of two ways: when a back_to_game
 * button is clicked, or, if the scene has no such button, when the enter action of its show state
 * finishes. The back button instead sends an OpenArenaEvent through the parent component set by
 * WithParentComponent.
 */
using ContentSystem.Scenes;
using SF.Common.UI;
using BRITEVEX.Machines.UI;
using Monosyne;
using Monosyne.Content;
using Monosyne.Fsm;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using BRITEVEX.EventBusExtensions.Events;

namespace BRITEVEX.Machines.Slots.Components.ProgressPanel
{
    [MachinesSceneResource("slot/popups/progressbar/intro/scene.object", SceneVersion.V3)]
    public class ProgressPanelIntroPopup : PopupV3<Unit>
    {
        private SlotComponentBase _parentComponent;
        public ProgressPanelIntroPopup(ContainerNode rootSceneObject, IHierarchicContentManager contentManager) : base(rootSceneObject, contentManager)
        {
            var okButton = _sceneObject.FindById<ButtonNode>("back_to_game");
            if (okButton != null)
            {
                okButton.Clicked += OnDone;
            }
            else
            {
                var state = _sceneObject.StateMachine.FindStateById<AbstractState>("show");
                if (state != null)
                {
                    // Declared null first so the lambda can refer to itself. It unsubscribes
                    // before closing, so this handler closes the popup only once even if the enter
                    // action finishes again.
                    System.Action stateDone = null;
                    stateDone = () =>
                    {
                        state.EnterAction.Done -= stateDone;
                        OnDone();
                    };
                    state.EnterAction.Done += stateDone;  
                } 
            }
        }

        public ProgressPanelIntroPopup WithParentComponent(SlotComponentBase component)
        {
            _parentComponent = component;
            return this;
        }

        private void OnDone()
        {
            DoClose(Unit.Nothing);
        }

        /// <summary>
        /// Needs WithParentComponent to have run first, since _parentComponent is otherwise null
        /// here.
        /// </summary>
        protected override void OnBackButton()
        {
            _parentComponent.DispatchBubblingEvent(OpenArenaEvent.Default);
        }
    }
}
