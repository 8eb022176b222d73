/*
 * Opens album recompletion for a context and returns a plain Task with no result.
 */
using System.Threading.Tasks;
using BRITEVEX.AlbumRecompletion.API;

namespace BRITEVEX.AlbumRecompletion.Recompletion.Command
{
    internal interface IOpenAlbumRecompletionCommand
    {
        Task Execute(IAlbumRecompletionContext context);
    }
}
