/*
 * Booster settings. ProgressMultiplier holds the DTO's float widened to double, and Duration is
 * null when no duration was given.
 */
using System;

namespace Melretix.Missions.Models.Boosters
{
    public class BoosterConfigurationInfo
    {
        public string SkuId { get; set; }
        public double ProgressMultiplier { get; set; }
        public TimeSpan? Duration { get; set; }
    }
}
