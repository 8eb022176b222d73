/*
 * Runs widget data preparation on initialization with the presenter's DisposeToken and completes
 * with its boolean result, logging an error when that result is false. Complete is reached on both
 * paths, so observers always get an answer.
 */
using System.Threading.Tasks;
using BRITEVEX.ClansTournaments.ClansTournamentsMachineWidget.Loading.Interactor;
using BRITEVEX.Viper;
using XLog;

namespace BRITEVEX.ClansTournaments.ClansTournamentsMachineWidget.Loading.Presenter
{
	public class ClansTournamentsPrepareMachineWidgetDataPresenter : PresenterBase<bool>
	{
		private readonly IClansTournamentsPrepareMachineWidgetDataInteractor _prepareDataInteractor;
		
		private static readonly Logger Log = LogManager.Default.GetLogger(
			nameof(ClansTournamentsPrepareMachineWidgetDataPresenter));

		public ClansTournamentsPrepareMachineWidgetDataPresenter(IClansTournamentsPrepareMachineWidgetDataInteractor prepareDataInteractor)
		{
			_prepareDataInteractor = prepareDataInteractor;
		}

		protected override async Task OnInitialize()
		{
			var isDataPrepared = await _prepareDataInteractor.PrepareMachineWidgetData(DisposeToken);
			
			if (!isDataPrepared)
			{
				Log.Error("Data for Clans Tournaments machine widget were not prepared.");	
			}
			
			Complete(isDataPrepared);
		}

		protected override void OnDispose()
		{
		}
	}
}
