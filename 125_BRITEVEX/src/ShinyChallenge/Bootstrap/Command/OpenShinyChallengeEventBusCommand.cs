/*
 * Handles the event bus request to open the shiny challenge and passes the context to the open
 * command only while the feature is enabled.
 */
using System.Threading.Tasks;

using EventBus;
using EventBus.Extensions.Commands;

using BRITEVEX.ShinyChallenge.Api.Context;
using BRITEVEX.ShinyChallenge.Root.Command;
using BRITEVEX.Segmentation.API;

namespace BRITEVEX.ShinyChallenge.Bootstrap.Command
{
	internal class OpenShinyChallengeEventBusCommand : EventBusCommand<IShinyChallengeContext>
	{
		private readonly IOpenShinyChallengeCommand _openShinyChallengeCommand;
		private readonly IFeatureProvider _featureProvider;

		public OpenShinyChallengeEventBusCommand(
			ResponseWithTopic responseWithTopic,
			IEventBusService busService,
			IFeatureProvider featureProvider,
			IOpenShinyChallengeCommand openShinyChallengeCommand) : base(responseWithTopic, busService)
		{
			_featureProvider = featureProvider;
			_openShinyChallengeCommand = openShinyChallengeCommand;
		}

		protected override Task ProcessCommand(IShinyChallengeContext context)
		{
			// With the feature off, the bus gets an already completed task, so the request ends
			// without opening anything or failing.
			if (!_featureProvider.IsFeatureIdEnabled(GameFeatureString.ShinyChallenge))
			{
				return Core.Utils.TaskUtils.CompletedTask;
			}

			return _openShinyChallengeCommand.Execute(context);
		}
	}
}
