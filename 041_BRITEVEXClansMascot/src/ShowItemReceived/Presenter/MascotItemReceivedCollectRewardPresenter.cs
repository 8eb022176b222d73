/*
 * Child presenter that runs the reward claim once when it initializes and then completes itself.
 * When the interactor reports failure, it shows an error popup in the view context it was given,
 * if that context is still alive, and waits for that popup before completing.
 */
using System.Threading.Tasks;
using BRITEVEX.ClansMascot.Common.Command;
using BRITEVEX.ClansMascot.ShowItemReceived.Interactor;
using BRITEVEX.Viper;
using SF.Common.UI;
using XLog;

namespace BRITEVEX.ClansMascot.ShowItemReceived.Presenter
{
    public class MascotItemReceivedCollectRewardPresenter: PresenterBase
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(typeof(MascotItemReceivedCollectRewardPresenter).Name);

        private readonly IMascotItemReceivedCollectRewardInteractor _collectInteractor;
        private readonly IViewContext _viewContext;
        private readonly IShowClansMascotErrorPopupCommand _errorPopupCommand;

        public MascotItemReceivedCollectRewardPresenter(
            IMascotItemReceivedCollectRewardInteractor collectInteractor,
            IViewContext viewContext,
            IShowClansMascotErrorPopupCommand errorPopupCommand)
        {
            _collectInteractor = collectInteractor;
            _viewContext = viewContext;
            _errorPopupCommand = errorPopupCommand;
        }

        protected override async Task OnInitialize()
        {
            var isCollected = await _collectInteractor.Collect();
            // The presenter may have been completed while the claim was awaited. In that case it
            // returns without showing anything and without calling Complete again.
            if (Completed)
            {
                return;
            }
            if (!isCollected)
            {
                await ShowErrorPopup();
            }
            Complete();
        }
        
        private Task ShowErrorPopup()
        {
            Log.Error($"Reward for Mascot item can not be collected. Showing error popup");
            // The context can be gone by the time collection fails, so the popup is skipped rather
            // than shown in a dead context. The completed task returned below still lets
            // OnInitialize reach Complete.
            if (_viewContext != null && _viewContext.IsAlive)
            {
                return _errorPopupCommand.Execute(_viewContext, DisposeToken);
            }

            Log.Error("Can not show Error Popup, because _viewContext is null or dead");
            return Task.CompletedTask;
        }
        
        protected override void OnDispose()
        {
        }
    }
}
