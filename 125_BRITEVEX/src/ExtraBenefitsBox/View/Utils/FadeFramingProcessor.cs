/*
 * Dims the screen around an object. ShowWithFade creates a fade node covering the current
 * projection, adds it beside the object under the same parent, and animates its fade from the
 * start to the finish coefficient. HideWithFade animates back and, when done, detaches and
 * disposes that node. Dispose removes the node and stops the animator at once, without a fade.
 * Nodes and animators come from the view factory.
 */
using System;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Ext.Scene;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;

namespace BRITEVEX.ExtraBenefitsBox.View.Utils
{
    public class FadeFramingProcessor : IDisposable
    {
        private const int DefaultTopMostDrawOrder = -2;

        private readonly FadeFramingParameters _fadeParameters;
        private readonly FadeFramingProcessorViewFactory _viewFactory;

        /// <summary>
        /// Protected so the touch subclass can take Game from it. It is null until the first
        /// ShowWithFade.
        /// </summary>
        protected FadeNode FadeNode;

        private Animator _fadeAnimator;

        public FadeFramingProcessor(FadeFramingParameters fadeParameters, FadeFramingProcessorViewFactory viewFactory)
        {
            _fadeParameters = fadeParameters;
            _viewFactory = viewFactory;
        }

        public void ShowWithFade(ContainerNode objectToFade)
        {
            // objectToFade must already have a ContainerNode parent, because the overlay is added
            // there.
            FadeNode = _viewFactory.CreateFadeNode(objectToFade.Game, _fadeParameters.StartFadeCoefficient);
            FadeNode.DrawOrder = DefaultTopMostDrawOrder;

            var projection = objectToFade.Game.GetCurrentProjection();
            // The overlay covers the whole current projection, not only the object's bounds.
            FadeNode.FadeRectangle = new RectangleF(projection.X, projection.Y, projection.Width, projection.Height);
            ((ContainerNode)objectToFade.Parent).AddChild(FadeNode);

            _fadeAnimator = _viewFactory.CreateAnimator(FadeNode.Game);
            _fadeAnimator.LinearInterpolation(_fadeParameters.FadeInTime, _fadeParameters.StartFadeCoefficient,
                _fadeParameters.FinishFadeCoefficient, f => { FadeNode.Fade = f; });
        }

        public void HideWithFade()
        {
            // Does nothing if the fade was never shown or the node is already detached.
            if (FadeNode?.Parent != null)
            {
                // The fade-in may still run: it stops here, so it cannot set the fade of a node let go of later.
                _fadeAnimator?.Dispose();
                _fadeAnimator = _viewFactory.CreateAnimator(FadeNode.Game);
                // The fade-out keeps to this node: a ShowWithFade while it runs puts a new one in FadeNode.
                var fadeNode = FadeNode;
                _fadeAnimator.LinearInterpolationWithDone(_fadeParameters.FadeOutTime, _fadeParameters.FinishFadeCoefficient,
                    _fadeParameters.StartFadeCoefficient, f => { fadeNode.Fade = f; },
                    null, () => { 
                        // The node may already be detached when the fade-out ends, so removal is
                        // guarded, while disposal always happens.
                        if (fadeNode.Parent != null)
                        {
                            ((ContainerNode)fadeNode.Parent).RemoveChild(fadeNode);
                        }
                        fadeNode.Dispose(); });
            }
        }

        public void Dispose()
        {
            // Clearing FadeNode means a later HideWithFade does nothing.
            if (FadeNode != null)
            {
                if (FadeNode.Parent != null)
                {
                    ((ContainerNode)FadeNode.Parent).RemoveChild(FadeNode);
                }

                FadeNode.Dispose();
                FadeNode = null;
            }

            if (_fadeAnimator != null)
            {
                _fadeAnimator.Dispose();
                _fadeAnimator = null;
            }
        }
    }
}
