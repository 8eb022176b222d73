/*
 * A tutorial step view for a promo island tooltip that highlights one area with a mask texture and
 * reports only the hand pointer as clickable for touch events. The mask is loaded once in the
 * constructor and reused both as the highlight texture and for the size of the highlight
 * rectangle. The rectangle's origin comes from the holder mask node. Show and Hide return the
 * tooltip state machine's async tasks, while the Tooltip_ methods post the same kind of events
 * without waiting. InitializeComponents sets the node fields the other members read.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Graphics;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using BRITEVEX.Tutorial.Api.Handler.View;

namespace BRITEVEX.Saga.Tutorial.View.OnlyIslandsFlow
{
    [SceneResource("Saga/OnlyIslandsTutorial/sceneSpecialIslandStep@.object")]
    public class SagaTutorialPromoIslandTooltipView : TutorialViewBase, IHighlightedTutorial, IClickableTutorial
    {
        public ControlNode _tutorial;
        public ControlNode _tooltip;
        public ControlNode _pointerContainer;
        /// <summary>
        /// FindAllById collects every matching node, so each collection holds all text nodes in the
        /// tooltip with that id.
        /// </summary>
        public IReadOnlyCollection<BitmapTextNode> _tooltiptxtSpecialIsland2;
        public IReadOnlyCollection<BitmapTextNode> _tooltiptxtSpecialIsland1;
        public WidgetNode _handPointer;
        public ControlNode _holderMask;

        private readonly Texture2D _mask;

        public SagaTutorialPromoIslandTooltipView(ContainerNode rootNode,
            IHierarchicContentManager contentManager) : base(rootNode, contentManager)
        {
            // Loaded once here and shared by HighlightTextures and HighlightAreas, so both always
            // use the same image.
            this._mask = this.ContentManager.Load<Texture2D>("mask_machine.png");
        }

        public override Type EventType => typeof(Monosyne.Events.TouchEvent);

        public Texture2D[] HighlightTextures => new[] {this._mask};

        /// <summary>
        /// Only the hand pointer is offered as clickable, so a touch elsewhere does not count as a
        /// click for this step.
        /// </summary>
        public WidgetNode[] ClickableNodes => new[] {this._handPointer};

        public Monosyne.Rectangle[] HighlightAreas
        {
            get
            {
                // With a parent, the holder mask's world origin is converted into the parent's
                // space, and without one the view's own transform position is used instead.
                var position = this.Parent?.CalculateWorldToLocal(
                                   this._holderMask.CalculateLocalToWorld(Monosyne.Vector2D.Zero))
                               ?? this.TransformModel.Position;

                // Example: a position of (40, 60) and a 128x96 mask give a rectangle at (40, 60)
                // sized 128x96.
                var mask = new Monosyne.Rectangle(position,
                    new Monosyne.Size(this._mask.Width, this._mask.Height));
                return new[] {mask};
            }
        }

        public override Task Show()
        {
            // The returned task finishes when the state machine's async event does, so a caller
            // can await the show.
            return this._tooltip.PostStateMachineEventAsync("show");
        }

        public override Task Hide()
        {
            return this._tooltip.PostStateMachineEventAsync("hide");
        }

        public void Tooltip_Show()
        {
            // Unlike Show and Hide, these post an event and return at once with no task to await.
            this._tooltip.PostStateMachineEvent("show");
        }

        public void Tooltip_Static()
        {
            this._tooltip.PostStateMachineEvent("static");
        }

        public void Tooltip_Hide()
        {
            this._tooltip.PostStateMachineEvent("hide");
        }

        public void Tooltip_Empty()
        {
            this._tooltip.PostStateMachineEvent("empty");
        }

        protected override void InitializeComponents()
        {
            this._tutorial = this._sceneObject.FindById<ControlNode>("tutorial");
            this._tooltip = this._tutorial.FindById<ControlNode>("tooltip");
            // Search order matters: the pointer container is found inside the tooltip, and the
            // hand pointer and holder mask inside it.
            this._pointerContainer = this._tooltip.FindById<ControlNode>("pointerContainer");
            this._tooltiptxtSpecialIsland2 = this._tooltip.FindAllById<BitmapTextNode>("txtSpecialIsland2");
            this._tooltiptxtSpecialIsland1 = this._tooltip.FindAllById<BitmapTextNode>("txtSpecialIsland1");
            this._handPointer = this._pointerContainer.FindById<WidgetNode>("handPointer");
            this._holderMask = this._pointerContainer.FindById<ControlNode>("holderMask");
            base.InitializeComponents();
        }
    }
}
