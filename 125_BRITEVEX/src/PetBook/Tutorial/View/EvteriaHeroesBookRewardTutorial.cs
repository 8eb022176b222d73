/*
 * Shows the reward step of the book tutorial: a tooltip scene with a next button, a mask texture
 * and a highlighted area taken from the holder_mask node. InitializeComponents looks the nodes up
 * by id before base initialization. Show subscribes to the button and plays the tooltip's show
 * state, and Hide unsubscribes and plays hide. The highlight rectangle uses the holder's world
 * origin and bounding size, converted into the parent's local space when there is a parent.
 */
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Content;
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.Graphics;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using BRITEVEX.Tutorial.Api.Handler.View;
using ContentSystem.Scenes;

namespace BRITEVEX.PetBook.Tutorial.View
{
    [SceneResource("EvteriaHeroes/Tutorial/step_1_scene@.object", ScreenConstructor.Self, SceneVersion.V1)]
    public class EvteriaHeroesBookRewardTutorial : TutorialViewBase, IHighlightedTutorial, IClickableTutorial
    {
        /// <summary>
        /// Set by InitializeComponents and null before it runs, so Show, Hide and the highlight and
        /// clickable getters need it to have run first.
        /// </summary>
        public ControlNode _ftue_tooltip;
        public ContainerNode _holder_mask;
        public WidgetNode _btn_next;
        
        
        private readonly Texture2D _mask;
        
        
        public EvteriaHeroesBookRewardTutorial(ContainerNode rootNode, IHierarchicContentManager contentManager)
            : base(rootNode, contentManager)
        {
            // Loaded once at construction through the content manager, then returned by every
            // HighlightTextures call.
            _mask = ContentManager.Load<Texture2D>("mask_step_1.png");
        }

        public override float FadeCoefficient
        {
            get { return 0.65f; }
        }

        public Texture2D[] HighlightTextures
        {
            // Builds a new one-element array on each get.
            get { return new[] { _mask}; }
        }

        public WidgetNode[] ClickableNodes
        {
            // Lists the next button as the step's single clickable node.
            get { return new[] { _btn_next }; }
        }

        public Rectangle[] HighlightAreas
        {
            get
            {
                if (Parent == null)
                {
                    // With no parent the world space already serves as the local space,
                    // so the rectangle is taken straight from the holder's world origin.
                    return new[] {new Rectangle(_holder_mask.CalculateLocalToWorld(Vector2D.Zero), new Size(_holder_mask.BoundingRect.Width, _holder_mask.BoundingRect.Height))};
                }
                else
                {
                    // Example: holder origin at world (300, 200) and parent origin at world (100,
                    // 50), with no scale or rotation, gives a rectangle starting at (200, 150) in
                    // parent space.
                    var point = _holder_mask.CalculateLocalToWorld(Vector2D.Zero);
                    var newPoint = Parent.CalculateWorldToLocal(point);
                    // Only the position is converted. The size stays the holder's untransformed
                    // bounding width and height.
                    return new[] { new Rectangle(newPoint, new Size(_holder_mask.BoundingRect.Width, _holder_mask.BoundingRect.Height))  };
                }
            }
        }

        public override Task Show()
        {
            // Removing before adding keeps a single subscription even if Show runs twice in a row.
            _btn_next.TouchEvent -= ButtonNodeOnTouchEvent;
            _btn_next.TouchEvent += ButtonNodeOnTouchEvent;
            return _ftue_tooltip.PostStateMachineEventAsync("show");
        }
        
        public override Task Hide()
        {
            _btn_next.TouchEvent -= ButtonNodeOnTouchEvent;
            return _ftue_tooltip.PostStateMachineEventAsync("hide");
        }

        private void ButtonNodeOnTouchEvent(WidgetNode widgetNode, AbstractTouchEvent abstractTouchEvent)
        {
            // Only TouchEvent instances count. Any other kind of touch event passes without
            // effect.
            if (abstractTouchEvent is TouchEvent == false) return;
            
            Btn_next_Down();
            // Unsubscribing after the first press keeps the down state from firing twice; Show
            // subscribes again once, and Hide unsubscribes.
            _btn_next.TouchEvent -= ButtonNodeOnTouchEvent;
        }
        
        #region Triggers
        
        /// <summary>
        /// Each trigger posts one named event to its node's state machine and returns nothing,
        /// whereas Show and Hide return the async variant's task.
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
        public void Btn_next_Up()
        {
            _btn_next.PostStateMachineEvent("up");
        }
        public void Btn_next_Down()
        {
            _btn_next.PostStateMachineEvent("down");
        }
        #endregion
        
        #region Init

        protected override void InitializeComponents()
        {
            _ftue_tooltip = _sceneObject.FindById<ControlNode>("ftue_tooltip");
            // holder_mask and btn_next are searched inside the tooltip node, not the whole scene.
            _holder_mask = _ftue_tooltip.FindById<ContainerNode>("holder_mask");
            _btn_next = _ftue_tooltip.FindById<WidgetNode>("btn_next");
            
            base.InitializeComponents();
        }
        
        #endregion
    }
}
