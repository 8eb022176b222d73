/*
 * Declares one awaitable command that opens the gallery for a given IGalleryContext.
 */
using System.Threading.Tasks;
using BRITEVEX.SlotoCardsV2.API.Gallery;

namespace BRITEVEX.SlotoCardsV2.Album.Command
{
    public interface IOpenGalleryCommand
    {
        Task Execute(IGalleryContext context);
    }
}
