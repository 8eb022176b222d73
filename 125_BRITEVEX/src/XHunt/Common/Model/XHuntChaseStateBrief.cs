/*
 * Compact progress record for a chase: its id, current and total steps, and end time. EndTime is
 * the only field that stays writable after construction.
 */
using System;

namespace BRITEVEX.XHunt.Common.Model
{
    public class XHuntChaseStateBrief
    {
        public readonly string ChaseId;
        public readonly int Steps;
        public readonly int TotalSteps;
        public DateTime EndTime;

        public XHuntChaseStateBrief(string chaseId, DateTime endTime, int steps, int totalSteps)
        {
            ChaseId = chaseId;
            EndTime = endTime;
            Steps = steps;
            TotalSteps = totalSteps;
        }
    }
}
