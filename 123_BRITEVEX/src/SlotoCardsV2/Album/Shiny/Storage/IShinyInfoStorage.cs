/*
 * Holds one ShinyInfo, read through IShinyInfoStorage and replaced through
 * IShinyInfoStorageMutable.SetShinyInfo; both interfaces are internal.
 */
using BRITEVEX.SlotoCardsV2.Album.Shiny.Model;

namespace BRITEVEX.SlotoCardsV2.Album.Shiny.Storage
{
    internal interface IShinyInfoStorage
    {
        ShinyInfo ShinyInfo { get; }
    }

    internal interface IShinyInfoStorageMutable : IShinyInfoStorage
    {
        void SetShinyInfo(ShinyInfo config);
    }
}
