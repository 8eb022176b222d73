/*
 * Sends a stop request to the anticipation activator for every reel from 0 to ReelCount minus 1.
 * Each request passes -1 as the position and the icon index given to the constructor, which
 * defaults to -1. The fields are protected so that subclasses can read them.
 */
using ReelsEngine;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;

namespace BRITEVEX.Machines.Slots.Games.Common.Commands.Anticipators
{
    public class StopAllAnticipatorsCommand : ICommand
    {
        protected readonly IReelAnimationActivator AnticipatorActivator;
        protected readonly IReelsConfig ReelsConfig;
        protected readonly int IconIndex;

        public StopAllAnticipatorsCommand(IReelAnimationActivator anticipatorActivator,
            IReelsConfig reelsConfig,
            int iconIndex = -1)
        {
            AnticipatorActivator = anticipatorActivator;
            ReelsConfig = reelsConfig;
            IconIndex = iconIndex;
        }

        public void Execute()
        {
            for (var i = 0; i < ReelsConfig.ReelCount; i++)
            {
                var parameters = new ReelActivatorParameters(i, -1, IconIndex, 0);
                AnticipatorActivator.Stop(parameters);
            }
        }
    }
}
