/*
 * Runs a mini-game on MinigameEngine. Init builds the bottom panel, a content container, a touch
 * filter and the engine, subscribes to the engine's events and loads the first round, which Start
 * then hands to the engine. User selections are queued and sent through GameApi one at a time.
 * OnResponse updates GameState, lets the subclass turn the reply into engine messages and sends
 * the next queued selection. On Closed the engine stops and a finish popup shows once, and Result
 * completes when the engine reports the end, or with an error result on failure. Init must precede
 * Start, Result and Dispose.
 */
using MinigameEngine.Core.Helpers;
using BRITEVEX.Machines.MiniGames;
using MinigameEngine.Core.Messaging;
using MinigameEngine.Infrastructure.Interface;
using MinigameEngine.Infrastructure.Layers;
using MinigameEngine.Infrastructure.Messaging;
using Monosyne;
using Monosyne.Events.Filters;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using SF.Common.Logging;
using SF.Common.View;
using BRITEVEX.CommonViews.Items;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Controllers.PreloaderResults;
using BRITEVEX.Machines.Controllers.PreloaderStrategy;
using BRITEVEX.Machines.Networking.Common;
using BRITEVEX.Machines.UI.Panels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Navigator = BRITEVEX.Arena.Navigator;

namespace BRITEVEX.Machines.MiniGames.Infra
{
    public abstract class MiniGameBase : IMiniGameEngine
    {
        #region Fields

        /// <summary>
        /// Selections wait here until ProcessMessagesToServer takes one. Its IsStop flag is set
        /// while a request is outstanding, and OnResponse clears it unless the game has closed.
        /// </summary>
        protected readonly MinigameEngine.Core.Helpers.QueueManager<SelectionEventArgs> Queue = new MinigameEngine.Core.Helpers.QueueManager<SelectionEventArgs>();
        /// <summary>
        /// Stored only when a response reports Closed; it feeds the end popup and the result built
        /// by CreateMiniGameResult.
        /// </summary>
        private CommonResponse _lastResponse;
        private MinigameResourceManager _minigameResourceManager;
        /// <summary>
        /// The engine message whose round-ready event triggers the end popup. OnResponse sets it to
        /// the last message of a Closed response; SetLastMessage fills it only when it is empty,
        /// unless told to overwrite.
        /// </summary>
        private IMessageCore _lastMessage;
        /// <summary>
        /// Created in Init, so reading Result before Init throws a NullReferenceException. It is
        /// completed by OnMiniGameEnded or TerminateWithError.
        /// </summary>
        protected TaskCompletionSource<MiniGameResult> _resultSource;
        /// <summary>
        /// Guards ShowEndPopup so the finish message is proceeded at most once per instance.
        /// </summary>
        private bool _isPopupShown;
        private Navigator _navigator;
        /// <summary>
        /// Handed to the engine by Start alongside StartMessage.
        /// </summary>
        protected readonly List<IMessageCore> RestoreMessages = new List<IMessageCore>();
        private BottomPanelFilter _touchFilter;
        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger("MiniGameBase");
        /// <summary>
        /// The selection most recently sent to the server; GetSelectionArgs builds new arguments
        /// from it.
        /// </summary>
        protected SelectionEventArgs LastSelection;
        private MiniGameConfigurationHolder _configurationHolder;

        #endregion

        #region Constructor

        #endregion

        #region Private Methods

        #endregion

        #region IMiniGameBase Impl

        public int GameId { get; set; }

        public System.Random Random { get; private set; }

        public Task<MiniGameResult> Result => _resultSource.Task;

        protected MinigameEngine.Infrastructure.Interface.IMiniGame MiniGameEngine { get; private set; }

        protected BonusState GameState { get; private set; }

        protected INextRoundMessage StartMessage { get; private set; }

        protected IMiniGameApi GameApi { get; private set; }

        protected AdditionalBonusGameParams AdditionalParams { get; private set; }

