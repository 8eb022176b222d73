/*
 * Internal; both calls take the string tutorial type that ITutorialTypeResolver produces.
 */
using System.Threading.Tasks;

namespace BRITEVEX.SlotoCards.Tutorial.Tutorial.Content.Loading.Data.Service
{
    interface IGalleryTutorialService
    {
        bool IsTutorialAvailable(string tutorialType);
        Task Finish(string tutorialType);
    }
}
