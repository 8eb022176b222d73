/*
 * Handles the bus activation command. It builds the feature, takes its interactor, awaits
 * activation with the incoming parameters and disposes the feature in finally, so teardown happens
 * on success or failure. An exception from Activate is logged as a warning and leaves Result null,
 * so the caller cannot tell a failure from a null activation result.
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
	public class HeroGameActivateEventBusCommand : EventBusCommand<ActivateHeroParameters>
	{
		private static readonly Logger Log = LogManager.Default.GetLogger(nameof(HeroGameActivateEventBusCommand));
		private readonly IHeroGameCoreFeatureBuilder _featureBuilder;

		public HeroGameActivateEventBusCommand(ResponseWithTopic responseWithTopic, IEventBusService busService, IHeroGameCoreFeatureBuilder featureBuilder)
			: base(responseWithTopic, busService)
		{
			_featureBuilder = featureBuilder;
		}

		protected override async Task ProcessCommand(ActivateHeroParameters parameters)
		{
			// BuildFeature has to come before ProvideInteractor, and every call to this command
			// builds and tears down its own feature.
			_featureBuilder.BuildFeature();
			var interactor = _featureBuilder.ProvideInteractor();

			ExternalGameInfo result = null;
			try
			{
				result = await interactor.Activate(parameters);
			}
			catch (Exception ex)
			{
				Log.Warn("Failed HeroActivation: ", ex);
			}
			finally
			{
				_featureBuilder.DisposeFeature();
			}

			// Assigned only after DisposeFeature has run, so the returned object has to remain
			// usable once the feature is torn down.
			Result = result;
		}
	}
}
