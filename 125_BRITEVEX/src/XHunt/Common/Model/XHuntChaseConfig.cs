/*
 * Immutable configuration of one chase, holding its id, total step count, milestone and trigger
 * lists, two screen flags and a parallax scroll direction. Each value is assigned once in the
 * constructor and exposed through a get-only property. The lists are kept as the references passed
 * in, so whoever built them still holds the same instances.
 */
using System.Collections.Generic;
using SF.Common.View.ParallaxLayout.Data;

namespace BRITEVEX.XHunt.Common.Model
{
    public class XHuntChaseConfig
    {
        public XHuntChaseConfig(string id, int totalSteps, IReadOnlyList<XHuntChaseMilestoneConfig> milestones, IReadOnlyList<XHuntChaseTriggerConfig> triggers, bool showTriggerScreen, bool showPaymentScreen, ParallaxScrollDirection scrollDirection)
        {
            Id = id;
            TotalSteps = totalSteps;
            Milestones = milestones;
            Triggers = triggers;
            ShowTriggerScreen = showTriggerScreen;
            ShowPaymentScreen = showPaymentScreen;
            ScrollDirection = scrollDirection;
        }

        public string Id { get; }
        /// <summary>
        /// TotalSteps is stored as given and is not checked against the milestones' StepsRequired
        /// values.
        /// </summary>
        public int TotalSteps { get; }
        public bool ShowTriggerScreen { get; }
        public bool ShowPaymentScreen { get; }
        public IReadOnlyList<XHuntChaseMilestoneConfig> Milestones { get; }
        public IReadOnlyList<XHuntChaseTriggerConfig> Triggers { get; }
        public ParallaxScrollDirection ScrollDirection { get; }
    }
}
