/*
 * Handles the bus command that registers hero game configurations. The work is synchronous: it
 * builds the feature, fetches the registrator inside the try and hands it the configs, then
 * disposes the feature in finally. A failure is only logged as a warning. The command returns an
 * already completed task and never sets Result.
 */
using System;
using System.Threading.Tasks;
using Core.Utils;
using EventBus;
using EventBus.Extensions.Commands;
using BRITEVEX.HeroGameCore.Api.Parameters;
using BRITEVEX.HeroGameCore.Bootstrap;
using XLog;

namespace BRITEVEX.HeroGameCore.Bootstrap.Command
{
	public class HeroGameRegisterEventBusCommand : EventBusCommand<RegisterHeroGameParameters>
	{
		private static readonly Logger Log = LogManager.Default.GetLogger(nameof(HeroGameRegisterEventBusCommand));
		private readonly IHeroGameCoreFeatureBuilder _featureBuilder;

		public HeroGameRegisterEventBusCommand(ResponseWithTopic responseWithTopic, IEventBusService busService, IHeroGameCoreFeatureBuilder featureBuilder)
			: base(responseWithTopic, busService)
		{
			_featureBuilder = featureBuilder;
		}

		protected override Task ProcessCommand(RegisterHeroGameParameters parameters)
		{
			_featureBuilder.BuildFeature();

			try
			{
				// Unlike the other commands, the service is fetched inside the try, so a failure
				// in ProvideRegistrator is also logged and still reaches DisposeFeature.
				var registrator = _featureBuilder.ProvideRegistrator();
				registrator.RegisterHeroGames(parameters.HeroGameConfigs);
			}
			catch (Exception ex)
			{
				Log.Warn("Failed HeroGameRegister: ", ex);
			}
			finally
			{
				_featureBuilder.DisposeFeature();
			}

			return TaskUtils.CompletedTask;
		}
	}
}
