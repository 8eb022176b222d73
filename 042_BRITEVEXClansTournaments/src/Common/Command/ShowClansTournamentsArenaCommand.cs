/*
 * Opens the clans tournaments arena in a view context looked up by id, replacing any arena held in
 * the feature storage. When the context is missing or no longer alive, it logs and returns a
 * finished task. Otherwise a stored arena whose Observe task has not completed is disposed. A new
 * PresentationRoot is then built from the context, clan id and tournament id, stored, and its
 * Observe task is returned to the caller.
 */
using Core.Utils;
using SF.Common.UI;
using SF.Common.UI.ViewContext;
using BRITEVEX.ClansTournaments.ClansTournamentsArena.Bootstrap;
using BRITEVEX.ClansTournaments.ClansTournamentsArena.Context;
using BRITEVEX.ClansTournaments.ClansTournamentsArena.Root;
using BRITEVEX.Viper;
using System.Threading.Tasks;
using XLog;

namespace BRITEVEX.ClansTournaments.Common.Command
{
  public class ShowClansTournamentsArenaCommand : IShowClansTournamentsArenaCommand
  {
    private static readonly Logger Log = LogManager.Default.GetLogger(nameof (ShowClansTournamentsArenaCommand));
    private readonly IClansTournamentsArenaBuilder _builder;
    private readonly IClansTournamentsArenaFeatureStorage _featureStorage;
    private readonly IViewContextProvider _viewContextProvider;

    public ShowClansTournamentsArenaCommand(
      IClansTournamentsArenaBuilder builder,
      IClansTournamentsArenaFeatureStorage featureStorage,
      IViewContextProvider viewContextProvider)
    {
      this._builder = builder;
      this._featureStorage = featureStorage;
      this._viewContextProvider = viewContextProvider;
    }

    public Task Execute(string clanId, string tournamentId, string viewContextId)
    {
      IViewContext viewContext;
      // A failed lookup leaves viewContext null, so the null check below covers it.
      this._viewContextProvider.TryGet(viewContextId, out viewContext);
      if (viewContext == null || !viewContext.IsAlive)
      {
        ShowClansTournamentsArenaCommand.Log.Error("ViewContext is null or dead!");
        return (Task) TaskUtils.CompletedTask;
      }
      // A previous arena whose Observe task is already complete is simply replaced, not disposed.
      if (this._featureStorage.Feature != null && !((HierarchicalContainer<PresenterBase>) this._featureStorage.Feature).Observe().IsCompleted)
        ((HierarchicalContainer<PresenterBase>) this._featureStorage.Feature).Dispose();
      PresentationRoot presentationRoot = this._builder.Build(new ClansTournamentsArenaContext(viewContext, clanId, tournamentId));
      this._featureStorage.Feature = presentationRoot;
      return ((HierarchicalContainer<PresenterBase>) presentationRoot).Observe();
    }
  }
}
