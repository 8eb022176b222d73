/*
 * Declares a cancellable async command that resolves the default reward image string from a bundle
 * id.
 */
using System.Threading;
using System.Threading.Tasks;
namespace BRITEVEX.ClansTournaments.WinPopupShared.Command
{
    public interface IGetDefaultWinRewardImageCommand
    {
        Task<string> Execute(string bundleId, CancellationToken stopToken);
    }
}
