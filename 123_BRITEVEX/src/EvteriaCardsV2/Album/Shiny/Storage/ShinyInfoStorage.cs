/*
 * Holds one ShinyInfo in memory, which stays null until SetShinyInfo first sets it and is replaced
 * on each later call.
 */
using BRITEVEX.SlotoCardsV2.Album.Shiny.Model;

namespace BRITEVEX.SlotoCardsV2.Album.Shiny.Storage
{
    internal class ShinyInfoStorage : IShinyInfoStorageMutable, IShinyInfoStorage
    {
        public ShinyInfo ShinyInfo { get; private set; }

        public void SetShinyInfo(ShinyInfo config)
        {
            ShinyInfo = config;
        }
    }
}
