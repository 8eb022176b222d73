/*
 * A booster with UTC start and end times and TimeSpan countdowns, all converted by DtoMapper from
 * millisecond values. Status and Type hold the raw strings, whose values BoosterStatuses and
 * BoosterTypes name.
 */
using System;

namespace Melretix.Missions.Models.Boosters
{
    public class BoosterInfo
    {
        public string Id { get; set; }
        public string Status { get; set; }
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
        public TimeSpan TimeToStart { get; set; }
        public TimeSpan TimeToEnd { get; set; }
        public string Type { get; set; }
        public BoosterConfigurationInfo BoosterConfiguration { get; set; }
    }
}
