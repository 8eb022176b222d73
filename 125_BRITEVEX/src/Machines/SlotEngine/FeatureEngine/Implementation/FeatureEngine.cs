/*
 * Drives one configured feature: it turns each spin response into a data message and, when run,
 * plays the feature's animation on the art engine with that message. Initialize must come first;
 * it makes the start-game response the previous response and initializes the main builder. Each
 * OnSpinResponse combines the main builder's output, a flat dictionary of spin values and the
 * fixed context, then shifts the two stored responses. Run adds the on-start builder's output for
 * those two responses, and Status moves between Ran and Idle around playback.
 */
using System;
using System.Collections.Generic;
using ArtEngine.Base.ArtEngine.Exec;
using ArtEngine.Core.ArtEngine;
using ArtEngine.Core.ArtEngine.Contract;
using ArtEngine.Core.ArtEngine.Implementation;
using EventBus;
using SF.Common.Logging;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.Commands;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.Type;
using BRITEVEX.Machines.SlotEngine.ArtEngine.Core;
using BRITEVEX.Machines.SlotEngine.FeatureEngine.Contract;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.Contracts;


namespace BRITEVEX.Machines.SlotEngine.FeatureEngine.Implementation
{
    public class FeatureEngine : IFeature, IDisposable
    {         
        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger("FeatureEngine", null);
        private readonly ArtEngine.Core.ArtEngine _artEngine;
        private IDataMessage _msg;
        public readonly string AnimId;
        public readonly string FeatureId;

        private readonly IArtBuilder _artBuilder;
        private readonly IArtBuilder _artBuilderOnStartFeature;
        private readonly IDataMessage _context;
        private readonly bool _isWait;
        private readonly string _trigger;
        /// <summary>
        /// These two fields hold the two latest responses, and the start-game response counts as
        /// the first.
        /// </summary>
        private SpinResponseEx _prevPrevSpinResponse;
        private SpinResponseEx _prevSpinResponse;

        public FeatureIdentifier Identifier { get; }
        public FeatureStatus Status { get; }

        public CompositeMessage compositeMsg;

        private readonly IEventBusSubscriber _eventBusSubscriber;

        private bool isCancelled;

        private IDisposable _subscription;

        public FeatureEngine(ArtEngine.Core.ArtEngine artEngine, string animId, string featureId, IArtBuilder artBuilder, IArtBuilder builderOnStartFeature, IDataMessage context, bool isWait, string trigger, IEventBusSubscriber eventBusSubscriber)
        {
            _artEngine = artEngine;
            AnimId = animId;
            FeatureId = featureId;
            _artBuilder = artBuilder;
            _artBuilderOnStartFeature = builderOnStartFeature;
            _context = context;
            _isWait = isWait;
            _trigger = trigger;
            _eventBusSubscriber = eventBusSubscriber;

            Identifier = new FeatureIdentifier(FeatureId, 0);
            Status = new FeatureStatus();
            // Until the first spin response, the context alone serves as the spin part of the
            // message Run plays with.
            _msg = _context; //Start context
        }

        public void OnSpinResponse(SpinResponseEx spinResponse)
        {
            // The builder and the flat message both still see the older response as previous, so
            // the shift below must come after them.
            _msg = _artBuilder.Build(
                spinResponse,
                _prevSpinResponse,
                ConvertResponsToMsg(spinResponse));

            // ConvertResponsToMsg runs a second time here and gives the same values as the call
            // above, because _prevSpinResponse has not moved yet.
            _msg = new CompositeMessage(new List<IDataMessage> {_msg, ConvertResponsToMsg(spinResponse),_context});
            _prevPrevSpinResponse = _prevSpinResponse;
            _prevSpinResponse = spinResponse;
        }



