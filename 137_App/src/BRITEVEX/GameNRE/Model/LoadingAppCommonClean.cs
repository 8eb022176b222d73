// Written from the program's callers: BRITEVEX.GameNRE.Model.LoadingAppCommonClean is used here but not held by this program.
// The bonus-restore popup the app's loading shows when a bonus was interrupted: the bonus start component waits for it
// and handles the player's choice when it closes. Nothing in this program's loading shows one, so the wait gives none
// (the component then ignores the interrupted bonus, as it does for a missing popup).
using System;
using System.Threading.Tasks;
using BRITEVEX.Machines.UI.Popups.BonusRestore;

namespace BRITEVEX.GameNRE.Model
{
    public partial class LoadingAppCommonClean
    {
        public static Task<RecoveryPopup> WaitRecoveryPopup() => Task.FromResult<RecoveryPopup>(null);

        /// <summary>A shown bonus-restore popup and the choice it closes with.</summary>
        public class RecoveryPopup
        {
            public RecoveryPopup(BonusRestorePopup popup)
            {
                CloseResult = new PopupCloseResult(popup.Result);
            }

            public PopupCloseResult CloseResult { get; }
        }

        public class PopupCloseResult
        {
            private readonly Task<BonusRestorePopupResult> _result;

            public PopupCloseResult(Task<BonusRestorePopupResult> result)
            {
                _result = result;
            }

            /// <summary>Runs the handler with the player's choice once the popup has closed.</summary>
            public void Handle(Action<BonusRestorePopupResult> handler) =>
                _result.ContinueWith(t => handler(t.Result), TaskContinuationOptions.OnlyOnRanToCompletion);
        }
    }
}