        /// <summary>
        /// The order matters. The engine must exist before Subscribe attaches handlers, and
        /// LoadStartRound runs last because it loads a round into the already subscribed engine.
        /// The panel goes into root before the content container, and its draw order comes from the
        /// common service.
        /// </summary>
        public void Init(
            Monosyne.Game game,
            BonusPreloaderResult result,
            MachineScreenController screenController,
            UIFactory uiFactory,
            IMiniGameApi miniGameApi,
            Monosyne.Scene.V3.ContainerNode root,
            Navigator navigator)
        {
            Random = game.Random;
            GameApi = miniGameApi;
            _resultSource = new TaskCompletionSource<MiniGameResult>();
            AdditionalParams = result.AdditionalParams;
            _navigator = navigator;

            var panel = uiFactory.CreateAndInitialize<BonusBottomPanel>();
            MinigameCommonService minigameCommonService = new MinigameCommonService(screenController, panel.BoundingRect.Height);
            panel.DrawOrder = minigameCommonService.FooterDrawOrder;
            root.AddChild(panel);

            ContainerNode container = new ContainerNode(root.Game);
            root.AddChild(container);

            // The filter strip starts at the screen height minus the panel height. For example,
            // 1080 - 120 = 960, so it spans y 960 to 1080 across the panel's width.
            _touchFilter = new BottomPanelFilter(panel, screenController.GetGameCoordinateSystem().Height - panel.BoundingRect.Height);
            _navigator.Root.EventFilters.Add(_touchFilter);

            _minigameResourceManager = result.XmlMinigameResourceManager;
            _configurationHolder = result.ConfigurationHolder;

            MiniGameEngine = new MinigameEngine.Core.MiniGameEngine(container, _configurationHolder.Configuration, new MinigameFadeElement(container, 0), minigameCommonService, _minigameResourceManager);
            Subscribe();

            // LoadStartRound returns null on any failure, and Start checks for that.
            StartMessage = LoadStartRound(result.StartResponse);
        }

        /// <summary>
        /// Handlers are detached before the engine is disposed, and the filter is removed from the
        /// same navigator root Init added it to. Calling this before Init fails on null fields.
        /// </summary>
        public virtual void Dispose()
        {
            Unsubscribe();
            _navigator.Root.EventFilters.Remove(_touchFilter);
            MiniGameEngine.Dispose();
            _configurationHolder.Dispose();
            _minigameResourceManager.Dispose();
        }

        #endregion

        #region Context

        /// <summary>
        /// A validation failure throws, but the catch below logs every exception and returns null,
        /// so callers only see a null StartMessage. A Restored state builds the message through
        /// CreateRestoreMessages and marks it IsRestore. Any other state builds a round-0
        /// RoundMessage that InitializeStartMessage may fill.
        /// </summary>
        protected virtual INextRoundMessage LoadStartRound(CommonResponse response)
        {
            try
            {
                Log.Trace(LogCategory.Machine | LogCategory.Init, "Loading start round...");
                string errorMessage;
                var isValid = ValidateStartGameResponse(response, response.userSelection, out errorMessage);
                if (!isValid)
                {
                    Log.Warn(LogCategory.Machine | LogCategory.Init, $"Game #{GameId} response couldn't be validated");
                    throw new UnexpectedMiniGameResponseException(GameId, errorMessage, response);
                }
                SetGameState(response);
                INextRoundMessage initMessage;
                if (GameState == BonusState.Restored)
                {
                    initMessage = CreateRestoreMessages(response);
                    initMessage.IsRestore = true;
                }
                else
                {
                    var roundMessage = new RoundMessage();
                    InitializeStartMessage(roundMessage, response);
                    initMessage = new NextRoundMessage(0, roundMessage);

                }
                // The round is loaded here, before Start passes the same message to
                // MiniGameEngine.Start.
                MiniGameEngine.LoadRound(initMessage);
                return initMessage;
            }
            catch (Exception e)
            {
                Log.Warn(LogCategory.Machine | LogCategory.Init, $"Failed to load start roung in game #{GameId}", e);
                return null;
            }
        }

        protected void SetGameState(CommonResponse response)
        {
            GameState = response.GetState();
        }

        protected void SetGameState(BonusState state)
        {
            GameState = state;
        }


