/*
 * Pairs a milestone's configuration with whether the player has passed it, as a snapshot fixed at
 * construction.
 */
namespace BRITEVEX.XHunt.Common.Model
{
    public class XHuntChaseMilestoneState
    {
        public XHuntChaseMilestoneState(bool hasPassed, XHuntChaseMilestoneConfig config)
        {
            HasPassed = hasPassed;
            Config = config;
        }

        public bool HasPassed { get; }
        public XHuntChaseMilestoneConfig Config { get; }
    }
}
