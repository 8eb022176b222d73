/*
 * Full chase payload from the server, with milestones and triggers; unlike the brief payload,
 * remainingTimeMs is a float here.
 */
using Core.Utils;

namespace BRITEVEX.XHunt.Common.Service.Dto
{
    public class XHuntChaseDto
    {
        public string id;
        public bool hasPass;
        public int steps;
        public int totalSteps;
        public float remainingTimeMs;
        public XHuntChaseMilestoneDto[] milestones;
        public XHuntChaseTriggerDto[] triggers;
    }
}
