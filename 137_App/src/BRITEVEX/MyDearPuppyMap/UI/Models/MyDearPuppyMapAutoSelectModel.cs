// What the puppy map chooses by itself: the one ready location or the one ready path, when a single item of the map is
// ready.
using BRITEVEX.ProgressMap.Dto;

namespace BRITEVEX.MyDearPuppyMap.UI.Models
{
    public class MyDearPuppyMapAutoSelectModel
    {
        public MyDearPuppyMapAutoSelectModel(bool autoSelectLocation, MapItemDto readyLocation, bool autoSelectPath, MapItemDto readyPath)
        {
            AutoSelectLocation = autoSelectLocation;
            ReadyLocation = readyLocation;
            AutoSelectPath = autoSelectPath;
            ReadyPath = readyPath;
        }

        public bool AutoSelectLocation { get; }

        public MapItemDto ReadyLocation { get; }

        public bool AutoSelectPath { get; }

        public MapItemDto ReadyPath { get; }
    }
}
