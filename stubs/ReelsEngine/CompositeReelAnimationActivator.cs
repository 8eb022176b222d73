// Stand-in for the reel engine's ReelsEngine.CompositeReelAnimationActivator: runs several activators as one (started, stopped and given the engine together).

using System.Linq;

namespace ReelsEngine
{
    public partial class CompositeReelAnimationActivator : global::ReelsEngine.IReelAnimationActivator
    {
        private readonly global::ReelsEngine.IReelAnimationActivator[] _activators;
        private global::ReelsEngine.ReelEngine _engine;

        public CompositeReelAnimationActivator(params global::ReelsEngine.IReelAnimationActivator[] activators)
        {
            _activators = activators ?? new global::ReelsEngine.IReelAnimationActivator[0];
        }

        public global::ReelsEngine.ReelEngine Engine
        {
            get { return _engine; }
            set
            {
                _engine = value;
                foreach (var activator in _activators)
                {
                    activator.Engine = value;
                }
            }
        }

        public virtual void Start(global::ReelsEngine.IReelActivatorParameters parameters)
        {
            foreach (var activator in _activators)
            {
                activator.Start(parameters);
            }
        }

        public virtual void Stop(global::ReelsEngine.IReelActivatorParameters parameters)
        {
            foreach (var activator in _activators)
            {
                activator.Stop(parameters);
            }
        }

        /// <summary>The longest of the activators' animations.</summary>
        public virtual float AnimationDuration(global::ReelsEngine.IReelActivatorParameters parameters)
        {
            return _activators.Length == 0 ? 0f : _activators.Max(a => a.AnimationDuration(parameters));
        }
    }
}
