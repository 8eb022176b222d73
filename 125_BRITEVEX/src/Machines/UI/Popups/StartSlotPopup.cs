/*
 * Shows the slot start popup and closes it with Unit either when the control node's default state
 * finishes its enter action or, if a skip button exists, on an up event from that button.
 */
namespace BRITEVEX.Machines.UI.Popups
{
    #region

    using ContentSystem.Scenes;
    using Monosyne;
    using Monosyne.Actions;
    using Monosyne.Content;
    using Monosyne.Ext;
    using Monosyne.Ext.Utils;
    using Monosyne.Fsm;
    using Monosyne.Scene.V3;
    using Monosyne.Scene.V3.Widgets;
    using SF.Common.UI;

    #endregion

    [MachinesSceneResource("slot/popups/start_slot/scene.object", SceneVersion.V1)]
    public class StartSlotPopup : PopupV3<Unit>
    {
        /// <summary>
        /// The explicit cast throws InvalidCastException when the given control node is not a
        /// ContainerNode.
        /// </summary>
        public StartSlotPopup(ControlNode rootSceneObject, IHierarchicContentManager contentManager)
            : base((ContainerNode) rootSceneObject, contentManager)
        {
            _sceneObject.FindByControl().StateMachine.FindStateById<BaseState>("default").EnterAction.Done += EnterAction_Done;
            var skipButton = _sceneObject.FindById<ButtonNode>("skip");
            if (skipButton != null)
            {
                // The handler passes EnterAction_Done to FilterEvent for UpEvent, so the early
                // close is tied to the up event rather than to every touch.
                skipButton.TouchEvent += (o, e) =>
                {
                    e.FilterEvent<Monosyne.Events.UpEvent>(EnterAction_Done);
                };
            }
        }

        private void EnterAction_Done()
        {
            DoClose(Unit.Nothing);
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
