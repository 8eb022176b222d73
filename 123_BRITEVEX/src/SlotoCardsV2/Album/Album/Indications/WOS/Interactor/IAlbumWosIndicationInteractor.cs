/*
 * Supplies the Wos indication with an async state refresh and with queries for whether crafting is
 * available, whether a craft exists and the time to craft.
 */
using System.Threading.Tasks;
using Monosyne;

namespace BRITEVEX.SlotoCardsV2.Album.Album.Indications.WOS.Interactor
{
    public interface IAlbumWosIndicationInteractor
    {
        Task<Unit> UpdateState();
        bool IsCraftingAvailable();
        float GetTimeToCraft();
        bool HasCraft();
    }
}
