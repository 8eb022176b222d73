/*
 * Loads the assets tagged "clan_mascot_my_clan_lobby" during initialization and completes with the
 * load's success flag, logging an error first when it fails. The tag-driven interactor takes its
 * result from the handler alone.
 */
using System.Threading.Tasks;
using BRITEVEX.ClansMascot.Character.Loading.Interactor;
using BRITEVEX.Viper;
using XLog;

namespace BRITEVEX.ClansMascot.Character.Loading.Presenter
{
    internal class ClansMascotMyClanLobbyAssetsLoadingPresenter : PresenterBase<bool>
    {
        private readonly IClansMascotAssetsLoadingInteractor _assetsLoadingInteractor;


        public ClansMascotMyClanLobbyAssetsLoadingPresenter(IClansMascotAssetsLoadingInteractor assetsLoadingInteractor)
        {
            _assetsLoadingInteractor = assetsLoadingInteractor;
        }

        protected override async Task OnInitialize()
        {
            var result = await LoadAssets();

            if (result == false) {
                Log.Error("Resources did not loaded.");
            }

            // Complete is called on both outcomes, so an observer always gets true or false.
            Complete(result);
        }


        protected override void OnDispose()
        {
        }

        private Task<bool> LoadAssets()
        {
            return _assetsLoadingInteractor.LoadAssets("clan_mascot_my_clan_lobby", DisposeToken);
        }


        #region Constants

        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(ClansMascotMyClanLobbyAssetsLoadingPresenter));

        #endregion
    }
}
