/*
 * Answers the bus request for XHunt info by awaiting the injected info command, but only while the
 * XHunt feature is enabled.
 */
using System.Threading.Tasks;
using EventBus.Extensions.Commands;
using EventBus;
using BRITEVEX.XHunt.Api.Context;
using BRITEVEX.XHunt.Api.Model;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.Segmentation.API;
using BRITEVEX.XHunt.Root.Command;

namespace BRITEVEX.XHunt.Bootstrap.Command
{
	internal class GetXHuntInfoEventBusCommand : EventBusCommand<IXHuntInfoContext>
	{
		private readonly IGetXHuntInfoCommand _getInfoCommand;
		private readonly IFeatureProvider _featureProvider;
		public GetXHuntInfoEventBusCommand(ResponseWithTopic responseWithTopic, IEventBusService busService, IFeatureProvider featureProvider, IGetXHuntInfoCommand getInfoCommand) : base(responseWithTopic, busService)
		{
			_featureProvider = featureProvider;
			_getInfoCommand = getInfoCommand;
		}

		protected override async Task ProcessCommand(IXHuntInfoContext context)
		{
			// When the feature is off, the info command is never run and Result is set to null.
			if (!_featureProvider.IsFeatureIdEnabled(GameFeatureString.XHunt))
			{
				Result = null;
				return;
			}
			// The awaited info is stored as Result just as it was returned.
			XHuntInfo result = await _getInfoCommand.Execute(context);
			Result = result;
		}
	}
}
