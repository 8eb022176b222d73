/*
 * Asynchronous command that updates tournament main assets for a given asset id, returning a bool.
 */
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.ClansTournaments.ClansTournamentsArena.Command
{
  public interface IUpdateTournamentsMainAssetsCommand
  {
    Task<bool> Execute( string mainAssetId, CancellationToken stopToken );
  }
}
