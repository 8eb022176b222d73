/*
 * Scene-backed view for one arrow slot in the level bar. InitializeComponents finds the arrowCon
 * node and, under it, the arrowIndicator and arrowState nodes. Each public action posts a named
 * state-machine event to one of those two nodes: arrowState takes hide, show, fadeIn and fadeOut
 * for the arrow itself, and arrowIndicator takes on, off and fadeOut for its glow. SetData only
 * records the slot index that the level bar searches by.
 */
using SF.Common.UI;
using SF.Common.UI.ModelView;
using SF.Common.UI.ModelView.V3;
using XLog;
using System;
using System.Collections.Concurrent;
using Monosyne.Ext;
using Monosyne;
using Monosyne.Scene.V3;
using ContentSystem.Scenes;
using BRITEVEX.ElevatorMiniGame.Game.PickingScreen.Presenter.Component.LevelBar.Model;

namespace BRITEVEX.ElevatorMiniGame.Game.PickingScreen.Presenter.Component.LevelBar.View
{
    [SceneResource("MiniGame/Elevator/sceneArrowItem.object", ScreenConstructor.SMGAMES_STACK, SceneVersion.V_3_0)]
    public class LevelBarArrowViewItem : ScrollItemNode, IDataView<LevelBarArrowItemStateHolder>
    {
        /// <summary>
        /// Stays -1 until the table calls SetData, so an unbound view matches none of the slot
        /// lookups, which all use 0 or more.
        /// </summary>
        int _index = -1;
        
        public ControlNode _arrowCon; //id:arrowCon
        
        public ControlNode _arrowIndicator; //id:arrowIndicator
        
        public ControlNode _arrowState; //id:arrowState

        public int Index
        {
            get { return _index; }
        }

        public ControlNode ArrowIndicatorNode
        {
            get { return _arrowIndicator; }
        }
        
        #region ctor

        public LevelBarArrowViewItem(
            ContainerNode rootNode,
            Monosyne.Content.IHierarchicContentManager contentManager)
            : base(
                rootNode,
                contentManager)
        {
        }

        #endregion

        /// <summary>
        /// The tag argument is ignored; only the model's slot index is kept.
        /// </summary>
        public void SetData(LevelBarArrowItemStateHolder model, int tag)
        {
            _index = model.Index;
        }

        /// <summary>
        /// Used at creation to hide the arrow, and on the slot-0 path to show it.
        /// </summary>
        public void SetVisibility(bool visible)
        {
            if (!visible)
                ArrowState_Hide();
            else
                ArrowState_Show();
        }

        /// <summary>
        /// Used when the arrow moves from one slot to the next.
        /// </summary>
        public void SetFadedVisibility(bool visible)
        {
            if (!visible)
                ArrowState_FadeOut();
            else
                ArrowState_FadeIn();
        }

        public void ShowRadiance()
        {
            ArrowIndicator_On();
        }

        public void HideRadiance()
        {
            ArrowIndicator_Off();
        }

        public void FadeOutRadiance()
        {
            ArrowIndicator_FadeOut();
        }
        
        public void ArrowIndicator_Off()
        {
            _arrowIndicator.PostStateMachineEvent("off");
        }

        public void ArrowIndicator_On()
        {
            _arrowIndicator.PostStateMachineEvent("on");
        }

        public void ArrowIndicator_FadeOut()
        {
            _arrowIndicator.PostStateMachineEvent("fadeOut");
        }

        public void ArrowState_Hide()
        {
            _arrowState.PostStateMachineEvent("hide");
        }
        
        public void ArrowState_Show()
        {
            _arrowState.PostStateMachineEvent("show");
        }

        public void ArrowState_FadeIn()
        {
            _arrowState.PostStateMachineEvent("fadeIn");
        }

        public void ArrowState_FadeOut()
        {
            _arrowState.PostStateMachineEvent("fadeOut");
        }

        /// <summary>
        /// The nodes are looked up before base.InitializeComponents runs, and the indicator and
        /// state nodes are searched under arrowCon rather than the whole scene.
        /// </summary>
        protected override void InitializeComponents()
        {
            _arrowCon = _sceneObject.FindById<ControlNode>("arrowCon");
            _arrowIndicator = _arrowCon.FindById<ControlNode>("arrowIndicator");
            _arrowState = _arrowCon.FindById<ControlNode>("arrowState");
            base.InitializeComponents();
        }
    }
}
