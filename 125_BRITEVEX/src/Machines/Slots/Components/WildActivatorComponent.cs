/*
 * Installs a wild activator whose Start and Stop do nothing and whose AnimationDuration is always
 * 0.
 */
using ReelsEngine;

namespace BRITEVEX.Machines.Slots.Components
{
    public class WildActivatorComponent : SlotComponentBase
    {
        protected override void OnInitialize()
        {
            GameEnvironment.WildActivator = new FakeWildActivator();
        }
    }
    
    internal class FakeWildActivator : IReelAnimationActivator
    {
        /// <summary>
        /// Stored as set; none of the activator's methods use it.
        /// </summary>
        public ReelEngine Engine { get; set; }

        public void Start(IReelActivatorParameters parameters)
        {
        }

        public void Stop(IReelActivatorParameters parameters)
        {
            
        }

        public float AnimationDuration(IReelActivatorParameters parameters)
        {
            return 0;
        }
    }
}