        public void Start()
        {
            // A null StartMessage means LoadStartRound failed, so Result gets the error result and
            // the engine is never started.
            if (StartMessage != null)
                MiniGameEngine.Start(StartMessage, RestoreMessages);
            else
            {
                TerminateWithError();
                return;
            }
        }

        /// <summary>
        /// Called when game has created start messagge
        /// </summary>
        /// <param name="initMessage"></param>
        /// <param name="bonusMessage"></param>
        protected virtual void InitializeStartMessage(IRoundMessage initMessage, CommonResponse bonusMessage)
        { }

        /// <summary>
        /// Called when round loaded to engine
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnRoundLoaded(object sender, EventArgs e) {
        }

        /// <summary>
        /// Called when new round ready to be changed or shown
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnRoundReady(RoundReadyEventArgs e) { }

        /// <summary>
        /// Creates mesagges that restore last round during restoration of the game
        /// </summary>
        /// <param name="bonusMessage"></param>
        /// <returns></returns>
        protected abstract INextRoundMessage CreateRestoreMessages(CommonResponse bonusMessage);

        /// <summary>
        /// Creates last round info for finish window
        /// </summary>
        /// <param name="response"></param>
        /// <returns></returns>
        protected virtual string GetFormula(CommonResponse response)
        {
            // The shape is "amount x totalbet = totalWin"; only amount is formatted without a
            // fractional part.
            return $"{response.amount.ToCommaSeparatedString()} x {response.totalbet.ToCommaSeparatedStringWithFractional()} = {response.totalWin.ToCommaSeparatedStringWithFractional()}";
        }

        /// <summary>
        /// Creates finish message
        /// </summary>
        /// <param name="response"></param>
        /// <returns></returns>
        protected virtual IRoundMessage GetFinishMessage(CommonResponse response)
        {
            // ShowEndPopup builds this from _lastResponse and proceeds it at the last round index.
            var finishMessage = new RoundMessage();
            finishMessage.SetValue("FinishFormula", GetFormula(response));
            finishMessage.SetValue("TotalWinResult", response.totalWin.ToCommaSeparatedStringWithFractional());
            return finishMessage;
        }

        /// <summary>
        /// SelectionArgs comes from GetSelectionArgs, so it may be LastSelection itself or be
        /// derived from it.
        /// </summary>
        protected virtual IRoundMessage GetRoundMessage(long totalWin, int picks, long selectedValue, int selectionIndex)
        {
            return new RoundMessage
            {
                TotalWin = totalWin,
                Picks = picks,
                SelectedValue = selectedValue,
                SelectionArgs = GetSelectionArgs(selectionIndex)
            };
        }

        #endregion

        #region Event Handling

        /// <summary>
        /// Must match Unsubscribe one to one. OnRoundReady here binds the private async overload,
        /// which calls the virtual hook first.
        /// </summary>
        private void Subscribe()
        {
            MiniGameEngine.OnUserSelection += OnUserSelection;
            MiniGameEngine.OnGameEnded += OnMiniGameEnded;
            MiniGameEngine.OnRoundReady += OnRoundReady;
            MiniGameEngine.OnRoundLoaded += OnRoundLoaded;
        }

        private void Unsubscribe()
        {
            MiniGameEngine.OnUserSelection -= OnUserSelection;
            MiniGameEngine.OnGameEnded -= OnMiniGameEnded;
            MiniGameEngine.OnRoundReady -= OnRoundReady;
            MiniGameEngine.OnRoundLoaded -= OnRoundLoaded;
        }

        private void TerminateWithError()
        {
            // Unlike CreateMiniGameResult, this result carries no response and passes true as its
            // third argument.
            var result = new MiniGameResult(false, null, true, null, null);
            _resultSource.SetResult(result);
        }

        /// <summary>
        /// Every selection is queued first. Whether it is sent right away depends on what
        /// Queue.Proceed returns inside ProcessMessagesToServer.
        /// </summary>
        protected virtual void OnUserSelection(object sender, SelectionEventArgs e)
        {
            Queue.Enqueue(e);
            
            ProcessMessagesToServer();
        }

