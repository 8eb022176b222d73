/*
 * Provides ShinyInfo asynchronously through a public contract, unlike the internal shiny service
 * and storage.
 */
using System.Threading.Tasks;
using BRITEVEX.SlotoCardsV2.Album.Shiny.Model;

namespace BRITEVEX.SlotoCardsV2.Album.Shiny.Provider
{
    public interface IShinyInfoProvider
    {
        Task<ShinyInfo> GetShinyInfo();
    }
}
