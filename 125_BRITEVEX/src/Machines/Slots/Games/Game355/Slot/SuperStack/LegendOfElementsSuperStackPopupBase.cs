/*
 * Super-stack popup control loaded from the popups/superStack/icon_2 scene. The constructor finds
 * the icon node and the render node under iconRt. If a frameRt container exists, it also finds the
 * render node under it and records that a frame is present. GetShowAnimationActions sets the icon
 * state to the given stack size, then waits for the show state on the icon render, and on the
 * frame render in parallel when there is one. GetHideAnimationActions returns all these nodes to
 * the default state.
 */
using System.Collections.Generic;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Content;
using Monosyne.Scene.V3;
using SF.Common.UI;
using BRITEVEX.AnimationActions.StateMachine;
using BRITEVEX.Machines.UI;

namespace BRITEVEX.Machines.Slots.Games.Game355.Slot.SuperStack
{
    [MachinesSceneResource("popups/superStack/icon_2/scene.object", ContentSystem.Scenes.SceneVersion.V1)]
    internal class LegendOfElementsSuperStackPopupBase : UIControlV3
    {
        public ControlNode Icon;
        public ControlNode IconRtRender;
        public ControlNode FrameRtRender;

        /// <summary>
        /// True only when the scene has a frameRt container; otherwise FrameRtRender stays null.
        /// </summary>
        private bool _superStackHasAnimationFrame;

        public LegendOfElementsSuperStackPopupBase(ContainerNode rootSceneObject, IHierarchicContentManager contentManager) : base(rootSceneObject, contentManager)
        {
            Icon = _sceneObject.BfSearch<ControlNode>("icon");
            // The second FindById is chained without a null check, so the scene must contain
            // iconRt.
            IconRtRender = _sceneObject.FindById<ContainerNode>("iconRt").FindById<ControlNode>("render");
            var frameEdgeRtCont = _sceneObject.FindById<ContainerNode>("frameRt");
            if (frameEdgeRtCont != null)
            {
                FrameRtRender = frameEdgeRtCont.FindById<ControlNode>("render");
                _superStackHasAnimationFrame = true;
            }
        }

        public AbstractIntervalAction GetShowAnimationActions(string stackSize)
        {
            var actions = new List<AbstractIntervalAction>();
            // stackSize is used directly as a state name, so it must match a state in the icon's
            // state machine.
            actions.Add(new ChangeStateAction(stackSize, () => Icon.StateMachine));
            if (_superStackHasAnimationFrame)
            {
                // The icon and frame show animations run together, and this step ends when both
                // waits finish.
                actions.Add(new ParallelInterval(new WaitStateAction("show", () => IconRtRender.StateMachine),
                    new WaitStateAction("show", () => FrameRtRender.StateMachine)));
            }
            else
            {
                actions.Add(new WaitStateAction("show", () => IconRtRender.StateMachine));
            }

            return new SeriesAction(actions);
        }

        public AbstractIntervalAction GetHideAnimationActions()
        {
            var actions = new List<AbstractIntervalAction>();
            // Hiding changes states without waiting for any of them, unlike showing.
            actions.Add(new ChangeStateAction("default", () => Icon.StateMachine));
            actions.Add(new ChangeStateAction("default", () => IconRtRender.StateMachine));
            if (_superStackHasAnimationFrame)
                actions.Add(new ChangeStateAction("default", () => FrameRtRender.StateMachine));
            return new SeriesAction(actions);
        }
    }
}
