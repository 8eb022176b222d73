/*
 * Shows the gallery tutorial for a context and returns a task that callers can await.
 */
using System.Threading.Tasks;
using BRITEVEX.SlotoCardsV2.Tutorial.Intro.API;

namespace BRITEVEX.SlotoCardsV2.Tutorial.Intro.Command
{
    public interface IShowTutorialCommand
    {
        Task Execute(IGalleryTutorialContext context);
    }
}
