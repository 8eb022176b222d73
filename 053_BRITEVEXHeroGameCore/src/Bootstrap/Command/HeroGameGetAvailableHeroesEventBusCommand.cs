/*
 * Handles the bus request for the list of available hero games. It builds the feature, asks its
 * interactor for the list, passing on the caller's UseCache flag, and disposes the feature in
 * finally. A thrown exception is logged as a warning and leaves Result null rather than an empty
 * array. IsHeroGameAvailableEventBusCommand calls this command with UseCache set to false.
 */
using System;
using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions.Commands;
using BRITEVEX.HeroGameCore.Api.Model;
using BRITEVEX.HeroGameCore.Api.Parameters;
using BRITEVEX.HeroGameCore.Bootstrap;
using XLog;

namespace BRITEVEX.HeroGameCore.Bootstrap.Command
{
	public class HeroGameGetAvailableHeroesEventBusCommand : EventBusCommand<GetAvailableHeroGamesParameters>
	{
		private static readonly Logger Log = LogManager.Default.GetLogger(nameof(HeroGameGetAvailableHeroesEventBusCommand));
		private readonly IHeroGameCoreFeatureBuilder _featureBuilder;

		public HeroGameGetAvailableHeroesEventBusCommand(ResponseWithTopic responseWithTopic, IEventBusService busService, IHeroGameCoreFeatureBuilder featureBuilder)
			: base(responseWithTopic, busService)
		{
			_featureBuilder = featureBuilder;
		}

		protected override async Task ProcessCommand(GetAvailableHeroGamesParameters parameters)
		{
			_featureBuilder.BuildFeature();
			var interactor = _featureBuilder.ProvideInteractor();

			HeroGameInfo[] result = null;
			try
			{
				// UseCache is forwarded unchanged, so the interactor decides between cached and
				// fresh data.
				result = await interactor.GetAvailableHeroGames(parameters.UseCache);
			}
			catch (Exception ex)
			{
				Log.Warn("Failed GetAvailableHeroGames: ", ex);
			}
			finally
			{
				_featureBuilder.DisposeFeature();
			}

			Result = result;
		}
	}
}
