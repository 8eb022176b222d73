using System;

namespace BRITEVEX.XHunt.Api.Model
{
    /// <summary>The hunt's answer to "GetXHuntInfo": a chase's progress, end and icon, and whether it still runs.</summary>
    public class XHuntInfo
    {
        public XHuntInfo(string chaseId, bool hasExtendedSession, int steps, int totalSteps, DateTime endTime, string imageUrl)
        {
            ChaseId = chaseId;
            HasExtendedSession = hasExtendedSession;
            Steps = steps;
            TotalSteps = totalSteps;
            EndTime = endTime;
            ImageUrl = imageUrl;
        }

        public string ChaseId { get; }
        public bool HasExtendedSession { get; }
        public int Steps { get; }
        public int TotalSteps { get; }
        public DateTime EndTime { get; }
        public string ImageUrl { get; }
    }
}
