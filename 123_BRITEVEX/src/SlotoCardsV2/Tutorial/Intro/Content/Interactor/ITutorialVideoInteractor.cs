/*
 * Supplies the tutorial video URL asynchronously and takes no album id, unlike the dynamic assets
 * provider.
 */
using System.Threading.Tasks;

namespace BRITEVEX.SlotoCardsV2.Tutorial.Intro.Content.Interactor
{
    internal interface ITutorialVideoInteractor
    {
        Task<string> GetTutorialVideoUrl();
    }
}
