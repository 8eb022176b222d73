/*
 * Turns two messenger message types into events: a board update raises BingoStateUpdated after a
 * configurable delay, and a board creation raises BingoCreated at once. Start subscribes to both
 * with PersistentAndOnlyLastOne replay and keeps the two subscription tokens, and Stop disposes
 * them. A generation counter ties each Start to its own subscriptions.
 */
using System;
using System.Threading.Tasks;
using DynamicConfig;
using Messaging;
using Monosyne.Ext;
using SF.Common.Time;
using BRITEVEX.Messaging;

namespace BRITEVEX.SlotoCardsBingo.Monitor
{
    public class BingoStateUpdateService : IBingoStateUpdateService
    {
        private const string BingoStateChangedMessageType = "bingo.board.update";
        private const string BingoCreatedMessageType = "bingo.board.create";

        private readonly ISlotomaniaMessagingService _messagingService;
        private readonly IDynamicConfig _dynamicConfig;   
        private readonly IDelayWrapper _delayWrapper;
        
        private IDisposable[] _subscriptionTokens;
        /// <summary>
        /// Every Start and every Stop increments this counter, and a Start whose subscriptions
        /// finish after its generation has moved on disposes them. Example: Start sets 1, Stop sets
        /// 2, the awaits complete, 1 differs from 2, so both tokens are disposed.
        /// </summary>
        private int _startGeneration;

        public BingoStateUpdateService(ISlotomaniaMessagingService messagingService, IDynamicConfig dynamicConfig,
            IDelayWrapper delayWrapper)
        {
            _messagingService = messagingService;
            _dynamicConfig = dynamicConfig;
            _delayWrapper = delayWrapper;
        }

        private const int DefaultMessageDelay = 0;

        public int MessageDelay
        {
            get
            {
                // Read for each update message; when the key is absent the delay is 0.
                if (!_dynamicConfig.TryGet("sloto_cards_bingo:update_message_delay_ms", out int result))
                {
                    return DefaultMessageDelay;
                }

                return result;
            }
        }

        /// <summary>
        /// async void, so callers cannot await the subscriptions; if Stop is called before both complete,
        /// they are released as soon as they arrive.
        /// </summary>
        public async void Start()
        {
            var generation = ++_startGeneration;
            var t1 = await _messagingService.Messenger.Subscribe<object>(OnBingoStateChanged,
                BingoStateChangedMessageType, MessageReplayMode.PersistentAndOnlyLastOne);
            var t2 = await _messagingService.Messenger.Subscribe<object>(OnBingoCreated,
                BingoCreatedMessageType,
                MessageReplayMode.PersistentAndOnlyLastOne);
            
            if (generation != _startGeneration)
            {
                new[] { t1, t2 }.DisposeAll();
                return;
            }

            // The tokens are stored only when no Start or Stop happened during the awaits.
            _subscriptionTokens = new[] { t1, t2 };
        }

        public void Stop()
        {
            _startGeneration++;
            _subscriptionTokens?.DisposeAll();
            // Cleared so that a repeated Stop does not dispose the same tokens twice.
            _subscriptionTokens = null;
        }

        public event Action BingoStateUpdated = () => {};
        public event Action BingoCreated = () => {};

        private Task<bool> OnBingoCreated(Message<object> arg)
        {
            BingoCreated();
            return Task.FromResult(true);
        }

        private async Task<bool> OnBingoStateChanged(Message<object> message)
        {
            // Each update message waits out the delay separately before the event is raised.
            await _delayWrapper.Delay(MessageDelay);
            BingoStateUpdated();
            
            return true;
        }
    }
}
