/*
 * Top-level presenter for the item-received flow. It loads the popup's remote assets and, only if
 * loading succeeds, adds the popup presenter as a child and waits for it before completing itself.
 * If loading fails, or the presenter completes during the load, the flow ends without a popup.
 */
using System.Threading.Tasks;
using BRITEVEX.ClansMascot.ShowItemReceived.Interactor;
using BRITEVEX.Viper;

namespace BRITEVEX.ClansMascot.ShowItemReceived.Presenter
{
    internal class MascotShowItemReceivedRootPresenter : PresenterBase
    {
        private readonly IMascotShowItemReceivedAssetsInteractor _assetsInteractor;

        public MascotShowItemReceivedRootPresenter(IMascotShowItemReceivedAssetsInteractor assetsInteractor)
        {
            _assetsInteractor = assetsInteractor;
        }

        protected override async Task OnInitialize()
        {
            var isLoaded = await _assetsInteractor.LoadMascotItemReceivedAssets(DisposeToken);
            if (Completed)
            {
                return;
            }

            if (!isLoaded)
            {
                Complete();
                return;
            }
            await AddChild<MascotShowItemReceivedPopupPresenter>().Observe();

            Complete();
        }

        protected override void OnDispose()
        {
        }
    }
}
