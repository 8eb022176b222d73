/*
 * Links a trigger id to a step count within a chase configuration, fixed at construction.
 */
namespace BRITEVEX.XHunt.Common.Model
{
    public class XHuntChaseTriggerConfig
    {
        public XHuntChaseTriggerConfig(string triggerId, int steps)
        {
            TriggerId = triggerId;
            Steps = steps;
        }

        public string TriggerId { get; }
        public int Steps { get; }
    }
}
