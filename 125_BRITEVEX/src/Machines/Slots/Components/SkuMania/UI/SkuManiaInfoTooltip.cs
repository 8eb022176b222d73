/*
 * Wraps a scene whose info tooltip switches between a small and a big form by posting events to
 * its state machine. InitializeComponents finds the tooltip control, its two holders and its small
 * button by id. The constructor then hooks the button, so it needs those lookups to have run
 * already. A click posts "show_big" and raises Opened. ShowSmall and HideSmall read the first
 * active state id to decide whether to post anything, and the two Place methods add image nodes to
 * the small and big holders.
 */
#region Using
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using SF.Common.UI.Controls.V3;
using System;
using System.Linq;
#endregion

namespace BRITEVEX.Machines.Slots.Components.SkuMania.UI
{
    [SceneResource("SkuMania/Tooltips/Info/SceneSkuInfo@.object", ScreenConstructor.Scene, SceneVersion.V3)]
    public class SkuManiaInfoTooltip : PopupV3<Unit>
    {
        #region Controls
        public ControlNode _infoTooltip;
        public ContainerNode _big_tooltip_holder;
        public ContainerNode _small_tooltip_holder;
        public ButtonNode _tooltip_btn_small;
        #endregion 
        #region Constructors
        public SkuManiaInfoTooltip(ContainerNode rootNode, IHierarchicContentManager contentManager) : base(rootNode, contentManager)
        {
            _tooltip_btn_small.Clicked += ShowBigTooltipOnClick;
        }
        #endregion 

        #region Events

        /// <summary>
        /// Starts with an empty handler, so Opened() can be raised without a null check.
        /// </summary>
        public event Action Opened = () => { };
        #endregion


        private void ShowBigTooltipOnClick()
        {
            InfoTooltip_ShowBig();
            Opened();
        }
        /// <summary>
        /// Only the first active state is read; "idle_big" means the big form is settled on screen.
        /// </summary>
        private bool IsInfoTooltipOpened => _infoTooltip.StateMachine.GetActiveStates().First().Id == "idle_big";
        /// <summary>
        /// "default" is treated as the fully hidden state.
        /// </summary>
        private bool IsInfoTooltipHidden => _infoTooltip.StateMachine.GetActiveStates().First().Id == "default";
        public void ShowSmall()
        {
            // Switches to small only from the big idle state; in any other state the call does
            // nothing.
            if (IsInfoTooltipOpened) InfoTooltip_ShowSmall();
        }

        public void HideSmall()
        {
            // Posts hide in every state except "default", so repeated calls while hidden do
            // nothing.
            if (!IsInfoTooltipHidden) InfoTooltip_HideSmall();
        }


        public void PlaceWatermarkToHolder(ImageStreamNode node)
        {
            _small_tooltip_holder.AddChild(node);
        }

        public void PlaceInfoScreenToHolder(ImageStreamNode node)
        {
            _big_tooltip_holder.AddChild(node);
        }

        #region Appearance
        public void InfoTooltip_Default()
        {
            _infoTooltip.PostStateMachineEvent("default");
        }
        public void InfoTooltip_ShowBig()
        {
            _infoTooltip.PostStateMachineEvent("show_big");
        }

        public void InfoTooltip_IdleBig()
        {
            _infoTooltip.PostStateMachineEvent("idle_big");
        }
        public void InfoTooltip_ShowSmall()
        {
            _infoTooltip.PostStateMachineEvent("show_small");
        }

        public void InfoTooltip_IdleSmall()
        {
            _infoTooltip.PostStateMachineEvent("idle_small");
        }
        public void InfoTooltip_HideSmall()
        {
            _infoTooltip.PostStateMachineEvent("hide_small");
        }
        public void InfoTooltip_AppearSmall()
        {
            _infoTooltip.PostStateMachineEvent("appear_small");
        }
        public void Tooltip_btn_small_Up()
        {
            _tooltip_btn_small.PostStateMachineEvent("up");
        }
        #endregion Appearance
        protected override void InitializeComponents()
        {
            // The holders and the button are looked up inside InfoTooltip, so it must be found
            // first; the base call follows the lookups.
            _infoTooltip = _sceneObject.FindById<ControlNode>("InfoTooltip");
            _big_tooltip_holder = _infoTooltip.FindById<ContainerNode>("big_tooltip_holder");
            _small_tooltip_holder = _infoTooltip.FindById<ContainerNode>("small_tooltip_holder");
            _tooltip_btn_small = _infoTooltip.FindById<ButtonNode>("tooltip_btn_small");
            base.InitializeComponents();
        }

    }
}
