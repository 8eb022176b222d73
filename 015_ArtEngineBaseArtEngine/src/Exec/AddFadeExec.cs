/*
 * Adds a fade overlay node as a child of a container resource and records the container and
 * overlay pair in the animation repository's fade collection, where other code can find the
 * overlay by its container. The work happens directly in OnExec, not through a created action, and
 * completion is signalled by invoking the context's Ended callback, both when the condition fails
 * and after the overlay is added.
 */
using System.Globalization;
using ArtEngine.Base.ArtEngine.Implementation;
using ArtEngine.Core.ArtEngine;
using ArtEngine.Core.ArtEngine.Implementation;
using Monosyne.Engine;
using Monosyne.Ext.Scene;
using Monosyne.Scene.V3;

namespace ArtEngine.Base.ArtEngine.Exec
{
    public class AddFadeExec : BaseExec
    {
        private readonly string _condition;
        private readonly string _resId;
        private readonly AnimationRepository _animationRepository;
        private readonly string _fade;

        public AddFadeExec(string condition, string resId, string fade, AnimationRepository animationRepository,
            ExecInitContext initContext) : base(initContext)
        {
            _condition = condition;
            _resId = resId;
            _animationRepository = animationRepository;
            // An empty fade string falls back to "0.8".
            _fade = fade.Equals(string.Empty) ? "0.8" : fade;
        }

        protected override async void OnExec(AnimationContext context)
        {
            if (!GetCondition(_condition, context.Message))
            {
                context.Ended.Invoke(context, this);
                return;
            }

            base.OnExec(context);
            var img = await GetResource<ContainerNode>(_resId, context.Message);
            // The stored fade text goes through ModifyName with the message at exec time and is
            // parsed with invariant culture, so a decimal point is expected on any locale.
            var fadeValue = (float) System.Convert.ToDouble(ModifyName(_fade, context.Message), CultureInfo.InvariantCulture);
            var fadeNode = new FadeNode(img.Game, fadeValue);
            // The overlay takes its world parameters from the container's transform before it is
            // added as a child.
            fadeNode.TransformModel.CalculateWorldParams(img.TransformModel);
            img.AddChild(fadeNode);
            _animationRepository.FadeCollection.Add(img, fadeNode);
            context.Ended(context, this);
        }

        public override string ToString()
        {
            return "AddFadeExec resId:" + _resId + ", _condition:" + _condition + ", _fade:" + _fade;
        }
    }
}
