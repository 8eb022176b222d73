/*
 * Lifespan type with start and end as the UTC DateTime values that DtoMapper produces.
 */
using System;

namespace Melretix.Missions.Models.Common
{
    public class Lifespan
    {
        public string Type { get; set; }

        public DateTime Start { get; set; }

        public DateTime End { get; set; }
    }
}
