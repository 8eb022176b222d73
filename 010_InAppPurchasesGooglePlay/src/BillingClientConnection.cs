/*
 * Wraps one Google Play billing client and manages its connection, giving callers a task that
 * completes with an adapter once setup succeeds. The constructor builds the client with the
 * purchase listener and pending purchases enabled, wraps it in an adapter, wires the state
 * listener's events and starts connecting at once. GetClient starts a new attempt whenever the
 * state is Disconnected and returns the current completion source's task. The setup and disconnect
 * callbacks move the state and complete or fault that task. After Dispose, GetClient throws.
 */
using System;
using System.Threading.Tasks;

using Android.App;
using Android.BillingClient.Api;

using InAppPurchases.GooglePlay.Adapters;

using XLog;

namespace InAppPurchases.GooglePlay
{
    internal class BillingClientConnection: IDisposable
    {
        /// <summary>
        /// Disconnected is the first member, so a new instance starts Disconnected, which is what
        /// lets the constructor's StartConnection go ahead.
        /// </summary>
        public enum ConnectionState {
            Disconnected,
            Connecting,
            Connected,
            Disposed
        }

        private static readonly Logger Log = LogManager.Default.GetLogger("BillingClientConnection");

        /// <summary>
        /// Guards only the start of a connection attempt; the callbacks change the state without
        /// taking it.
        /// </summary>
        private readonly object _syncStart = new object();

        private readonly BillingClientStateListener _billingClientStateListener;
        private readonly PurchaseUpdatedListener _purchaseListener;
        private BillingClientAdapter _adapter;
        private BillingClient _client;
        /// <summary>
        /// Replaced on each new attempt, so a caller holding an earlier task still sees that
        /// attempt's outcome.
        /// </summary>
        private TaskCompletionSource<BillingClientAdapter> _connectionTcs;

        private ConnectionState _state;
        
        public BillingClientConnection(Activity activity)
        {
            _purchaseListener = new PurchaseUpdatedListener();
            _purchaseListener.PurchaseUpdated += OnPurchaseUpdated;

            _client = BillingClient.NewBuilder(activity)
                .SetListener(_purchaseListener)
                .EnablePendingPurchases()
                .Build();

            _adapter = new BillingClientAdapter(activity, _client, _purchaseListener);

            _billingClientStateListener = new BillingClientStateListener();
            _billingClientStateListener.BillingServiceDisconnected += OnBillingServiceDisconnected;
            _billingClientStateListener.BillingSetupFinished += OnBillingSetupFinished;
            // Connecting begins here, so the first GetClient usually returns a task that is
            // already in flight.
            StartConnection();
        }

        
        public Task<BillingClientAdapter> GetClient()
        {
            if (_state == ConnectionState.Disposed) {
                throw new ObjectDisposedException("BillingClientConnection is disposed.");
            }

            // A lost service and a failed setup both leave the state Disconnected, so the next
            // call retries with a fresh completion source. In Connecting or Connected the existing
            // task is returned, finished or not.
            if (_state == ConnectionState.Disconnected) {
                Log.Info("Restarting connection to billing service");
                StartConnection();
            }
            return _connectionTcs.Task;
        }

        public void Dispose()
        {
            Log.Info("Dispose");

            if (_state == ConnectionState.Disposed) {
                Log.Warn("Dispose called after disposed.");
                return;
            }

            // The state is set first so callbacks arriving later see Disposed and return early.
            _state = ConnectionState.Disposed;
            _client.EndConnection();
            _purchaseListener.PurchaseUpdated -= OnPurchaseUpdated;
            _client = null;
            _adapter = null;
            
            _billingClientStateListener.BillingServiceDisconnected -= OnBillingServiceDisconnected;
            _billingClientStateListener.BillingSetupFinished -= OnBillingSetupFinished;
        }

        private void OnBillingServiceDisconnected()
        {
            if (_state == ConnectionState.Disposed) {
                Log.Warn("OnBillingServiceDisconnected called after dispose.");
                return;
            }
            
            Log.Info("Billing service disconnected");
            _state = ConnectionState.Disconnected;
        }

        private void OnBillingSetupFinished(BillingResult billingResult)
        {
            Log.Info($"OnBillingSetupFinished BillingResult = {billingResult}");
            if (_state == ConnectionState.Disposed) {
                Log.Error("OnBillingSetupFinished called after dispose.");
                return;
            }

            if (billingResult.ResponseCode == BillingResponseCode.Ok) {
                Log.Info("Billing client connected");
                _state = ConnectionState.Connected;
                // TrySet does not throw if this source has already been completed.
                _connectionTcs.TrySetResult(_adapter);
          
            } else {
                Log.Warn("Failed connect to billing service");
                _state = ConnectionState.Disconnected;
                // Faulting the task lets every caller awaiting this attempt see the failure, while
                // the Disconnected state lets the next GetClient try again.
                _connectionTcs.TrySetException(new BillingClientException($"Could not start billing service connection"));
            }
        }

        private void StartConnection()
        {
            // The state is checked once without the lock and again inside it, so callers racing in
            // Disconnected start only one attempt; in any other state this only logs a warning.
            if (_state == ConnectionState.Disconnected) {
                lock (_syncStart) {
                    if (_state == ConnectionState.Disconnected) {
                        Log.Info("Start connection to billing service");
                        _state = ConnectionState.Connecting;
                        // Continuations of callers awaiting this task do not run inline on the
                        // thread that completes it.
                        _connectionTcs = new TaskCompletionSource<BillingClientAdapter>(TaskCreationOptions.RunContinuationsAsynchronously);
                        _client.StartConnection(_billingClientStateListener);
                    }
                }
            } else {
                Log.Warn($"Trying to start connection in state {_state}");
            }
        }
        
        /// <summary>
        /// Purchase updates are only logged here; the same listener is also handed to the adapter.
        /// </summary>
        private void OnPurchaseUpdated(BillingClientResult billingClientResult)
        {
            Log.Info($"Purchases updated in state = {_state}, billingClientResult = {billingClientResult}");
        }
    }
}
