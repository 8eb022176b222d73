namespace InAppPurchases.GooglePlay
{
    /// <summary>
    /// Event callbacks from the native activity are forwarded to the PurchaseController. 
    /// </summary>
    public interface IGooglePlayPurchaseObserver
    {
        /// <summary>
        /// Raises the init started event.
        /// Called when the plugin initialization has started.
        /// </summary>
        void OnInitStarted();

        /// <summary>
        /// Raises the init completed event. 
        /// Called when the plugin initialization has completed successfully.
        /// </summary>
        void OnInitCompleted();

        /// <summary>
        /// Raises the init failed event.
        /// Called when the plugin initialization has failed.
        /// </summary>
        void OnInitFailed();

        /// <summary>
        /// Raises the get purchases completed event.
        /// Called when the getting all purchases has completed successfully.
        /// </summary>
        /// <param name="response">The response is the list of all purchase information.</param>
        void OnGetPurchasesCompleted(string response, bool recovery);

        /// <summary>
        /// Raises the get purchases failed event.
        /// Called when the getting all purchases has failed.
        /// </summary>
        /// <param name="message">The type of failure event.</param>
        void OnGetPurchasesFailed(string message, bool recovery);

        /// <summary>
        /// Raises the launch store view completed event.
        /// </summary>
        /// <param name="response">Response.</param>
        void OnLaunchStoreViewCompleted(string response);

        /// <summary>
        /// Raises the Launch store view failed event.
        /// </summary>
        /// <param name="message">Message.</param>
        void OnLaunchStoreViewFailed(string message);

        /// <summary>
        /// Raises the purchase completed event.
        /// Called when the attempted purchase has completed successfully.
        /// </summary>
        /// <param name="response">Response.</param>
        void OnPurchaseCompleted(string response);

        /// <summary>
        /// Raises the purchase canceled event.
        /// Called when the attempted purchase has canceled by user.
        /// </summary>
        void OnPurchaseCanceled(string response);

        /// <summary>
        /// Raises the purchase failed event.
        /// Called when the attempted purchase has failed.
        /// </summary>
        /// <param name="message">Message.</param>
        void OnPurchaseFailed(string response, string message);

        /// <summary>
        /// Raises the purchase consumed event.
        /// Called when the purchase is successfully consumed by an app.
        /// </summary>
        void OnPurchaseConsumed(bool recovery);

        /// <summary>
        /// Raises the purchase consume failed event.
        /// Called when the purchase consume has failed.
        /// </summary>
        /// <param name="message">Message.</param>
        void OnPurchaseConsumeFailed(string message, bool recovery);
    }
}
