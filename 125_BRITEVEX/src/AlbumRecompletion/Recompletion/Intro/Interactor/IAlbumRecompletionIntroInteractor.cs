/*
 * Gives the intro content and title image URLs, each through its own asynchronous call.
 */
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;

namespace BRITEVEX.AlbumRecompletion.Recompletion.Intro.Interactor
{
    internal interface IAlbumRecompletionIntroInteractor
    {
        Task<string> GetIntroContentUrl();

        Task<string> GetIntroTitleUrl();
    }
}