        /// <summary>
        /// FilterEvent returns true only for touch events inside a rectangle at x 0, y panelY with
        /// the panel's width and height. Every other event, including non-touch ones, yields false.
        /// </summary>
        class BottomPanelFilter : AbstractEventFilter
        {
            private Rectangle _rect;

            public BottomPanelFilter(AbstractNode panelObject, float panelY)
            {
                _rect = new Rectangle(new Vector2D(0, panelY), new Size(panelObject.BoundingRect.Width, panelObject.BoundingRect.Height));
            }

            public override bool FilterEvent(Monosyne.Events.IEventListener listener, Monosyne.Events.Event e)
            {
                var touch = e as Monosyne.Events.TouchEvent;
                return touch != null && Rectangle.Contains(ref _rect, ref touch.Touch.Location);
            }
        }

        private void OnMiniGameEnded(object sender, IGameMessage e)
        {
            // The end message's IsShare flag is passed through to the result.
            var result = CreateMiniGameResult(e.IsShare);
            _resultSource.SetResult(result);
        }

        protected virtual MiniGameResult CreateMiniGameResult(bool isShare)
        {
            return new MiniGameResult(isShare, null, false, _lastResponse, null);
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// With no LastSelection, the result is (userSelection, -1). If LastSelection has Index 3
        /// and ValueToServer 5, a selection of 7 yields (7, 5) with 3 in RestoredIndex, while a
        /// selection of 3 returns LastSelection itself.
        /// </summary>
        protected SelectionEventArgs GetSelectionArgs(int userSelection)
        {

            var idx = userSelection;

            if (LastSelection != null)
            {
                if (idx != LastSelection.Index)
                {
                    return new SelectionEventArgs(idx, LastSelection.ValueToServer)
                    {
                        RestoredIndex = { LastSelection.Index }
                    };
                }

               return LastSelection;    
            }

            return new SelectionEventArgs(userSelection, -1);
        }

        protected void ClearMessagesQuery()
        {
            Queue.Clear();
        }

        protected void StopMessagesQueue(bool isStop)
        {
            Queue.IsStop = isStop;

        }
        
        /// <summary>
        /// Without setIfNotNull an existing value is kept, so the first message set wins; passing
        /// true overwrites it.
        /// </summary>
        protected void SetLastMessage(IMessageCore message, bool setIfNotNull = false)
        {
            if (_lastMessage != null && !setIfNotNull)
            {
                return;
            }

            _lastMessage = message;
        }

        /// <summary>
        /// Validate server response
        /// </summary>
        /// <param name="response"></param>
        /// <returns></returns>
        protected virtual bool ValidateResponse(CommonResponse response, int localSelection, out string errorMessage)
        {
            // The default accepts every response. An override returning false makes
            // ConvertResponceToMessageInternal throw, and OnResponse turns that into the error
            // result.
            errorMessage = null;
            return true;
        }

        /// <summary>
        /// Called only through ConvertResponceToMessageInternal after validation, and its output is
        /// fully enumerated by ToList in OnResponse.
        /// </summary>
        protected abstract IEnumerable<IMessageCore> ConvertResponceToMessage(CommonResponse bonusMessage, int localSelection);

        private IEnumerable<IMessageCore> ConvertResponceToMessageInternal(CommonResponse bonusMessage, int localSelection)
        {
            string errorMessage;
            var isValid = ValidateResponse(bonusMessage, localSelection, out errorMessage);

            if (!isValid)
            {
                throw new UnexpectedMiniGameResponseException(GameId, errorMessage, bonusMessage);
            }

            return ConvertResponceToMessage(bonusMessage, localSelection);
        }


        /// <summary>
        /// The default accepts every start response. A false return makes LoadStartRound log, give
        /// up and return null.
        /// </summary>
        protected virtual bool ValidateStartGameResponse(CommonResponse response, int selection, out string errorMessage)
        {
            errorMessage = null;    
            return true;
        }

        /// <summary>
        /// On Closed, the response is kept and StopCurrentRound halts the engine and discards
        /// pending selections; otherwise the queue is reopened. ToList runs the whole conversion
        /// before any message is proceeded, so a failure mid-conversion sends nothing to the
        /// engine. Any exception here ends the game with the error result.
        /// </summary>
        protected virtual void OnResponse(CommonResponse response, int selection)
        {
            try
            {
                SetGameState(response);
                
                if (GameState == BonusState.Closed)
                {
                    _lastResponse = response;
                    StopCurrentRound();
                }
                else
                {
                    StopMessagesQueue(false);
                }

                IMessageCore last = null;
                foreach (var m in ConvertResponceToMessageInternal(response, selection).ToList())
                {
                   
                    last = m;
                    MiniGameEngine.ProceedMessage(m, false);
                }

                if (GameState == BonusState.Closed)
                {
                    // Overwrites whatever SetLastMessage stored earlier; it stays null if the
                    // conversion produced no messages.
                    _lastMessage = last;
                }

                // Sends the next queued selection; after StopCurrentRound the queue has been
                // cleared.
                ProcessMessagesToServer();
            }
            catch (Exception e)
            {
                Log.Error("Response processing failed!", e);
                TerminateWithError();
            }
        }

        protected void StopCurrentRound()
        {
            MiniGameEngine.Stop();
            StopMessagesQueue(true);
            ClearMessagesQuery();
        }

        #endregion

        #region Local Methods

        /// <summary>
        /// Runs the virtual hook first, then checks whether this round carries the closing message
        /// that should trigger the popup.
        /// </summary>
        private async void OnRoundReady(object sender, RoundReadyEventArgs e)
        {
            OnRoundReady(e);

            //Check if we have finish message
            var isLastRound = e.RoundIndex == MiniGameEngine.LastRoundIndex;
            var isLastMessage = e.RoundContext == _lastMessage;

            await ShowEndPopupIfNeccessary(isLastRound, isLastMessage);
        }

        /// <summary>
        /// Shows end info popup if neccessary
        /// </summary>
        /// <param name="isLastRound"></param>
        /// <param name="isLastMessage"></param>
        /// <returns></returns>
        protected virtual async Task ShowEndPopupIfNeccessary(bool isLastRound, bool isLastMessage)
        {
            // For example, with LastRoundIndex 5, a closed game whose stored last message is ready
            // at RoundIndex 3 shows the popup, but the same message at RoundIndex 5 does not.
            if (GameState == BonusState.Closed && !isLastRound && isLastMessage)
            {
                ShowEndPopup();
            }
        }

        /// <summary>
        /// Show popup with total win
        /// </summary>
        protected void ShowEndPopup()
        {
            if (!_isPopupShown)
            {
                _isPopupShown = true;
                ShowEndPopup(_lastResponse);
            }
        }

        /// <summary>
        /// Proceeds the finish message at LastRoundIndex, going through the overridable
        /// GetNextRoundMessageForEndPopup.
        /// </summary>
        private void ShowEndPopup(CommonResponse response)
        {
            var lastIndex = MiniGameEngine.LastRoundIndex;
            var message = GetFinishMessage(response);
            var nextMessage = GetNextRoundMessageForEndPopup(lastIndex, message);
            MiniGameEngine.ProceedMessage(nextMessage, false);
        }

        protected virtual NextRoundMessage GetNextRoundMessageForEndPopup(int lastIndex, IRoundMessage message)
        {
            return new NextRoundMessage(lastIndex, message);
        }

        #endregion

        #region Messages To Server

        /// <summary>
        /// Sends next selecion to server
        /// </summary>
        private void ProcessMessagesToServer()
        {
            // When a selection comes out, the queue is flagged stopped and the selection recorded
            // before the request goes out, so later calls and OnResponse see it.
            var selection = Queue.Proceed();

            if (selection != null)
            {
                StopMessagesQueue(true);
                LastSelection = selection;
                SendSelectionRequest(LastSelection.ValueToServer, LastSelection.AdditionalInfo);
            }
        }

        protected async void SendSelectionRequest(int selection, string additionalInfo = null)
        {
            // Only a completed result reaches OnResponse, along with the server value that was
            // sent as its selection.
            var result = await GameApi.BonusActionRequest(selection, additionalInfo);

            if (result.IsCompleted)
            {
                OnResponse(result.Result, selection);
            }
        }

        #endregion
    }
}
