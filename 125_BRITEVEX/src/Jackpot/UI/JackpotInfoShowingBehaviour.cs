using System;
using Monosyne;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Ext.Scene;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Monosyne.Utils;
using Monosyne.Utils.Tweeners;
using SF.Common.UI;

namespace BRITEVEX.Jackpot.UI
{
    /// <summary>
    /// Shades the background and scales content in from the screen center while showing a panel
    /// over it.
    /// </summary>
    public class JackpotInfoShowingBehaviour: IShowingBehavior<AbstractNode>
    {
        private const float InitialFadeCoefficient = 1;
        private const float DefaultFadeCoefficient = 0.8f;
        private const float DefaultScaleFrom = 0.6f;
        private const float DefaultScaleTo = 1f;
        private const float DefaultShowDuration = 500f;

        private readonly AbstractNode _panel;

        public JackpotInfoShowingBehaviour(AbstractNode panel)
        {
            _panel = panel;
        }

        public IDisposable Show(AbstractNode view, AbstractNode child)
        {
            // The projection planes give the visible screen rectangle used to center the scaling.
            Rectangle screen = view.Game.RenderContext.DeviceContext.ProjectionState.Description.Planes.ToRectangle();
            var panelParent = (ContainerNode)_panel.Parent;
            // The panel is moved under the fade node for the duration of the showing and put back
            // on dispose.
            panelParent.RemoveChild(_panel);
            // Here goes background shading and fade into animation will be started.
            var fadeNode = new FadeNode(view.Game, InitialFadeCoefficient);
            view.CastToContainerNode().AddChild(fadeNode);
            fadeNode.AddChild(_panel);

            // This is an animation layer of content node.
            var animationSceneObject = new ControlNode(view.Game)
            {
                DrawOrder = 100
            };
            // Origin and position both at the screen center, so scaling grows the content from the
            // middle.
            animationSceneObject.TransformModel.Origin = new Vector2D(screen.X + screen.Width / 2, screen.Y + screen.Height / 2);
            animationSceneObject.TransformModel.Position = animationSceneObject.TransformModel.Origin;
            // We add child to child node because child scene node could have it's own container 
            // and other node can be added to main animationSceneObject that's why we can break 
            // link to this scene node. 
            animationSceneObject.AddChild(child);
            fadeNode.AddChild(animationSceneObject);

            var animator = new Animator(animationSceneObject.FramePulse);
            // Interpolates from 0.6 to 1 over 500 ms with an elastic ease; fade follows as 0.8
            // times the value, so shading ends at 0.8.
            animator.LinearInterpolationWithDone(DefaultShowDuration, DefaultScaleFrom, DefaultScaleTo,
                f =>
                {
                    fadeNode.Fade = DefaultFadeCoefficient * f;
                    animationSceneObject.TransformModel.Scale = new Vector2D(f, f);
                }, f => Elastic.EaseOutOnUnitInterval(f, DefaultFadeCoefficient));
            
            // Undo in reverse: stop the animation, return the panel to its first parent, and
            // dispose the fade layer.
            return new DisposableSource(() =>
            {
                animator.Dispose();
                fadeNode.RemoveChild(_panel);
                animationSceneObject.RemoveChild(child);
                view.CastToContainerNode().RemoveChild(fadeNode, ComponentRemoveMode.Dispose);
                panelParent.AddChild(_panel);
            });
        }
    }
}
