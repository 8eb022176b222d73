/*
 * Snapshot of a player's progress in one chase: current steps, pass ownership, end date and
 * per-milestone states, alongside the chase configuration.
 */
using System;
using System.Collections.Generic;

namespace BRITEVEX.XHunt.Common.Model
{
    public class XHuntChaseState
    {
        public XHuntChaseState(int steps, bool hasPass, DateTime endDate, IReadOnlyList<XHuntChaseMilestoneState> milestones, XHuntChaseConfig config)
        {
            Steps = steps;
            HasPass = hasPass;
            EndDate = endDate;
            Milestones = milestones;
            Config = config;
        }

        /// <summary>
        /// Id is read through Config, so Config must not be null when Id is read.
        /// </summary>
        public string Id => Config.Id;
        public XHuntChaseConfig Config { get; }
        public IReadOnlyList<XHuntChaseMilestoneState> Milestones { get; }
        public DateTime EndDate { get; }
        public int Steps { get; }
        /// <summary>
        /// HasPass is the only value that can change after construction.
        /// </summary>
        public bool HasPass { get; set; }
    }
}
