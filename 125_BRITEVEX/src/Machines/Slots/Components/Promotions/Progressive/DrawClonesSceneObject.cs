/*
 * Draws one body node many times per frame, once at each position in an array supplied from
 * outside. From takes an existing child out of its ContainerNode parent and wraps it in a fresh
 * ReferenceModelNode whose position and draw order are reset to zero. It then puts the clone node
 * in the body's old place with the body's old draw order. The clone node owns the wrapped body and
 * forwards initialize, deinitialize and dispose to it, since the body is never added as its child.
 * Nothing is drawn until SetPositions has been given an array.
 */
using System;
using Monosyne;
using Monosyne.Components;
using Monosyne.Graphics;
using Monosyne.Models;
using Monosyne.Scene.V3;
#pragma warning disable 612

namespace BRITEVEX.Machines.Slots.Components.Promotions.Progressive
{
    public class DrawClonesSceneObject : AbstractNode
    {
        protected ColorCorrectionModel imageModel;
        private readonly AbstractNode _body;
        /// <summary>
        /// Null until SetPositions is called, and while null Draw renders nothing. The array is
        /// held by reference, so element changes made by the caller show on the next Draw.
        /// </summary>
        private Vector2D[] _positions;
        /// <summary>
        /// Taken from the body's game at construction and passed to every per-clone Update in Draw.
        /// </summary>
        public GameTime _time;

        public DrawClonesSceneObject(AbstractNode body) : base(body.Game)
        {
            if (body == null)
            {
                throw new ArgumentNullException();
            }

            // The body is driven directly by this node rather than by a scene parent, so it must
            // not already belong to one.
            if (body.Parent != null)
            {
                throw new ArgumentException("Argument \"body\" must not have parent.");
            }

            _body = body;
            imageModel = new ColorCorrectionModel();
            imageModel.CalculateWorldParams();
            _time = body.Game.GameTime;
        }

        public void SetPositions(Vector2D[] positions)
        {
            _positions = positions;
        }

        public override void Draw(RenderContext renderContext)
        {
            if (_positions == null) return;
            
            for (var i = 0; i < _positions.Length; i++)
            {
                // A single body serves every clone. It is moved to each world position, converted
                // into this node's local space, then updated and drawn before it moves on to the
                // next position.
                _body.TransformModel.Position = CalculateWorldToLocal(_positions[i]);
                // Update runs before every draw so that the position just assigned takes effect in
                // that draw.
                _body.Update(_time, TransformModel, EmptyModelCollection);
                _body.Draw(renderContext);
            }
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // Needed because the body is not a child of this node and would otherwise never be
            // initialized; the same holds for deinitialize and dispose below.
            _body.Initialize();
        }

        protected override void OnDeinitialize()
        {
            base.OnDeinitialize();
            _body.Deinitialize();
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing)
            {
                _body.Dispose();
            }
        }

        public static DrawClonesSceneObject From(AbstractNode body)
        {
            // The body's parent must be a ContainerNode; any other parent type makes the cast
            // throw, and a parentless body fails on RemoveChild.
            var parent = (ContainerNode) body.Parent;
            var drawOrder = body.DrawOrder;
            parent.RemoveChild(body);
            // The body is removed before Wrap so it has no parent when the wrapper adopts it; the
            // clone node inherits the body's former draw order.
            var result = new DrawClonesSceneObject(Wrap(body)) {DrawOrder = drawOrder};
            parent.AddChild(result);
            return result;
        }

        private static ReferenceModelNode Wrap(AbstractNode obj)
        {
            var result = new ReferenceModelNode(obj.Game);
            // Zeroed so that each clone's placement comes only from the supplied positions and its
            // order only from the clone node.
            obj.TransformModel.Position = Vector2D.Zero;
            obj.DrawOrder = 0;
            result.AddChild(obj);
            return result;
        }
    }
}
