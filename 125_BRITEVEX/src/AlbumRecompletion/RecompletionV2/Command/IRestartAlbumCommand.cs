/*
 * Runs the restart-album flow for a context, as a plain Task.
 */
using System.Threading.Tasks;
using BRITEVEX.AlbumRecompletion.API.Restart;

namespace BRITEVEX.AlbumRecompletion.RecompletionV2.Command
{
    internal interface IRestartAlbumCommand
    {
        Task Execute(IRestartAlbumContext context);
    }
}
