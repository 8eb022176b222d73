/*
 * Tutorials are keyed by a string type, with async methods to check availability and to finish a
 * tutorial.
 */
using System.Threading.Tasks;

namespace BRITEVEX.SlotoCardsV2.Tutorial.Intro.Content.Service
{
    internal interface IGalleryTutorialService
    {
        Task<bool> IsTutorialAvailable(string tutorialType);

        Task Finish(string tutorialType);
    }
}
