/*
 * Forwards a skin id to the injected IProgressMapService's CleanCache, so callers can fetch this
 * command and run it with one call.
 */
namespace BRITEVEX.ProgressMap.Command
{
	using BRITEVEX.ProgressMap.Service;

	public class CleanProgressMapCacheCommand
	{
		private readonly IProgressMapService _mapService;

		public CleanProgressMapCacheCommand(IProgressMapService mapService)
		{
			this._mapService = mapService;
		}

		public void Execute(int skinId)
		{
			this._mapService.CleanCache(skinId);
		}
	}
}
