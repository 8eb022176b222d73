/*
 * Drives one tutorial step over the step-2 scene. The constructor loads a mask texture, and
 * InitializeComponents finds the tooltip, the mask holder and the next button in that scene. The
 * highlight and click properties hand these to the tutorial system through the two interfaces.
 * Show subscribes to the next button's touches and plays the tooltip's show state. The first touch
 * posts the button's down state and detaches the handler, and Hide detaches it as well.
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
    [SceneResource("SlotoHeroes/Tutorial/step_2_scene@.object", ScreenConstructor.ProtoMenu)]
    public class SlotoHeroesBookAvgBetTutorial : BRITEVEX.Tutorial.Api.Handler.View.TutorialViewBase, IHighlightedTutorial, IClickableTutorial
    {
        /// <summary>
        /// Loaded once in the constructor and returned, wrapped in a new single-element array, from
        /// every HighlightTextures read.
        /// </summary>
        private readonly Texture2D _mask;
        public ControlNode _ftue_tooltip;
        public ContainerNode _holder_mask;
        public WidgetNode _btn_next;
        public SlotoHeroesBookAvgBetTutorial (ContainerNode rootNode, IHierarchicContentManager contentManager) : base(rootNode,contentManager){
        // Runs after the base constructor, which has received the same content manager.
        _mask = ContentManager.Load<Texture2D>("mask_step_2.png");}
        public override float FadeCoefficient { get { return  0.65f; } }
        public Texture2D[] HighlightTextures { get { return new Texture2D[] { _mask }; } }
        /// <summary>
        /// Each read builds a new array, so callers can't change the class's own fields through it.
        /// </summary>
        public WidgetNode[] ClickableNodes { get { return new WidgetNode[] { _btn_next }; } }

        public Rectangle[] HighlightAreas
        {
            get
            {
                // Without a parent the world space already serves as the local space, so the
                // area sits at the mask holder's world origin.
                if (Parent == null)
                {
                    return new[] { new Rectangle(_holder_mask.CalculateLocalToWorld(Vector2D.Zero), new Size(_holder_mask.BoundingRect.Width, _holder_mask.BoundingRect.Height))};
                }

                // With a parent, the holder's world origin is converted into the parent's local
                // space. Only the position is converted; width and height come straight from the
                // holder's bounding rect.
                var position = _holder_mask.CalculateLocalToWorld(Vector2D.Zero);
                var transformWorldToLocal = Parent.CalculateWorldToLocal(position);
                return new[] { new Rectangle(transformWorldToLocal, new Size(_holder_mask.BoundingRect.Width, _holder_mask.BoundingRect.Height)) };
            }
        }

        public override Task Show()
        {
            // Subscribes on each show; any earlier subscription is removed first so handlers
            // never double up.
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
        /// Only a TouchEvent counts, and other AbstractTouchEvent kinds have no effect. After the
        /// first one the handler removes itself, so the button reacts once until Show runs again.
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
        /// These wrappers post fixed state names to the tooltip and button state machines without
        /// waiting, while Show and Hide use the async form for the tooltip.
        /// </summary>
        public void Ftue_tooltip_Default() { _ftue_tooltip.PostStateMachineEvent("default"); }
        public void Ftue_tooltip_Show() { _ftue_tooltip.PostStateMachineEvent("show"); }
        public void Ftue_tooltip_Static() { _ftue_tooltip.PostStateMachineEvent("static"); }
        public void Ftue_tooltip_Hide() { _ftue_tooltip.PostStateMachineEvent("hide"); }
        public void Btn_next_Up() { _btn_next.PostStateMachineEvent("up"); }
        public void Btn_next_Down() { _btn_next.PostStateMachineEvent("down"); }

        protected override void InitializeComponents()
        {
            // Needs _sceneObject to be loaded. The holder and button are searched inside the
            // tooltip rather than the whole scene, and all three fields are set before the base
            // initialization runs.
            _ftue_tooltip = _sceneObject.FindById<ControlNode>("ftue_tooltip");
            _holder_mask = _ftue_tooltip.FindById<ContainerNode>("holder_mask");
            _btn_next = _ftue_tooltip.FindById<WidgetNode>("btn_next");
            base.InitializeComponents();
        }
    }
}
