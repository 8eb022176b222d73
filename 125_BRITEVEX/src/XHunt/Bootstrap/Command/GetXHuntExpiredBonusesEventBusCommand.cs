/*
 * Answers the bus request for expired XHunt bonuses by awaiting the injected expired-bonuses
 * command, but only while the XHunt feature is enabled.
 */
using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions.Commands;
using BRITEVEX.XHunt.Api.Context;
using BRITEVEX.XHunt.Api.Model;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.Segmentation.API;
using BRITEVEX.XHunt.Root.Command;

namespace BRITEVEX.XHunt.Bootstrap.Command
{
	public class GetXHuntExpiredBonusesEventBusCommand : EventBusCommand<IXHuntBonusesContext>
	{
		private readonly IGetXHuntExpiredBonusesCommand _expiredBonusesCommand;
		private readonly IFeatureProvider _featureProvider;
		public GetXHuntExpiredBonusesEventBusCommand(ResponseWithTopic responseWithTopic, IEventBusService busService, IFeatureProvider featureProvider, IGetXHuntExpiredBonusesCommand expiredBonusesCommand) : base(responseWithTopic, busService)
		{
			_featureProvider = featureProvider;
			_expiredBonusesCommand = expiredBonusesCommand;
		}

		protected override async Task ProcessCommand(IXHuntBonusesContext context)
		{
			// When the feature is off, the inner command is never run and Result is set to null
			// instead of being left unchanged.
			if (!_featureProvider.IsFeatureIdEnabled(GameFeatureString.XHunt))
			{
				Result = null;
				return;
			}
			// The awaited bonuses become the command's Result just as they were returned.
			XHuntExpiredBonuses expiredBonuses = await _expiredBonusesCommand.Execute(context);
			Result = expiredBonuses;
		}
	}
}
