/*
 * Root of the XP popup presentation. It loads the popup's assets and refreshes the mascot info
 * side by side, both under DisposeToken. Only when both report success does it add the popup
 * presenter as a child and wait for it. It completes in every outcome.
 */
using System.Threading.Tasks;
using BRITEVEX.Viper;
using BRITEVEX.ClansMascot.ShowXPReceived.Interactor;

namespace BRITEVEX.ClansMascot.ShowXPReceived.Presenter
{
    public class MascotShowXpReceivedRootPresenter : PresenterBase
    {
        private readonly IMascotShowXpReceivedAssetsInteractor _assetsInteractor;
        private readonly IMascotShowXpReceivedInfoInteractor _xpReceivedInfoInteractor;

        public MascotShowXpReceivedRootPresenter(
            IMascotShowXpReceivedAssetsInteractor assetsInteractor,
            IMascotShowXpReceivedInfoInteractor xpReceivedInfoInteractor)
        {
            _assetsInteractor = assetsInteractor;
            _xpReceivedInfoInteractor = xpReceivedInfoInteractor;
        }
        
        protected override async Task OnInitialize()
        {
            var isAssetsLoadedTask = _assetsInteractor.LoadMascotXpReceivedAssets(DisposeToken);
            var isMascotInfoLoadedTask = _xpReceivedInfoInteractor.UpdateMascotInfo(DisposeToken);

            await Task.WhenAll(isAssetsLoadedTask, isMascotInfoLoadedTask);

            // On any failure this completes without showing the popup.
            if (Completed)
            {
                return;
            }

            // Both flags must be true. For example, assets loaded as true with info updated as
            // false still ends here.
            if (!isAssetsLoadedTask.Result || !isMascotInfoLoadedTask.Result)
            {
                Complete();
                return;
            }

            var xpReceivedPopupPresenter =
                AddChild<MascotShowXpReceivedPopupPresenter>();
            // The root waits for the popup presenter, so it completes only after the popup has
            // finished.
            await xpReceivedPopupPresenter.Observe();

            Complete();
        }

        /// <summary>
        /// Nothing of its own to release. The popup presenter disposes the view.
        /// </summary>
        protected override void OnDispose()
        {
        }
    }
}
