// The locations the player can choose on the puppy map, each with the ready path that leads to it.
using System.Collections.Generic;
using BRITEVEX.ProgressMap.Dto;

namespace BRITEVEX.MyDearPuppyMap.UI.Models
{
    public class MyDearPuppyMapSelectableModel
    {
        public MyDearPuppyMapSelectableModel(Dictionary<MapItemDto, MapItemDto> locationsForSelectPaths)
        {
            LocationsForSelectPaths = locationsForSelectPaths;
        }

        public Dictionary<MapItemDto, MapItemDto> LocationsForSelectPaths { get; }
    }
}
