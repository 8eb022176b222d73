// The puppy map's active path: its level, whether it reached its last step, the locations it leads from and to (and their
// art numbers in the map's configuration), and whether its level went up with the last map read.
using BRITEVEX.MyDearPuppyMap.UI.Configuration;

namespace BRITEVEX.MyDearPuppyMap.UI.Models
{
    public class MyDearPuppyMapPathModel
    {
        public MyDearPuppyMapPathModel(int level, bool reachedMaxLevel, string from, string to, bool levelIncreased, IMapUIConfiguration configuration)
        {
            Level = level;
            ReachedMaxLevel = reachedMaxLevel;
            From = from;
            To = to;
            LevelIncreased = levelIncreased;
            var artNumbers = configuration.LocationArtNumbers;
            FromArtIndex = artNumbers[from];
            ToArtIndex = artNumbers[to];
        }

        public int Level { get; }

        public bool ReachedMaxLevel { get; }

        public string From { get; }

        public string To { get; }

        public bool LevelIncreased { get; }

        public int FromArtIndex { get; }

        public int ToArtIndex { get; }
    }
}
