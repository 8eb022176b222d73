/*
 * Collector for "club_points" rewards; it does its work before collection. It refreshes the club
 * segment feature. If the club model repository is still empty, it builds a model with the init
 * command, stores it through the saver and publishes the feature-activated event.
 */
using System.Threading;
using System.Threading.Tasks;
using EventBus;
using SF.Common.Controllers.Infra;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Contracts.Session;
using BRITEVEX.LevelMap.Api.Model;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Shared.EvteriaClub;
using BRITEVEX.Shared.EvteriaClub.Command;

namespace BRITEVEX.LevelMap.FeaturesManagement.Collector
{
	public class LevelMapEvteriaClubRewardCollector : LevelMapRewardCollectorBase
	{
		private readonly IEvteriaClubModelRepositoryProvider _evteriaClubProvider;
		private readonly IEvteriaClubModelRepositorySaver _evteriaClubSaver;

		public LevelMapEvteriaClubRewardCollector(ICommandFactory commandFactory, IEventBusPublisher eventBusPublisher,
			IEvteriaClubModelRepositoryProvider evteriaClubProvider, IEvteriaClubModelRepositorySaver evteriaClubSaver) :
			base(commandFactory, eventBusPublisher)
		{
			_evteriaClubProvider = evteriaClubProvider;
			_evteriaClubSaver = evteriaClubSaver;
		}

		public override string RewardType => "club_points";

		public override async Task BeforeCollectionFlow(CancellationToken token)
		{
			await ActivateFeatureBySegments(token, GameFeature.Unscheduled_SlotoClub);
			// Skipping when a model already exists makes repeated flows cheap, and the init
			// command runs only once.
			if (_evteriaClubProvider.IsEmpty && !token.IsCancellationRequested)
			{
				var evteriaClubModel = await CommandFactory.Get<InitEvteriaClubModelRepositoryCommand>().Execute();
				// This second check means a flow cancelled during initialization neither stores
				// the model nor announces the feature.
				if (!token.IsCancellationRequested)
				{
					_evteriaClubSaver.SetEvteriaClubModel(evteriaClubModel);
					PublishThatFeatureIsReady();
				}
			}
		}
	}
}
