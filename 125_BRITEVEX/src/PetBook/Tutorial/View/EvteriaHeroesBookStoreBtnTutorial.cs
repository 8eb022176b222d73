/*
 * Shows the store-button step of the book tutorial: a tooltip with a hand pointer that serves as
 * its single clickable node. InitializeComponents finds both by id, the hand pointer inside the
 * tooltip, before base initialization. Show and Hide return the tooltip's show and hide
 * transitions. It reports TouchEvent as its event type and a fade coefficient of 0.001. Unlike the
 * reward step, it keeps no touch subscription and no highlight.
 */
using System;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Content;
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using BRITEVEX.Tutorial.Api.Handler.View;
using ContentSystem.Scenes;

namespace BRITEVEX.PetBook.Tutorial.View
{
    [SceneResource("EvteriaHeroes/Tutorial/step_3_scene@.object", ScreenConstructor.Self, SceneVersion.V1)]
    public class EvteriaHeroesBookStoreBtnTutorial : TutorialViewBase, IClickableTutorial
    {
        public ControlNode _ftue_tooltip;
        /// <summary>
        /// Null until InitializeComponents runs, so ClickableNodes returns an array holding null
        /// before then.
        /// </summary>
        public WidgetNode _handPointer;
        
        
        public EvteriaHeroesBookStoreBtnTutorial(ContainerNode rootNode, IHierarchicContentManager contentManager)
            : base(rootNode, contentManager)
        {
        }
        
        public override Type EventType
        {
            get { return typeof(TouchEvent); }
        }
        
        public override float FadeCoefficient
        {
            get { return 0.001f; }
        }
        
        public WidgetNode[] ClickableNodes
        {
            get { return new[] { _handPointer }; }
        }
        
        public override Task Show()
        {
            return _ftue_tooltip.PostStateMachineEventAsync("show");
        }
        
        public override Task Hide()
        {
            return _ftue_tooltip.PostStateMachineEventAsync("hide");
        }
        
        #region Triggers
        
        /// <summary>
        /// These post the same four tooltip states as the reward step's triggers, without returning
        /// a task.
        /// </summary>
        public void Ftue_tooltip_Default()
        {
            _ftue_tooltip.PostStateMachineEvent("default");
        }
        public void Ftue_tooltip_Show()
        {
            _ftue_tooltip.PostStateMachineEvent("show");
        }
        public void Ftue_tooltip_Static()
        {
            _ftue_tooltip.PostStateMachineEvent("static");
        }
        public void Ftue_tooltip_Hide()
        {
            _ftue_tooltip.PostStateMachineEvent("hide");
        }
        #endregion
        
        #region Init

        protected override void InitializeComponents()
        {
            _ftue_tooltip = _sceneObject.FindById<ControlNode>("ftue_tooltip");
            // Searched inside the tooltip node, so the pointer must be a descendant of
            // ftue_tooltip.
            _handPointer = _ftue_tooltip.FindById<WidgetNode>("handPointer");
            
            base.InitializeComponents();
        }
        
        #endregion
    }
}
