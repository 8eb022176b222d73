/*
 * Popup shown before a shiny minigame is restored, loaded from the SlotoCity restore scene with
 * ScreenConstructor.Top. Its single button is wired as the close button, and each public method
 * forwards one named event to that button's state machine.
 */
namespace BRITEVEX.PuzzleCardGame.Game.Recovery.View
{
    using ContentSystem.Scenes;
    using Monosyne;
    using Monosyne.Content;
    using Monosyne.Ext;
    using Monosyne.Scene.V3;
    using Monosyne.Scene.V3.Widgets;
    using SF.Common.UI;

    [SceneResource("MiniGame/Slotocity/Popups/sceneSlotoCityRestorePopup@.object", ScreenConstructor.Top, SceneVersion.V3)]
    public class ShinyMinigameRecoveryPopup : PopupV3<Unit>
    {
        public ButtonNode _btn;

        #region Constructors

        public ShinyMinigameRecoveryPopup(ContainerNode node, IHierarchicContentManager contentManager) : base(node, contentManager)
        {
            HandleCloseButton(_btn);
        }

        public void Btn_NoSoundHover()
        {
            _btn.PostStateMachineEvent("noSoundHover");
        }

        public void Btn_YesSoundHover()
        {
            _btn.PostStateMachineEvent("yesSoundHover");
        }

        public void Btn_Up()
        {
            _btn.PostStateMachineEvent("up");
        }

        public void Btn_Dis()
        {
            _btn.PostStateMachineEvent("dis");
        }

        #endregion

        #region Overridable

        protected override void InitializeComponents()
        {
            // Looks up the button with id btn in the loaded scene before the base initialization
            // runs.
            _btn = _sceneObject.FindById<ButtonNode>("btn");

            base.InitializeComponents();
        }

        #endregion
    }
}
