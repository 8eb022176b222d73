/*
 * Reopens the bingo board whenever the bingo state update service reports an update or a new
 * board. Start records the dispose token and the current collectibles view context, tracks later
 * view-context changes and starts the service; Stop unsubscribes and stops it. Each event runs
 * OpenSlotoCardsBingo, which closes any open board, fetches the board's unmanaged card ids, waits
 * for collectibles processing or a timeout, and then opens the board. After each await it checks
 * the dispose token and stops if the token was cancelled.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Core.Utils;
using DynamicConfig;
using EventBus.Extensions.RemoteApi;
using SF.Common.Time;
using SF.Common.UI;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.SlotoCards.API.Model;
using BRITEVEX.SlotoCards.API.Storage;

namespace BRITEVEX.SlotoCardsBingo.Monitor
{
    public class BingoAutoOpenController : IBingoAutoOpenController
    {
        /// <summary>
        /// Fallback wait, in the same units as the config value, used when the dynamic config lacks
        /// the timeout key.
        /// </summary>
        private const int DefaultWaitForCollectiblesTimeout = 1000;

        private readonly ICollectiblesNotifyViewContextStorage _viewContextStorage;
        private readonly ICollectiblesProcessingStorage _cardsProcessingStorage;
        private readonly GenericCommandProxy _commandProxy;
        private readonly IBingoStateUpdateService _bingoStateUpdateService;
        private readonly IDelayWrapper _delayWrapper;
        private readonly IDynamicConfig _dynamicConfig;
        private readonly IBingoCardsProvider _bingoCardsProvider;
        
        /// <summary>
        /// Null until a collectibles view context exists; OpenSlotoCardsBingo does nothing while it
        /// is null.
        /// </summary>
        private IViewContext _collectiblesViewContext;
        private CancellationToken _disposeToken;

        public BingoAutoOpenController(ICollectiblesNotifyViewContextStorage viewContextStorage,
            ICollectiblesProcessingStorage cardsProcessingStorage,
            GenericCommandProxy commandProxy, IBingoStateUpdateService bingoStateUpdateService,
            IDelayWrapper delayWrapper,
            IDynamicConfig dynamicConfig,
            IBingoCardsProvider bingoCardsProvider)
        {
            _viewContextStorage = viewContextStorage;
            _cardsProcessingStorage = cardsProcessingStorage;
            _commandProxy = commandProxy;
            _bingoStateUpdateService = bingoStateUpdateService;
            _delayWrapper = delayWrapper;
            _dynamicConfig = dynamicConfig;
            _bingoCardsProvider = bingoCardsProvider;
        }

        /// <summary>
        /// True once the token given to Start is cancelled.
        /// </summary>
        private bool Completed => _disposeToken.IsCancellationRequested;

        private int WaitForCollectiblesTimeout
        {
            get
            {
                // The value is read on every access, so a config change applies to the next wait;
                // a present value of 0 is returned as is.
                if (!_dynamicConfig.TryGet("sloto_cards_bingo:wait_collectibles_timeout_ms",
                    out int result))
                {
                    return DefaultWaitForCollectiblesTimeout;
                }

                return result;
            }
        }

        public void Start(CancellationToken disposeToken)
        {
            _disposeToken = disposeToken;
            // Takes the current value now, because the handler below only updates it when the
            // value changes.
            _collectiblesViewContext = _viewContextStorage.ViewContext.Value;

            _viewContextStorage.ViewContext.ValueChanged += OnCollectiblesViewContextChanged;
            _bingoStateUpdateService.BingoStateUpdated += OnBingoStateUpdated;
            _bingoStateUpdateService.BingoCreated += OnBingoCreated;
            _bingoStateUpdateService.Start();
        }

        public void Stop()
        {
            _viewContextStorage.ViewContext.ValueChanged -= OnCollectiblesViewContextChanged;
            _bingoStateUpdateService.BingoStateUpdated -= OnBingoStateUpdated;
            _bingoStateUpdateService.BingoCreated -= OnBingoCreated;
            _bingoStateUpdateService.Stop();
        }

        private void OnCollectiblesViewContextChanged(IViewContext viewContext)
        {
            _collectiblesViewContext = viewContext;
        }

        private async Task OpenSlotoCardsBingo()
        {
            // Обновление состояния, когда не был открыт Gallery контекст показа CollectedCards - игнорируем
            if (_collectiblesViewContext is null)
            {
                return;
            }

            // Закрываем текущий бинго борд, если он открыт
            await ((EventBusCommandsProxy<object, object>)_commandProxy).Execute("BRITEVEX.SlotoCardsBingo",
                "CloseSlotoCardsBingo", null);

            if (Completed)
            {
                return;
            }

            // Для получения состояния бинго запрашивем данные по доске и пересчитываем все карточки, которые являются 
            // completable, но не claimed
            var unmanagedBingoCards =
                (await _bingoCardsProvider.GetUnmanagedBingoCards()).ToList();

            if (Completed)
            {
                return;
            }

            // Пересчет состояния доски может изменить состояние CollectibleProcessing. Так как подписка на состояние доски
            // может произойти до того, как CollectibleProcessing получит свое состояние. Нужно дождаться изменения состояния
            // CollectibleProcessing или завершения таймера, создающего задержку.
            await WaitForCollectiblesProcessingCompletion(unmanagedBingoCards);

            if (Completed)
            {
                return;
            }

            // Both commands are addressed by the "BRITEVEX.SlotoCardsBingo" prefix and a command
            // name; the close is sent whether or not a board is open. The view context passed to
            // the open command is the latest stored one, which may differ from the one checked at
            // the start if it changed during the awaits.
            await ((EventBusCommandsProxy<object, object>)_commandProxy).Execute("BRITEVEX.SlotoCardsBingo", "OpenSlotoCardsBingo", _collectiblesViewContext);
        }
        
        private void OnBingoStateUpdated()
        {
            // The task is not awaited, so the handler returns at once, and a second event can
            // start another open sequence while the first is still running.
            OpenSlotoCardsBingo();
        }
        
        private void OnBingoCreated()
        {
            OpenSlotoCardsBingo();
        }

        private async Task WaitForCollectiblesProcessingCompletion(List<int> bingoCards)
        {
            // Snapshot of the processing state; later changes are read inside the wait loop.
            var collectibleState = _cardsProcessingStorage.ProcessingState.Value;

            // null значит, что CollectiblesProcessing не сформирован - не ждем
            if (collectibleState is null)
            {
                return;
            }

            // Уже все обработано - не ждем
            if (IsBingoCardsProcessed(bingoCards, collectibleState))
            {
                // The method also returns here for an empty card list, since All is true on an
                // empty sequence.
                return;
            }

            // Example: cards [1, 2, 3] with processed {1} give [2, 3].
            var bingoProcessingCards = GetBingoProcessingCards(bingoCards, collectibleState);

            // Если есть карточки борда в обработке, то ждем их завершения. 
            // Случай, когда карточки не в обработке - например были склеены в прошлой сессии.
            if (bingoProcessingCards.All(bc => collectibleState.ProcessingCards.Contains(bc)))
            {
                // The method waits only when every unprocessed card is listed as processing. With
                // cards [2, 3] left and processing {2} alone, card 3 is in neither set, so the
                // method returns without waiting.
                var taskStateChanged = WaitForBingoCardsProcessingCompletion(bingoProcessingCards, collectibleState);
                var taskTimeout = _delayWrapper.Delay(WaitForCollectiblesTimeout);

                // WhenAny does not cancel the unfinished task, so after a timeout the processing
                // wait can keep listening for state changes.
                await Task.WhenAny(taskStateChanged, taskTimeout);
            }
        }

        private async Task WaitForBingoCardsProcessingCompletion(List<int> bingoProcessingCards,
            ReceivedCardsState collectibleState)
        {
            // Checks against the state object captured at the start, then against the latest
            // state stored after each notification.
            bool isProcessed = IsBingoCardsProcessed(bingoProcessingCards, collectibleState);
            while (!isProcessed)
            {
                await WaitForProcessingStateChanged();

                if (Completed)
                {
                    return;
                }

                // Keeps the previous state when the storage value becomes null, so the check never
                // runs on null.
                collectibleState = _cardsProcessingStorage.ProcessingState.Value ?? collectibleState;
                isProcessed = IsBingoCardsProcessed(bingoProcessingCards, collectibleState);
            }
        }

        private Task WaitForProcessingStateChanged()
        {
            // Turns one ValueChanged notification into a task, attaching and detaching the handler
            // through the two lambdas and passing the dispose token.
            return TaskUtils.FromEvent<ReceivedCardsState>(callback =>
            {
                _cardsProcessingStorage.ProcessingState.ValueChanged += callback;
            }, callback =>
            {
                _cardsProcessingStorage.ProcessingState.ValueChanged -= callback;
            }, _disposeToken);
        }

        private static bool IsBingoCardsProcessed(List<int> bingoCards, ReceivedCardsState collectibleState)
        {
            return bingoCards.All(bc => collectibleState.ProcessedCards.Contains(bc));
        }

        private static List<int> GetBingoProcessingCards(List<int> bingoCards, ReceivedCardsState collectibleState)
        {
            var processedBingoCards = bingoCards.Where(bc => collectibleState.ProcessedCards.Contains(bc)).ToArray();
            // Except also drops duplicates: [4, 4, 5] with processed {5} yields [4].
            return bingoCards.Except(processedBingoCards)
                .ToList();
        }
    }
}
