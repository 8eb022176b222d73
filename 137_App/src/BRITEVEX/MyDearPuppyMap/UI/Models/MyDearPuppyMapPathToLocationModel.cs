// The path just travelled to a location (its level went down with the last map read): the art numbers of its ends and its
// length.
using BRITEVEX.MyDearPuppyMap.UI.Configuration;

namespace BRITEVEX.MyDearPuppyMap.UI.Models
{
    public class MyDearPuppyMapPathToLocationModel
    {
        public MyDearPuppyMapPathToLocationModel(string from, string to, int maxLevel, IMapUIConfiguration configuration)
        {
            var artNumbers = configuration.LocationArtNumbers;
            FromArtIndex = artNumbers[from];
            ToArtIndex = artNumbers[to];
            MaxLevel = maxLevel;
        }

        public int FromArtIndex { get; }

        public int ToArtIndex { get; }

        public int MaxLevel { get; }
    }
}
