/*
 * Takes away a fade that was attached to a container earlier. OnExec resolves the container and
 * reads its fade from AnimationRepository.FadeCollection. It deletes that entry, removes the fade
 * node from the container with disposal, and then ends the chain. A fade must already be
 * registered for the container.
 */
using ArtEngine.Base.ArtEngine.Implementation;
using ArtEngine.Core.ArtEngine;
using ArtEngine.Core.ArtEngine.Contract;
using ArtEngine.Core.ArtEngine.Implementation;
using Monosyne.Components;
using Monosyne.Scene.V3;

namespace ArtEngine.Base.ArtEngine.Exec
{
    public class RemoveFadeExec : BaseExec
    {
        private readonly string _condition;
        private readonly string _resId;
        private readonly AnimationRepository _animationRepository;

        public RemoveFadeExec(string condition, string resId, AnimationRepository animationRepository, ExecInitContext initContext) : base(initContext)
        {
            _condition = condition;
            _resId = resId;
            _animationRepository = animationRepository;
        }
        
        protected override async void OnExec(AnimationContext context)
        {
            if (!GetCondition(_condition, context.Message))
            {
                context.Ended(context, this);
                return;
            }
            base.OnExec(context);
            var download = await GetResource<ContainerNode>(_resId, context.Message);
            // The fade is read before its entry is removed, since the lookup key is the container
            // itself.
            var existFade = _animationRepository.FadeCollection[download];
            _animationRepository.FadeCollection.Remove(download);
            download.RemoveChild(existFade, ComponentRemoveMode.RemoveAndDispose);
            context.Ended(context, this);
        }

        public override string ToString()
        {
            return "RemoveFadeExec resId:" + _resId + ", condition:" + _condition;
        }
    }
}
