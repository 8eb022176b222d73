// Stand-in for the framework's assets map (BRITEVEX.RemoteResourcesExtensions.Assets.Model.Assets): the packages of a
// game's assets as installed (read from the game's map file, e.g. game42.json).
using System.Collections.Generic;

namespace BRITEVEX.RemoteResourcesExtensions.Assets.Model
{
    public class Assets
    {
        public List<Package> Packages { get; set; } = new List<Package>();
    }
}