        private IDataMessage ConvertResponsToMsg(SpinResponseEx spinResponse)
        {
            // Free-spin wins are counted against the previous response, with a predicate that
            // accepts values above 1.
            var calculateFreeSpinsWonCommand = new CalculateFreeSpinsWonCommand(spinResponse, _prevSpinResponse, _ => _ > 1);
            calculateFreeSpinsWonCommand.Execute();
            var fsIconsWon = calculateFreeSpinsWonCommand.Result;

            var isWinLines = spinResponse.WinLines.Count > 0;

            // The popup and fly-icon flags stay false when there is no context or the context
            // lacks the key.
            var isReelsJackpotShowPopupFeature = false;
            object jackpotIds;
            if (_context != null && _context.TryGetMessage("jackpotIds",out jackpotIds))
                isReelsJackpotShowPopupFeature =  spinResponse.Jackpot.IsAnyJackpotWon(jackpotIds.GetIntArr());

            var isFlyIcon = false;
            object flyIconId;
            if (_context != null && _context.TryGetMessage("flyIconId",out flyIconId))
                isFlyIcon = ReelsProbe.DoReelsContainSymbolWithIndex(spinResponse.ViewReels, new[] {flyIconId.Int()});

            return new Message(new Dictionary<string, object>
            {
                { "Resp", spinResponse }, //Easy for serialization if need,
                { "Spin", spinResponse.Spin },
                { "AllWin", spinResponse.AllWins },
                { "Respin", spinResponse.Respin },
                { "StickyIcons", spinResponse.StickyIcons },
                { "Progressive", spinResponse.Progressive },
                { "DynamicIntProgressive", spinResponse.DynamicIntProgressive },
                { "Jackpot", spinResponse.Jackpot },
                { "CombinationModel", spinResponse.Combination },
                { "TotalBet", spinResponse.Bet.TotalBet },
                { "BetValue", -1 },
                { "BetMultiplierValue", -1 },
                { "FreeSpinsAmount", spinResponse.FreeSpinsAmount },
                { "InitialFsWinAmount", spinResponse.InitialFsWinAmount },
                { "TotalFreeSpins", spinResponse.TotalFreeSpins },
                { "FsCount", fsIconsWon },
                { "isWinLines", isWinLines },
                { "isReelsJackpotShowPopupFeature", isReelsJackpotShowPopupFeature },
                { "isFlyIcon", isFlyIcon },
                { "RandomWild", spinResponse.RandomWilds },
                { "BonusChoosenRoom", spinResponse.BonusChoosenRoom },
                { "NextSpinWillBeFirstFreeSpin", spinResponse.Spin.NextSpinWillBeFirstFreeSpin },
                { "FreeSpinModeId", spinResponse.FreeSpinModeId },
            });
        }

        public void OnMiniGameResponse(SpinMiniGameWinResponse miniGameResponse)
        {
            // Replaces the spin message. The result is null when _artBuilder is not an
            // IMiniGameArtBuilder, and the context is appended only when present.
            _msg = (_artBuilder as IMiniGameArtBuilder)?.Build(miniGameResponse);
            if (_context != null) _msg = new CompositeMessage(new List<IDataMessage> { _msg, _context });
        }

        public void Run(string actionName = null)
        {
            try
            {
                var artEngineInstance = _artEngine.AnimationManager;

                Log.Info(LogCategory.Machine, "FeatureEngine:Ran, FeatureId: " + FeatureId + ", AnimId: "+AnimId+", _trigger: "+_trigger);
                // State is Ran during playback. With _isWait it returns to Idle only in the
                // completion callback; otherwise it returns to Idle as soon as PlayAnimation
                // returns.
                Status.State = FeatureState.Ran;
                if (_isWait)
                {
                    artEngineInstance.PlayAnimation(FeatureId, AnimId, _trigger, CreateFullDataMessage(), () =>
                    {
                        Log.Info(LogCategory.Machine, "FeatureEngine:Idle, FeatureId: " + FeatureId + ", AnimId: "+AnimId+", _trigger: "+_trigger);
                        Status.State = FeatureState.Idle;
                    });
                }
                else
                {
                    artEngineInstance.PlayAnimation(FeatureId, AnimId, _trigger, CreateFullDataMessage());
                    Log.Info(LogCategory.Machine, "FeatureEngine:Idle, FeatureId: " + FeatureId + ", AnimId: "+AnimId+", _trigger: "+_trigger);
                    Status.State = FeatureState.Idle;
                }
            }
            catch (System.Exception ex)
            {
                Log.Error(LogCategory.Machine, "FeatureEngine:Fail, FeatureId: " + FeatureId + ", AnimId: "+AnimId+", _trigger: "+_trigger + " Exception:"+ex);
                // Any exception from building the message or starting playback is logged and
                // resets the state to Idle, so the feature does not stay in Ran.
                Status.State = FeatureState.Idle;
            }
        }

        /// <summary>
        /// Only marks the feature Idle; it does not stop an animation already playing.
        /// </summary>
        public void TrySkip()
        {
            Status.State = FeatureState.Idle;
        }

        public void Initialize(StartGameResponseEx response)
        {
            // Listens for PopupCancelled events on ConfigEvents and flags this instance when the
            // event carries its FeatureId. The subscription lasts until Dispose.
            _subscription = _eventBusSubscriber.Subscribe<FeatureDtoEvent>("ConfigEvents", "PopupCancelled", featureDtoEvent =>
            {
                if (featureDtoEvent.FeatureId == FeatureId)
                {
                    isCancelled = true;
                }
            });

            _prevSpinResponse = response;
            _artBuilder.OnInitialize(response);
        }

        public void Dispose()
        {
            // Null-conditional, so disposing before Initialize does nothing.
            _subscription?.Dispose();
        }

        /// <summary>
        /// The on-start builder gets the latest response, the one before it (null before the first
        /// spin response) and an empty message. Its output is listed before _msg.
        /// </summary>
        private IDataMessage CreateFullDataMessage()
        {
            return new CompositeMessage(new List<IDataMessage> {
                _artBuilderOnStartFeature
                    .Build(_prevSpinResponse,
                        _prevPrevSpinResponse,
                        Message.EmptyMsg),
                _msg});
        }
    }
}
