/*
 * Table cell for one floor of the level bar. InitializeComponents finds the nodes by id and must
 * run before SetData. SetData stores the floor's zero-based index and writes the 1-based floor
 * number into both number nodes. It then picks the visual mode by posting an event to the mode
 * state machine. The radiance methods post on, off or fadeOut events to the level indicator's
 * state machine.
 */
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.MVC;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using SF.Common.UI;
using SF.Common.UI.ModelView;
using SF.Common.UI.ModelView.V3;
using BRITEVEX.ElevatorMiniGame.Game.PickingScreen.Presenter.Component.LevelBar.Interactor;

namespace BRITEVEX.ElevatorMiniGame.Game.PickingScreen.Presenter.Component.LevelBar.Model
{
    [SceneResource("MiniGame/Elevator/sceneLevelItem.object", ScreenConstructor.V3)]
    public class LevelBarFloorViewItem : ScrollItemNode, IDataView<LevelBarFloorItemStateHolder>, IScrollItem
    {
        /// <summary>
        /// Stays -1 until the first SetData call.
        /// </summary>
        private int _index = -1;

        public LevelBarFloorViewItem(ContainerNode rootNode, IHierarchicContentManager contentManager)
            : base(rootNode, contentManager)
        {
        }

        public ControlNode _lvlBar;
        public ControlNode _levelItemMode;
        public ControlNode _levelIndicator;

        public LayeredBitmap2TextNode _numLvl;
        public LayeredBitmap2TextNode _numLvlSpecial;

        public int Index => _index;

        public void SetData(LevelBarFloorItemStateHolder model, int tag)
        {
            _index = model.Index;
            // Floor numbers are 1-based, so index 0 shows "1". Both number nodes get the same
            // text, so the number is right in either mode.
            _numLvl.TextLineRenderer.Text = (_index + 1).ToString();
            _numLvlSpecial.TextLineRenderer.Text = (_index + 1).ToString();
            UpdateFloorImageState(model.ItemType);
        }

        public void ShowRadiance()
        {
            LevelIndicator_On();
        }

        public void HideRadiance()
        {
            LevelIndicator_Off();
        }

        public void FadeOutRadiance()
        {
            LevelIndicator_FadeOut();
        }

        private void UpdateFloorImageState(LevelBarFloorType itemType)
        {
            // Gold floors share the default look with regular ones; only Shiny switches to the
            // special mode.
            switch (itemType)
            {
                case LevelBarFloorType.Regular:
                case LevelBarFloorType.Gold:
                    LevelItemMode_Default();
                    break;
                case LevelBarFloorType.Shiny:
                    LevelItemMode_Special();
                    break;
            }
        }

        public void LevelItemMode_Default()
        {
            _levelItemMode.PostStateMachineEvent("default");
        }

        public void LevelItemMode_Special()
        {
            _levelItemMode.PostStateMachineEvent("special");
        }

        public void LevelIndicator_Off()
        {
            _levelIndicator.PostStateMachineEvent("off");
        }

        public void LevelIndicator_On()
        {
            _levelIndicator.PostStateMachineEvent("on");
        }

        public void LevelIndicator_FadeOut()
        {
            _levelIndicator.PostStateMachineEvent("fadeOut");
        }

        protected override void InitializeComponents()
        {
            _lvlBar = _sceneObject.FindById<ControlNode>("lvlBar");
            // The indicator and both number nodes are looked up under the mode node, which sits
            // inside lvlBar.
            _levelItemMode = _lvlBar.FindById<ControlNode>("levelItemMode");
            _levelIndicator = _levelItemMode.FindById<ControlNode>("levelIndicator");

            _numLvl = _levelItemMode.FindById<LayeredBitmap2TextNode>("numLvl");
            _numLvlSpecial = _levelItemMode.FindById<LayeredBitmap2TextNode>("numLvlSpecial");
            base.InitializeComponents();
        }
    }
}
