/*
 * Loads the widget's assets when initialized, passing the presenter's DisposeToken as the stop
 * token, and completes with the boolean load result. A failed load is logged but still completes
 * the presenter. An observer such as ObserveWithResult therefore always receives false or true
 * instead of waiting indefinitely.
 */
using System.Threading.Tasks;
using XLog;
using BRITEVEX.ClansTournaments.ClansTournamentsMachineWidget.Loading.Interactor;
using BRITEVEX.Viper;

namespace BRITEVEX.ClansTournaments.ClansTournamentsMachineWidget.Loading.Presenter
{
    public class ClansTournamentsMachineWidgetAssetsLoadingPresenter : PresenterBase<bool>
  
    {
        private readonly IClansTournamentsMachineWidgetAssetsLoadingInteractor _machineWidgetAssetsLoadingInteractor;
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(ClansTournamentsMachineWidgetAssetsLoadingPresenter));

        public ClansTournamentsMachineWidgetAssetsLoadingPresenter(IClansTournamentsMachineWidgetAssetsLoadingInteractor machineWidgetAssetsLoadingInteractor)
        {
            _machineWidgetAssetsLoadingInteractor = machineWidgetAssetsLoadingInteractor;
        }

        protected override async Task OnInitialize()
        {
            var isLoadedTask = LoadMachineWidgetAssets();
            var isLoaded = await isLoadedTask;

            if (!isLoaded)
            {
                Log.Error("Resources for Clans Tournaments machine widget were not loaded.");
            }

            // Complete runs on both outcomes, so the result reaches observers even after a failed
            // or cancelled load.
            Complete(isLoaded);
        }

        protected override void OnDispose()
        {
        }

        private Task<bool> LoadMachineWidgetAssets()
        {
            return _machineWidgetAssetsLoadingInteractor.LoadClansTournamentsMachineWidgetAssets(DisposeToken);
        }
    }
}
