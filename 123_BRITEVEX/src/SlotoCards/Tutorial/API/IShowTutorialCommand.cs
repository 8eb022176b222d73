/*
 * Execute's viewContext parameter is the whole IGalleryTutorialContext, and the call is awaitable.
 */
using System.Threading.Tasks;
using BRITEVEX.SlotoCards.Tutorial.API;

namespace BRITEVEX.SlotoCards.Tutorial.API
{
    public interface IShowTutorialCommand
    {
        Task Execute(IGalleryTutorialContext viewContext);
    }
}
