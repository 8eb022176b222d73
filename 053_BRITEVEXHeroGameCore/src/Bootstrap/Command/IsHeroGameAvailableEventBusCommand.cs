/*
 * Answers whether one hero's game can be played now. It runs the HeroGameGetAvailableHeroes bus
 * command through the proxy with caching off, so the answer comes from a fresh load. It then looks
 * the hero up by id. Result is true only when the hero is in the list and its availability is
 * Available. Any other outcome is logged at info level and yields false.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions.Commands;
using EventBus.Extensions.RemoteApi;
using SF.Common.Logging;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.HeroGameCore.Api.Model;
using BRITEVEX.HeroGameCore.Api.Parameters;
using BRITEVEX.HeroGameCore.Bootstrap;
using XLog;

namespace BRITEVEX.HeroGameCore.Bootstrap.Command
{
	public class IsHeroGameAvailableEventBusCommand : EventBusCommand<int>
	{
		private static readonly Logger Log = LogManager.Default.GetLogger(nameof(IsHeroGameAvailableEventBusCommand));
		private readonly GenericCommandProxy _commandProxy;

		public IsHeroGameAvailableEventBusCommand(ResponseWithTopic responseWithTopic, IEventBusService busService, GenericCommandProxy commandProxy)
			: base(responseWithTopic, busService)
		{
			_commandProxy = commandProxy;
		}

		protected override async Task ProcessCommand(int heroId)
		{
			// Goes through the bus proxy, not straight to the feature builder, so the other
			// command's build, use and dispose cycle applies here too.
			var heroGames = (HeroGameInfo[])await _commandProxy.Execute(
				"BRITEVEX.HeroGameCore",
				"HeroGameGetAvailableHeroes",
				new GetAvailableHeroGamesParameters(false));

			// Example: for heroId 7 with no entry whose Id is 7, heroGame is null and the result
			// is false. If the proxied command yields a null array, FirstOrDefault throws
			// ArgumentNullException, which this method does not catch.
			var heroGame = heroGames.FirstOrDefault(x => x.Id == heroId);
			var result = heroGame != null && heroGame.Availability == HeroAvailability.Available;
			if (!result)
			{
				Log.Info(LogCategory.Feature | LogCategory.Api, $"The games for heroId {heroId} is not available now.");
			}

			Result = result;
		}
	}
}
