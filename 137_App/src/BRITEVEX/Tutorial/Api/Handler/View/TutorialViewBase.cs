// The tutorial feature's step view base: a scene control that the handler shows over a dimming layer (FadeCoefficient,
// whose touches of EventType end the step) and hides once the step ends, or at once when CloseOnceShown.
using System;
using System.Threading.Tasks;
using Monosyne.Content;
using Monosyne.Events;
using Monosyne.Scene.V3;
using SF.Common.UI;

namespace BRITEVEX.Tutorial.Api.Handler.View
{
    public abstract class TutorialViewBase : UIControlV3
    {
        protected TutorialViewBase(ContainerNode rootNode, IHierarchicContentManager contentManager) : base(rootNode, contentManager)
        {
        }

        /// <summary>How dark the layer under the view is, from 0 (clear) to 1.</summary>
        public virtual float FadeCoefficient => 0f;

        /// <summary>The touch event on the layer that ends the step.</summary>
        public virtual Type EventType => typeof(TouchEvent);

        public virtual bool CloseOnceShown => false;

        public virtual Task Show() => Task.CompletedTask;

        public virtual Task Hide() => Task.CompletedTask;
    }
}
