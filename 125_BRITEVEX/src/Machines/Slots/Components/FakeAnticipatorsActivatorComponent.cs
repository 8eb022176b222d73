/*
 * Anticipator-activator component whose activator does nothing and reports zero duration, with the
 * free-spin enter and exit hooks emptied as well.
 */
using ReelsEngine;
using BRITEVEX.Machines.Slots.Components.ReferenceAnticipators;
using Monosyne.Scene.V3;

namespace BRITEVEX.Machines.Slots.Components
{
    internal class FakeAnticipatorsActivatorComponent : ReferenceAnticipatorsActivatorComponent
    {
        /// <summary>
        /// The root scene is ignored, so no anticipator nodes are looked up.
        /// </summary>
        protected override IReelAnimationActivator CreateAnticipatorActivator(AbstractNode rootScene)
        {
            return new FakeAnticipatorActivator();
        }

        protected override void BeginFreeSpinsOnEntered()
        {
        }

        protected override void BeginFreeSpinsOnExited()
        {
        }

        private class FakeAnticipatorActivator : IReelAnimationActivator
        {
            public ReelEngine Engine { get; set; }

            public void Start(IReelActivatorParameters parameters)
            {
            }

            public void Stop(IReelActivatorParameters parameters)
            {
            }

            /// <summary>
            /// Zero duration, so nothing that waits on the anticipation is delayed by it.
            /// </summary>
            public float AnimationDuration(IReelActivatorParameters parameters)
            {
                return 0;
            }
        }
    }
}
