/*
 * Detector configuration: packed icon positions mapped to coin values, plus the watermark type
 * string.
 */
using System.Collections.Generic;
using SF.Common.Dto;

namespace BRITEVEX.MAAS.Machines.Games.Game526.Slot.Watermarks
{
    public class LucyCruiseWatermarksDetectorConfigurationDto :IDto
    {
        public Dictionary<int, double> PositionsWithValues;
        public string Type;
    }
}
