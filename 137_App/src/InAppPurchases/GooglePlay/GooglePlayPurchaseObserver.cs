using System;
using XLog;

namespace InAppPurchases.GooglePlay
{
    /// <summary>
    /// The program's observer of the Google Play purchase flow (010 reports to it): each step goes to the log and
    /// to the Notified event, with the step's name and what the store said.
    /// </summary>
    public class GooglePlayPurchaseObserver : IGooglePlayPurchaseObserver
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("GooglePlayPurchases");

        /// <summary>Raised for each step: its name (e.g. "OnPurchaseConsumed") and details.</summary>
        public event Action<string, string> Notified = (step, details) => { };

        public void OnInitStarted() => Report(nameof(OnInitStarted), string.Empty);

        public void OnInitCompleted() => Report(nameof(OnInitCompleted), string.Empty);

        public void OnInitFailed() => Report(nameof(OnInitFailed), string.Empty, true);

        public void OnGetPurchasesCompleted(string response, bool recovery) =>
            Report(nameof(OnGetPurchasesCompleted), $"{response}, recovery = {recovery}");

        public void OnGetPurchasesFailed(string message, bool recovery) =>
            Report(nameof(OnGetPurchasesFailed), $"{message}, recovery = {recovery}", true);

        public void OnLaunchStoreViewCompleted(string response) => Report(nameof(OnLaunchStoreViewCompleted), response);

        public void OnLaunchStoreViewFailed(string message) => Report(nameof(OnLaunchStoreViewFailed), message, true);

        public void OnPurchaseCompleted(string response) => Report(nameof(OnPurchaseCompleted), response);

        public void OnPurchaseCanceled(string response) => Report(nameof(OnPurchaseCanceled), response);

        public void OnPurchaseFailed(string response, string message) =>
            Report(nameof(OnPurchaseFailed), $"{message} {response}", true);

        public void OnPurchaseConsumed(bool recovery) => Report(nameof(OnPurchaseConsumed), $"recovery = {recovery}");

        public void OnPurchaseConsumeFailed(string message, bool recovery) =>
            Report(nameof(OnPurchaseConsumeFailed), $"{message}, recovery = {recovery}", true);

        private void Report(string step, string details, bool failure = false)
        {
            if (failure)
                Log.Warn($"{step}: {details}");
            else
                Log.Info($"{step}: {details}");
            Notified(step, details);
        }
    }
}
