/*
 * A full-screen node that dims the scene and decides which touches reach the layer beneath.
 * Touches inside any target node's touchable area pass through and count as hitting a target;
 * other touches and pointer events are accepted here so nothing below receives them. Touched fires
 * when a passed-through event has the configured type, or, when there are no targets at all, for
 * any touch of that type.
 */
using System;
using Monosyne;
using Monosyne.Events;
using Monosyne.Graphics;
using Monosyne.Graphics.Batching;
using Monosyne.Scene.V3.Widgets;
using JetBrains.Annotations;
using Monosyne.Ext;
using Monosyne.Models;

namespace BRITEVEX.Tutorial.Handler
{
    public class TutorialFadeNode: WidgetNode
    {
        private readonly float _fade;
        private readonly Type _eventType;
        /// <summary>
        /// Empty by default, which makes every touch land outside the targets until TargetNodes is
        /// set.
        /// </summary>
        private WidgetNode[] _targetNodes = new WidgetNode[0];

        public TutorialFadeNode(Game game, float fade, Type eventType)
            : base(game, 0)
        {
            Id = "TutorialFadeNode";
            _fade = fade;
            _eventType = eventType;
        }

        [NotNull]
        public WidgetNode[] TargetNodes
        {
            get { return _targetNodes; }
            set { _targetNodes = value; }
        }

        public event Action Touched = () => { };

        public override void DispatchEvent(Event e)
        {
            var touchEvent = e as AbstractTouchEvent;
            if (touchEvent != null)
            {
                foreach (var node in TargetNodes)
                {
                    var location = touchEvent.Touch.Location;
                    // An up event is tested at its release point rather than at the original touch
                    // location.
                    if (touchEvent.GetType() == typeof (UpEvent))
                    {
                        location = ((UpEvent)touchEvent).UpTouch.Location;
                    }

                    // Converting to the node's local space lets the hit test use TouchableArea
                    // directly whatever the node's transform.
                    var hitTest = node.CalculateWorldToLocal(new Vector2D(location.X, location.Y));
                    if (node.TouchableArea.Contains(ref hitTest))
                    {
                        // Only the first node containing the touch is used; the loop returns
                        // without accepting the event.
                        base.DispatchEvent(e);
                        if (e.GetType() == _eventType)
                        {
                            Touched();
                        }

                        return;
                    }
                }
                // Accepting marks the touch as consumed, so it is blocked from anything drawn
                // beneath the tutorial.
                e.Accept();
                base.DispatchEvent(e);
                // With no targets the whole screen acts as the trigger, e.g. any tap of the
                // configured type closes a plain message step.
                if (TargetNodes.Length == 0 && e.GetType() == _eventType)
                {
                    Touched();
                }
            }
            else if (e is AbstractPointerEvent)
            {
                e.Accept();
                base.DispatchEvent(e);
            }
        }

        public override void Draw(RenderContext renderSupport)
        {
            var states = renderSupport.BatchStateManager.PeekStates();
            states.BlendState = RenderSupport.BlendStatesManager.AlphaBlend;
            renderSupport.BatchStateManager.PushStates(states);

            var batch = renderSupport.QuadBatch;
            batch.BeginBatch(null, 1);
            // The alpha is the fade coefficient scaled to a byte, e.g. 0.5 gives (byte)127.5 =
            // 127; values above 1 would not fit in a byte.
            batch.AddQuad(Game.GetCurrentProjection(), 0f, 0f, 0f, 0f, TransformModel.Origin, TransformModel.Identity.WorldTransform.Transform, new Color(0, 0, 0, (byte)(255f * _fade)));

            base.Draw(renderSupport);
        }
    }
}
