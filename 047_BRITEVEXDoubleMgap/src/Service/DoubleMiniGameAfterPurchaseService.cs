/*
 * Holds client-side state for the mini game after a purchase. It listens for purchase-available
 * and play-available messages and calls the API for multipliers, state, spins and cancellation.
 * SubscribeForMessages must run first. The play message supplies the miniGameId used by GetState
 * and Spin, and the purchase message supplies the ticket used by Cancel and the model read by
 * SourceTransactionTicket and SourcePageAttributeId. Each new message clears the loaded state and
 * the last spin. GetState and Spin then build the win-multiplier history that IsLastSpin and
 * DoubleWinData depend on.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using Core.Utils;
using Messaging;
using SF.Common.Navigation;
using SF.Common.Utils;
using BRITEVEX.Analytics;
using Monosyne.Content;
using JetBrains.Annotations;
using Monosyne.Ext;
using BRITEVEX.DoubleMgap.API;
using BRITEVEX.DoubleMgap.Model;
using BRITEVEX.DoubleMgap.Model.ViewModel;
using BRITEVEX.Messaging;
using XLog;
using SF.Common.Serialization;
using BRITEVEX.Analytics.EventStreaming.Events;
using Monosyne.Scene.V3;

namespace BRITEVEX.DoubleMgap.Service
{
    public class DoubleMiniGameAfterPurchaseService : IDoubleMiniGameAfterPurchaseService, IDisposable
    {
        private readonly IDoubleMiniGameAfterPurchaseApi _doubleMiniGameAfterPurchaseApi;
        private readonly ISlotomaniaMessagingService _messagingService;
        private readonly IExecutionStrategies _executionStrategies;
        private readonly ISlotomaniaAnalytics _analytics;

        private const string PurchaseAvailableMessageType = "mgap.purchase.enable";
        private const string PlayAvailableMessageType = "mgap.bonus.game.enable";
        
        private IDisposable _purchaseAvailableToken;
        private IDisposable _playAvailableToken;

        /// <summary>
        /// Ids of every handled message of both types. The list only grows, and a repeated id is
        /// ignored.
        /// </summary>
        private readonly List<string> _receivedMessagesIds = new List<string>();
        /// <summary>
        /// Win multipliers of the current game in spin order. GetState replaces the list with the
        /// server's history, and each successful Spin appends to it.
        /// </summary>
        private List<double> _previousMultipliers = new List<double>();

        private DoublePurchaseAvailableModel _doublePurchaseAvailableModel;
        private DoublePlayAvailableModel _doublePlayAvailableModel;
        private DoubleGetStateResult _stateResult;
        private DoubleSpinResult _doubleSpinResult;
        private DoubleGetMultipliersResult _doubleGetMultipliers;

        public event Action PlayAvailable = () => { };
        public event Action PurchaseAvailable = () => { };

        public DoubleMiniGameAfterPurchaseService(
            IDoubleMiniGameAfterPurchaseApi doubleMiniGameAfterPurchaseApi, 
            ISlotomaniaMessagingService messagingService,
            IExecutionStrategies executionStrategies,
            ISlotomaniaAnalytics analytics)
        {
            _doubleMiniGameAfterPurchaseApi = doubleMiniGameAfterPurchaseApi;
            _messagingService = messagingService;
            _executionStrategies = executionStrategies;
            _analytics = analytics;
        }

        /// <summary>
        /// True only once both subscription calls have returned tokens.
        /// </summary>
        private bool IsSubscribedForMessages => _purchaseAvailableToken != null && _playAvailableToken != null;

        /// <summary>
        /// Prefers the GetMultipliers result, then the last GetState result, and otherwise returns
        /// an empty array.
        /// </summary>
        public double[] Multipliers
        {
            get
            {
                if (_doubleGetMultipliers != null)
                {
                    return _doubleGetMultipliers.multipliers;
                }
                if (_stateResult != null)
                {
                    return _stateResult.multipliers;
                }
                return new double[0];
            }
        }

        public void Reset()
        {
            _previousMultipliers.Clear();
        }

        public double[] PreviousMultipliers => _previousMultipliers.ToArray();

        public async Task<DoubleGetMultipliersResult> GetMultipliers()
        {
            // The API is called only while nothing is stored or the stored value is the Empty
            // fallback. A failed call is therefore retried on the next call, while a success is
            // kept even across new messages.
            if (_doubleGetMultipliers == null || _doubleGetMultipliers == DoubleGetMultipliersResult.Empty)
            {
                _doubleGetMultipliers = await Exec.AsyncBlock(() => _doubleMiniGameAfterPurchaseApi.GetMultipliers())
                    .With(func => _executionStrategies.ReturnOnException<Exception, DoubleGetMultipliersResult>(func, DoubleGetMultipliersResult.Empty))
                    .With(func => _executionStrategies.ReturnOnRecoverableException(func, DoubleGetMultipliersResult.Empty))
                    .Build(); 
            }
            return _doubleGetMultipliers;
        }

        public async Task<bool> GetState()
        {
            // Without a play-available message there is no miniGameId, so no request is made.
            if (_doublePlayAvailableModel == null)
            {
                return false;
            }
            // The history is reset before the request, so a failed call leaves it empty. The
            // server's previousWinMultipliers replace it when present.
            _previousMultipliers = new List<double>();
            _stateResult = await Exec.AsyncBlock(() => _doubleMiniGameAfterPurchaseApi.GetState(_doublePlayAvailableModel.miniGameId))
                .With(func => _executionStrategies.ReturnOnException<Exception, DoubleGetStateResult>(func, null))
                .With(func => _executionStrategies.ReturnOnRecoverableException(func, (DoubleGetStateResult)null))
                .Build();
            if (_stateResult?.previousWinMultipliers != null)
            {
                _previousMultipliers = _stateResult.previousWinMultipliers.ToList();
            }
            // False when the request failed and the null fallback was used.
            return _stateResult != null;
        }

        /// <summary>
        /// Stays 0 until a state has loaded, and becomes 0 again after any new message clears it.
        /// </summary>
        public double LastPurchaseAmount => _stateResult?.origTransactionAmount ?? 0;

        public async Task<DoubleSpinViewModel> Spin()
        {
            // Precondition: a play-available message must have been handled, because miniGameId is
            // read from its model.
            var result = await Exec.AsyncBlock(() => _doubleMiniGameAfterPurchaseApi.Spin(_doublePlayAvailableModel.miniGameId))
                .With(func => _executionStrategies.ReturnOnException<Exception, DoubleSpinResult>(func, null))
                .With(func => _executionStrategies.ReturnOnRecoverableException(func, (DoubleSpinResult)null))
                .Build();
            if (result == null)
            {
                return null;
            }
            // Each successful spin lengthens the history, which moves IsLastSpin towards true.
            _previousMultipliers.Add(result.winMultiplier.Value);
            // Analytics are logged only when a win amount is present and IsInsignificant(0.01)
            // does not treat it as negligible. Every value is formatted with the invariant
            // culture.
            if (result.winAmount != null && !result.winAmount.Value.IsInsignificant(0.01))
            {
                _analytics.LogEvent(
                    ES.MgapGameUserActionEvent(
                        _doublePurchaseAvailableModel?.sourceTransactionTicket.ToString(CultureInfo.InvariantCulture),
                        result.mgapConfigurationGroupId.ToStringFast(), 
                        result.winMultiplier.Value.ToString(CultureInfo.InvariantCulture),
                        result.origTransactionAmount.Value.ToString(CultureInfo.InvariantCulture),
                        result.winAmount.Value.ToString(CultureInfo.InvariantCulture),
                        result.origTransactionCost.Value.ToString(CultureInfo.InvariantCulture)
                    ));
            }
            // Kept for DoubleWinData, which reads the final win fields from the latest spin.
            _doubleSpinResult = result;
            return new DoubleSpinViewModel(result.winMultiplier.Value, result.reelsConfigurationList);
        }

        public async Task<bool> Cancel()
        {
            // Starts true and is set to false only by the recoverable-exception handler.
            bool result = true;
            await Exec.AsyncBlock(() => _doubleMiniGameAfterPurchaseApi.CancelPurchase(_doublePurchaseAvailableModel.sourceTransactionTicket))
                .With(func => _executionStrategies.ExecuteOnRecoverableException(func, () => result = false))
                .Build();
            return result;
        }

        public double SourceTransactionTicket => _doublePurchaseAvailableModel.sourceTransactionTicket;

        /// <summary>
        /// Because the method is async void, callers cannot await the subscriptions, and exceptions
        /// from Subscribe do not reach them.
        /// </summary>
        public async void SubscribeForMessages()
        {
            if (IsSubscribedForMessages)
            {
                return;
            }
            
            Log.Info("Subscribe on available purchase");
            _purchaseAvailableToken = await _messagingService.Messenger.Subscribe<DoublePurchaseAvailableModel>(HandlePurchaseAvailableMessage, PurchaseAvailableMessageType, MessageReplayMode.LastWithRelated);
            
            Log.Info("Subscribe on available play");
            _playAvailableToken = await _messagingService.Messenger.Subscribe<DoublePlayAvailableModel>(HandlePlayAvailableMessage, PlayAvailableMessageType, MessageReplayMode.LastWithRelated);
        }
        
        private bool IsDuplicateMessage([NotNull] string messageId)
        {
            if (_receivedMessagesIds.Contains(messageId))
            {
                Log.Info("Received duplicate message - " + messageId);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Reports true to the messenger even for duplicates. A new purchase clears the state and
        /// the last spin before PurchaseAvailable is raised, so listeners start from a fresh game.
        /// </summary>
        private Task<bool> HandlePurchaseAvailableMessage([NotNull] Message<DoublePurchaseAvailableModel> message)
        {
            if (!IsDuplicateMessage(message.MessageId))
            {
                _receivedMessagesIds.Add(message.MessageId);
                _doublePurchaseAvailableModel = message.Payload;
                _doubleSpinResult = null;
                _stateResult = null;
                PurchaseAvailable();
            }
            return Task.FromResult(true);
        }

        /// <summary>
        /// Handled like the purchase message, but stores the model that supplies miniGameId and
        /// raises PlayAvailable.
        /// </summary>
        private Task<bool> HandlePlayAvailableMessage([NotNull] Message<DoublePlayAvailableModel> message)
        {
            if (!IsDuplicateMessage(message.MessageId))
            {
                _doublePlayAvailableModel = message.Payload;
                _receivedMessagesIds.Add(message.MessageId);
                _doubleSpinResult = null;
                _stateResult = null;
                PlayAvailable();

            }
            return Task.FromResult(true);
        }

        public DoubleWinViewModel DoubleWinData
        {
            get
            {
                // Returns null until IsLastSpin is true. After that, the explicit casts need each
                // nullable field of the latest spin result to have a value.
                if (!IsLastSpin)
                {
                    return null;
                }
                return new DoubleWinViewModel(
                    finalWinAmount: (double)_doubleSpinResult.winAmount, 
                    winMultiplier: (double)_doubleSpinResult.finalWinMultiplier,
                    srPoints: (int)_doubleSpinResult.srPoints,
                    origTransactionAmount: (double)_doubleSpinResult.origTransactionAmount,
                    origTransactionCost: (double)_doubleSpinResult.origTransactionCost,
                    sharedCouponEvidenceToken: _doubleSpinResult.sharedCouponEvidenceToken);
            }
        }

        /// <summary>
        /// Without a loaded state the spin limit defaults to 2. Example: maxAvailableSpins 3 with
        /// two stored multipliers gives 3 &lt;= 2, which is false; after a third spin 3 &lt;= 3 is
        /// true.
        /// </summary>
        public bool IsLastSpin => (_stateResult?.maxAvailableSpins ?? 2) <= PreviousMultipliers.Length;

        public long SourcePageAttributeId => _doublePurchaseAvailableModel.sourcePageAttributeId;

        /// <summary>
        /// Ends both message subscriptions and skips any token that is still null.
        /// </summary>
        public void Dispose()
        {
            _purchaseAvailableToken.DisposeIfNotNull();
            _playAvailableToken.DisposeIfNotNull();
        }

        private static readonly Logger Log = LogManager.Default.GetLogger("DoubleMiniGameAfterPurchaseService");

    }
}
