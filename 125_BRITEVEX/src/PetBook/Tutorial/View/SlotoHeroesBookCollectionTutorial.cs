/*
 * Runs the step-0 tutorial panel over its own scene and mask texture. InitializeComponents
 * resolves the tooltip and the two nodes inside it. HighlightAreas turns the mask holder's
 * position into a rectangle in the parent's space, and ClickableNodes exposes the next button.
 * Show attaches a one-shot touch handler and plays the tooltip's show state, and Hide removes the
 * handler and plays the hide state.
 */
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Graphics;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using BRITEVEX.Tutorial.Api.Handler.View;
using BRITEVEX.PetBook.View;
namespace BRITEVEX.PetBook.Tutorial.View
{
    [SceneResource("SlotoHeroes/Tutorial/step_0_scene@.object", ScreenConstructor.ProtoMenu)]
    public class SlotoHeroesBookCollectionTutorial : BRITEVEX.Tutorial.Api.Handler.View.TutorialViewBase, IHighlightedTutorial, IClickableTutorial
    {
        /// <summary>
        /// Shared by every HighlightTextures read, each of which wraps it in a fresh one-element
        /// array.
        /// </summary>
        private readonly Texture2D _mask;
        public ControlNode _ftue_tooltip;
        public ContainerNode _holder_mask;
        public WidgetNode _btn_next;
        public SlotoHeroesBookCollectionTutorial (ContainerNode rootNode, IHierarchicContentManager contentManager) : base(rootNode,contentManager){
        // The texture comes from the content manager the base class received, so each instance
        // loads it once at construction.
        _mask = ContentManager.Load<Texture2D>("mask_step_0.png");}
        public override float FadeCoefficient { get { return  0.65f; } }
        public Texture2D[] HighlightTextures { get { return new Texture2D[] { _mask }; } }
        /// <summary>
        /// A fresh array per read, holding only the next button as the clickable node.
        /// </summary>
        public WidgetNode[] ClickableNodes { get { return new WidgetNode[] { _btn_next }; } }

        public Rectangle[] HighlightAreas
        {
            get
            {
                // Without a parent the world space already serves as the local space, so the
                // area sits at the holder's world origin.
                if (Parent == null)
                {
                    return new[] { new Rectangle(_holder_mask.CalculateLocalToWorld(Vector2D.Zero), new Size(_holder_mask.BoundingRect.Width, _holder_mask.BoundingRect.Height))};
                }

                // The holder's origin goes to world space and then into the parent's local space.
                // The size is the holder's bounding-rect width and height, not transformed.
                var position = _holder_mask.CalculateLocalToWorld(Vector2D.Zero);
                var transformWorldToLocal = Parent.CalculateWorldToLocal(position);
                return new[] { new Rectangle(transformWorldToLocal, new Size(_holder_mask.BoundingRect.Width, _holder_mask.BoundingRect.Height)) };
            }
        }

        public override Task Show()
        {
            // Each show attaches the handler once; it goes away after a touch or on hide.
            _btn_next.TouchEvent -= ButtonNodeOnTouchEvent;
            _btn_next.TouchEvent += ButtonNodeOnTouchEvent;
            return _ftue_tooltip.PostStateMachineEventAsync("show");
        }
        public override Task Hide()
        {
            _btn_next.TouchEvent -= ButtonNodeOnTouchEvent;
            return _ftue_tooltip.PostStateMachineEventAsync("hide");
        }
        /// <summary>
        /// Ignores touch kinds other than TouchEvent. On a TouchEvent it plays the button's down
        /// state and unsubscribes, so later touches do nothing until the next Show.
        /// </summary>
        private void ButtonNodeOnTouchEvent(WidgetNode widgetNode, Monosyne.Events.AbstractTouchEvent abstractTouchEvent)
        {
            if (abstractTouchEvent is Monosyne.Events.TouchEvent)
            {
                Btn_next_Down();
                _btn_next.TouchEvent -= ButtonNodeOnTouchEvent;
            }
        }

        /// <summary>
        /// Public hooks that post named states synchronously; they are separate from the awaited
        /// show and hide posts.
        /// </summary>
        public void Ftue_tooltip_Default() { _ftue_tooltip.PostStateMachineEvent("default"); }
        public void Ftue_tooltip_Show() { _ftue_tooltip.PostStateMachineEvent("show"); }
        public void Ftue_tooltip_Static() { _ftue_tooltip.PostStateMachineEvent("static"); }
        public void Ftue_tooltip_Hide() { _ftue_tooltip.PostStateMachineEvent("hide"); }
        public void Btn_next_Up() { _btn_next.PostStateMachineEvent("up"); }
        public void Btn_next_Down() { _btn_next.PostStateMachineEvent("down"); }

        protected override void InitializeComponents()
        {
            // The scene object has to be loaded first. The holder and button are looked up under
            // the tooltip node, and the fields are filled before the base initialization runs.
            _ftue_tooltip = _sceneObject.FindById<ControlNode>("ftue_tooltip");
            _holder_mask = _ftue_tooltip.FindById<ContainerNode>("holder_mask");
            _btn_next = _ftue_tooltip.FindById<WidgetNode>("btn_next");
            base.InitializeComponents();
        }
    }
}
