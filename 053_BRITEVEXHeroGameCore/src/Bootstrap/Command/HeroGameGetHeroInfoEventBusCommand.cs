/*
 * Handles the bus request for one hero game's info. It builds the feature, passes the whole
 * parameter object to the interactor and disposes the feature in finally. An exception from the
 * interactor is logged as a warning and leaves Result null, which the caller sees the same way as
 * a hero for which the interactor returned null.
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
	public class HeroGameGetHeroInfoEventBusCommand : EventBusCommand<GetHeroGameInfoParameters>
	{
		private static readonly Logger Log = LogManager.Default.GetLogger(nameof(HeroGameGetHeroInfoEventBusCommand));

		private readonly IHeroGameCoreFeatureBuilder _featureBuilder;

		public HeroGameGetHeroInfoEventBusCommand(ResponseWithTopic responseWithTopic, IEventBusService busService, IHeroGameCoreFeatureBuilder featureBuilder)
			: base(responseWithTopic, busService)
		{
			_featureBuilder = featureBuilder;
		}

		protected override async Task ProcessCommand(GetHeroGameInfoParameters parameters)
		{
			_featureBuilder.BuildFeature();
			var interactor = _featureBuilder.ProvideInteractor();

			HeroGameInfo result = null;
			try
			{
				result = await interactor.GetHeroGameInfo(parameters);
			}
			catch (Exception ex)
			{
				Log.Warn("Failed GetHeroGameInfo: ", ex);
			}
			finally
			{
				_featureBuilder.DisposeFeature();
			}

			Result = result;
		}
	}
}
