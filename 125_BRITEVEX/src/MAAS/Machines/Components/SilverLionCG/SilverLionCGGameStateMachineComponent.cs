/*
 * Builds the drawn reel images for a multi-engine cash slot with a respin mode, and adjusts how
 * its respin stops animate. The state machine component copies the view reels of each engine. On
 * engines listed as independent reels modes, it fills a value-to-icon table from the response's
 * reSpin data, writes each value as text on the dynamic icons and puts the matching icon id in
 * each chip's cell. Other engines get regular icon swaps, random HiLow icons and cleared win
 * lines. The value holder is shared by the component and its icon replacer, so it must be
 * refreshed before either reads it. The respin animation component tracks whether respins are
 * running to pick which wait comes before the immediate-stop sound.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Core.Controllers.Infra.Events;
using Core.Utils;
using EventBus;
using JsonParser.Contract;
using JsonParser.Implementation;
using Monosyne.Actions;
using Monosyne.Ext.Utils;
using ReelsEngine;
using ReelsEngine.BaseGame.Futuristic.BonusGame;
using ReelsEngine.BaseGame.GameField.Components;
using ReelsEngine.BaseGame.ReelNetAPI;
using ReelsEngine.BaseGame.StateMachine.Result;
using ReelsEngine.BaseGame.StateMachine.States;
using SF.Common.Configs;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Machines;
using BRITEVEX.Machines.Commands;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Protocol;
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.DefaultReelsEngine;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Components.MultiEngine.Detectors.Contracts;
using BRITEVEX.Machines.Slots.Components.BaseSlot.Config.SlotConfig;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Actions;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Common;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Common.BettingSystem;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.IconHandling;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.MultiReelTypes;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.MultiReelTypes.Engine;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.MultiReelTypes.ReelsModeSelector;
using BRITEVEX.Machines.Slots.Games.Common.ClientStateMachine.Transition;
using BRITEVEX.Machines.Slots.Games.Common.Commands;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Icon.IconReplacement;
using BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.EventSystem;
using BRITEVEX.Machines.Slots.Games.Common.EventSystem.Events;
using BRITEVEX.Machines.Slots.Games.Common.Features;
using BRITEVEX.Machines.Slots.Games.Common.Features.Helpers;
using BRITEVEX.Machines.Slots.Games.Common.Freespins.Factory;
using BRITEVEX.Machines.Slots.Games.Common.FreespinsMinigame.Components;
using BRITEVEX.Machines.Slots.Games.Common.GameStateMachine;
using BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.Builders;
using BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.Context;
using BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.FreeSpins;
using BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.ResponseIconReplacement;
using BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.Spins;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.GameStateMachine.BonusGame;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.GameStateMachine.Normal;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.GameStateMachine.Normal.Feature;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.GameStateMachine.Respin;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.GameStateMachine.Respin.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.Components;
using BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.ResponseIconReplacement.Components;
using BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.SpinOnlyGames;
using BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.Transitions;
using BRITEVEX.Machines.Slots.Games.Common.StateMachineStates.WinLines;
using BRITEVEX.Machines.Slots.Games.Ka410.GameStateMachine.Bonus;
using BRITEVEX.Machines.Slots.Games.Ka410.GameStateMachine.Bonus.Feature;
using BRITEVEX.MAAS.Machines.Adapter;
using BRITEVEX.MAAS.Machines.StateMachine.ClientStateMachine.MaasApiTransition;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Icon;
using Monosyne.Fsm;
using static ReelsEngine.BaseGame.ActionPlans;
using Line = ReelsEngine.BaseGame.ReelNetAPI.Line;
using Monosyne.Ext;
using BRITEVEX.Machines.Utils;
using Monosyne.Actions.Interval;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;
using BRITEVEX.Machines.SlotEngine.ArtEngine.Core;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions;
using BRITEVEX.SlotEventDispatcher;
using BRITEVEX.TextValueFormatter;
using BRITEVEX.TextValueFormatter.Contracts;
using BRITEVEX.TextValueFormatter.Implementation.Container;
using BRITEVEX.TextValueFormatter.Implementation.FormatterInfo;

namespace BRITEVEX.MAAS.Machines.Components.SilverLionCG
{
    /// <summary>
    /// Game state machine component whose CashSlotsContext, built in InitData, decides which
    /// engines take the respin drawing path.
    /// </summary>
    public class SilverLionCGGameStateMachineComponent : MaasMultiEngineGameStateMachineWithFeatureManagerComponent
    {

        /// <summary>
        /// Reel mode ids and icon replacement tables built by InitData. It stays null when InitData
        /// gets null or empty data, and OnInitialize, PrepareDrawViewReels and GetReelCount read it
        /// without a null check.
        /// </summary>
        public CashSlotContext CashSlotsContext;
        private readonly IAnalyzeResponse _featureBuilderComponent;
        private readonly BetManager _betManager;
        private readonly MultiEngineIconModelComponent _iconModelComponent;
        /// <summary>
        /// Created once in OnInitialize from the default and independent reels mode ids; later
        /// initializations keep the first instance.
        /// </summary>
        private CashReelsModeIdSelector _cashReelsModeIdSelector;
        /// <summary>
        /// Formats cash values for icon text with the short truncated range presets.
        /// </summary>
        private IValueFormatter _rangeFormatContainer;
        /// <summary>
        /// Value-to-icon table shared with cgReplacer; rebuilt on the independent reels path and
        /// cleared on the regular one.
        /// </summary>
        private SilverLionCGValuesIconHolder iconHolder;
        private SilverLionCGIconReplacer cgReplacer;
        public SilverLionCGGameStateMachineComponent(
            ServiceComponentsHolder serviceComponentsHolder,
            MultiEngineServiceComponentsHolder multiEngineServiceComponentsHolder,
            IAnalyzeResponse featureBuilderComponent,
            ICompositeTotalBetValidator compositeTotalBetValidator,
            ICompositeTotalBetShowLowBalancePopup compositeTotalBetShowLowBalancePopup,
            IManageableFeatureProvider manageableFeatureProvider,
            ICommandFactory commandFactory,
            FeatureManagerComponent featureManagerComponent,
            IEventBusService eventBusService,
            MaasProxy maasProxy,
            BetManager betManager,
            MultiEngineIconModelComponent iconModelComponent)
            : base(serviceComponentsHolder, multiEngineServiceComponentsHolder, featureBuilderComponent, compositeTotalBetValidator, compositeTotalBetShowLowBalancePopup, manageableFeatureProvider, commandFactory, featureManagerComponent, eventBusService, maasProxy)
        {
            _featureBuilderComponent = featureBuilderComponent;
            _betManager = betManager;
            _iconModelComponent = iconModelComponent;
            NeedCheckMultisession = false;
            _rangeFormatContainer = new RangeFormatContainer(RangeFormatterInfoPresets.ShortRangeTruncatedFormatterInfos);

        }

        /// <summary>
        /// Builds the icon replacer chain after base initialization. The composite holds cgReplacer
        /// first, then a CashSlotIconReplacer for the respin target and source icons. A new
        /// iconHolder is created here on every call, so a second initialization drops any stored
        /// values.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();
            if (_cashReelsModeIdSelector == null)
            {
                _cashReelsModeIdSelector = new CashReelsModeIdSelector(CashSlotsContext.DefaultReelsModeIds,
                    CashSlotsContext.IndependentReelsModeIds);
            }
            iconHolder = new SilverLionCGValuesIconHolder();
            cgReplacer = new SilverLionCGIconReplacer(iconHolder);
            IconReplacer = new ComplexIconReplacer(new IIconReplacer[]
            {
                cgReplacer,
                new CashSlotIconReplacer(CashSlotsContext.ReSpinTargetIconReplace, CashSlotsContext.ReSpinSourceIconReplace, 1)
            });
        }

        /// <summary>
        /// Runs feature analysis through TaskUtils.Run with DisposeToken, passing both the given
        /// response and the state machine's current response.
        /// </summary>
        protected override async Task AnalyzeResponse(SpinResponseEx currentResponse)
        {
            await TaskUtils.Run(() => _featureBuilderComponent.AnalyzeResponse(currentResponse, GameEnvironment.GameStateMachine.MakeRequest.CurrentResponse),
                DisposeToken);
        }

        protected override bool HandleEvent(IEvent e)
        {
            // When the respin feature changes engines, the current response is processed again for
            // the next game field; the event still reaches the base handler afterwards.
            if (SimpleEventWithId.IsSimpleEvent(e, "ChangeEngineRespinFeature"))
            {
                ProccessMultiEngine(GameEnvironment.GameStateMachine.MakeRequest.CurrentResponse, GameFieldMode.NextGameField);
            }
            return base.HandleEvent(e);
        }
        /// <summary>
        /// Both reel preparation overrides give the base the edited reels from PrepareDrawViewReels
        /// instead of the lists they received.
        /// </summary>
        protected override void PrepareViewReelForNextReel(int engineIndex, List<List<int>> viewReels, List<Line> winLines, SpinResponseEx spinResponseEx)
        {
            var drawViewReels = PrepareDrawViewReels(engineIndex, viewReels);
            base.PrepareViewReelForNextReel(engineIndex, drawViewReels, winLines, spinResponseEx);
        }

        protected override void PrepareViewReelsForStartSlot(int engineIndex, List<List<int>> viewReels, List<Line> winLines, SpinResponseEx spinResponseEx)
        {
            var drawViewReels = PrepareDrawViewReels(engineIndex, viewReels);
            base.PrepareViewReelsForStartSlot(engineIndex, drawViewReels, winLines, spinResponseEx);
        }

        /// <summary>
        /// Edits and returns the CopyReels result for drawing. For an engine id found among the
        /// independent reels mode ids, respin source icons become target icons. The holder is then
        /// rebuilt from the current response, icon texts are updated and chip cells get their
        /// value's icon id. Any other engine clears the holder, swaps regular source icons for
        /// targets, replaces FastCash icons with random HiLow ids and then runs the win line kill
        /// command.
        /// </summary>
        private List<List<int>> PrepareDrawViewReels(int engineIndex, List<List<int>> originalViewReels)
        {
            var copyViewReels = originalViewReels.CopyReels();

            if (CashSlotsContext.IndependentReelsModeIds.ContainsValue(engineIndex))
            {
                //Replace from respin source
                new ReplaceIconFromSourceToTargetCommand(copyViewReels, CashSlotsContext.ReSpinTargetIconReplace,
                    CashSlotsContext.ReSpinSourceIconReplace).Execute();
                // Must run before ChangeTextOfCashIcons and the chip replacement below, since both
                // look values up in the holder that this fills from the same reSpin chips.
                iconHolder.UpdateDict(CurrentResponse);
                // we use complex replacer, because ReSpinTargetIconReplace == ReSpinTargetIconReplace, 
                // and we need to use dynamic icons before that unification
                ChangeTextOfCashIcons();
                // Calls cgReplacer directly, apart from the composite IconReplacer set up in
                // OnInitialize.
                cgReplacer.TryReplaceIcons(new IconReplaceContext(copyViewReels, CurrentResponse, ReelEngineComponent, 0));
            }
            else
            {
                // After clearing, cgReplacer returns early on any call until the holder is filled
                // again.
                iconHolder.Clear();
                new ReplaceIconFromSourceToTargetCommand(copyViewReels, CashSlotsContext.RegularSpinTargetIconReplace,
                    CashSlotsContext.RegularSpinSourceIconReplace).Execute();
                // Draws from Game.Random, so the HiLow icons placed for the same response can
                // differ between calls.
                new ReplaceTwoDimentionalListElementsCommand(copyViewReels, CashSlotsContext.FastCashIconIndexes,
                    CashSlotsContext.HiLowIconIds, Game.Random).Execute();
                KillLinesOnViewReels(copyViewReels);
            }


            return copyViewReels;
        }

        /// <summary>
        /// Hands the HiLow icon ids and Game.Random to the command that clears win lines on the
        /// drawn reels.
        /// </summary>
        private void KillLinesOnViewReels(List<List<int>> copyViewReels)
        {
            new KillWinLinesOnViewReelsCommand(copyViewReels, CashSlotsContext.HiLowIconIds, Game.Random).Execute();
        }

        /// <summary>
        /// Sets the text of the dynamic icons on the independent engine chosen for the current
        /// response. For every reel position and every stored value, it finds the icon id and
        /// changes that icon model's text to the formatted value. With 15 positions and 3 values,
        /// that is 45 text changes. An empty holder changes nothing.
        /// </summary>
        protected virtual void ChangeTextOfCashIcons()
        {
            int independentReelsModeId = _cashReelsModeIdSelector.GetIndependentReelsModeId(CurrentResponse);
            int reelCount = GetReelCount(independentReelsModeId);

            for (int reelId = 0; reelId < reelCount; reelId++)
            {
                foreach (var i in iconHolder.GetIconsValues())
                {
                    var iconId = iconHolder.GetIconIdByValue(i);
                    _iconModelComponent.IconModels[independentReelsModeId].Icon(reelId, iconId).ChangeText(_rangeFormatContainer.Format(i));
                }
            }
        }

        /// <summary>
        /// Number of reels to walk for an engine. For an independent reels mode id it is ReelCount
        /// × LineCount, so 5 reels of 3 lines give 15; otherwise it is just ReelCount.
        /// </summary>
        private int GetReelCount(int engineIndex)
        {
            if (CashSlotsContext.IndependentReelsModeIds.ContainsValue(engineIndex))
            {
                return ConfigComponent.ReelConfigs[engineIndex].ReelCount * ConfigComponent.ReelConfigs[engineIndex].LineCount;
            }

            return ConfigComponent.ReelConfigs[engineIndex].ReelCount;
        }

        /// <summary>
        /// Base data is applied first. CashSlotsContext is rebuilt only when data has entries, so
        /// null or empty data keeps the earlier context, or none.
        /// </summary>
        public override void InitData(Dictionary<string, object> data)
        {
            base.InitData(data);

            if (data == null || data.Count == 0)
            {
                return;
            }

            var builder = new CashSlotContextInitDataBuilder();
            CashSlotsContext = builder.Build(data);
        }
    }

    /// <summary>
    /// Icon replacer that writes into each reSpin chip cell the icon id that the shared holder gave
    /// that chip's value.
    /// </summary>
    public class SilverLionCGIconReplacer : IIconReplacer
    {
        SilverLionCGValuesIconHolder holder;
        public SilverLionCGIconReplacer(SilverLionCGValuesIconHolder iconHolder)
        {
            holder = iconHolder;
        }



        /// <summary>
        /// Reads the chips from the raw MAAS response: two previousResponse levels down for a
        /// start-game response, and at the top level otherwise. It does nothing when the holder is
        /// null or empty, and it returns false on every path.
        /// </summary>
        public bool TryReplaceIcons(IconReplaceContext iconReplaceContext)
        {
            IJsonToken chipsToken;

            // replacer can be created in StartGameResponseEx, and we should process Ex-token in this case
            if (iconReplaceContext.SpinResponse is StartGameResponseEx)
            {
                chipsToken =
                    JsonObject.FromObject(iconReplaceContext.SpinResponse.MaasRawResponse)
                        .SelectToken("previousResponse.previousResponse.reSpin");
            }
            else
            {
                chipsToken =
                    JsonObject.FromObject(iconReplaceContext.SpinResponse.MaasRawResponse)
                        .SelectToken("reSpin");
            }
                


            if (holder == null || holder.IsEmpty())
            {
                return false;
            }

            if (chipsToken != null)
            {
  
                foreach (var chipToken in chipsToken.SelectToken("chips"))
                {
                    int r, c;
                    // The last path segment is decoded into a linear index, which is split into r
                    // and c using ViewReels.Count as the dimension; r selects the outer list.
                    LinearMatrixUtils.GetPositionFromLinearIndex(MaasResponseDecoder.DecodeIconIndex(chipToken.Path.Split('.').Last()), iconReplaceContext.ViewReels.Count, out r, out c);
                    var value = chipToken.ToObject<double>();
                    // Throws KeyNotFoundException if UpdateDict did not add this chip value.
                    var iconId = holder.GetIconIdByValue(value);
                    iconReplaceContext.ViewReels[r][c] =iconId;

                }

            }


            return false;
        }
    }

    /// <summary>
    /// Adds respin-aware stop handling to the data-driven respin animations. It records whether
    /// respins are running and, for an immediate stop, first runs a wait chosen when the request
    /// began, then plays the first reel's stop sound.
    /// </summary>
    public class SilverLionCGRespinAnimationComponent : DataDrivenRespinAnimationComponentBase
    {
        /// <summary>
        /// True from entry into BeginRespins or RespinsRecovery until EndOfRespins exits.
        /// </summary>
        protected bool IsRespinActive;
        private readonly MultiIndependentReelEngineEventSystemComponent _engineComponent;

        public SilverLionCGRespinAnimationComponent(MachinesEventAggregator machinesEventAggregator,
            ReelsAnimationBuilderComponent reelsAnimationBuilderComponent,
            MultiIndependentReelEngineEventSystemComponent engineComponent,
            ArtEngineComponent artEngineComponent = null) 
            : base(machinesEventAggregator, reelsAnimationBuilderComponent, artEngineComponent)
        {
            _engineComponent = engineComponent;
            IsRespinActive = false;
        }

        /// <summary>
        /// Requires the game state machine to be an ExtendedRespinGameStateMachine of
        /// SpinResponseEx; otherwise the cast throws InvalidCastException. The BeginRespins and
        /// RespinsRecovery enter actions are wrapped in parallel with the flag update, so their
        /// earlier actions still run.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();

            var slotReelsGameStateMachine = (ExtendedRespinGameStateMachine<SpinResponseEx>)GameEnvironment.GameStateMachine;

            // Shared by the two closures below: set on each MakeRequest entry and read when the
            // immediate-stop animation is built.
            AbstractIntervalAction waitForStopAction = null;
            // Replaces any enter action MakeRequest had, so the wait is chosen when a request
            // starts, not when the stop happens.
            slotReelsGameStateMachine.MakeRequest.EnterAction = new FuncIntervalAction( () =>
            {
                waitForStopAction = WaitForSlotStop(_engineComponent);
            }, true);

            // Built lazily, so it uses the wait from the latest MakeRequest entry; before any
            // entry, the captured action is still null.
            slotReelsGameStateMachine.ImmediatelyStopToStop.SetLazyAnimation(() =>
            {
                return new SeriesAction(waitForStopAction, BuildImmediatelyStopToStopAnimation());
            });

            var enterActionStates = slotReelsGameStateMachine.BeginRespins.EnterAction;
            slotReelsGameStateMachine.BeginRespins.EnterAction = new ParallelInterval(enterActionStates,
                new FuncIntervalAction(() => { IsRespinActive = true; }, true));

            var respinRecovery = slotReelsGameStateMachine.RespinsRecovery.EnterAction;
            slotReelsGameStateMachine.RespinsRecovery.EnterAction = new ParallelInterval(respinRecovery, 
                new FuncIntervalAction(() => { IsRespinActive = true; }, true));
        }

        protected override void OnStart()
        {
            base.OnStart();
            var slotReelsGameStateMachine = (ExtendedRespinGameStateMachine<SpinResponseEx>)GameEnvironment.GameStateMachine;
            // Subscribed in OnStart and removed in OnStop, so the flag is reset only while the
            // component is running.
            slotReelsGameStateMachine.EndOfRespins.Exited += OnRespinEndEntering;
        }


        protected override void OnStop()
        {
            var slotReelsGameStateMachine = (ExtendedRespinGameStateMachine<SpinResponseEx>)GameEnvironment.GameStateMachine;
            slotReelsGameStateMachine.EndOfRespins.Exited -= OnRespinEndEntering;
            base.OnStop();
        }

        /// <summary>
        /// During respins, the wait is a WaitImmediatelyStopToStopAction with 2500 and the given
        /// engine component; otherwise it is the base wait-for-stop action.
        /// </summary>
        private AbstractIntervalAction WaitForSlotStop(BaseEngineEventSystemComponent engineComponent)
        {
            if (IsRespinActive)
            {
                return new WaitImmediatelyStopToStopAction(2500, engineComponent);
            }

            return GetWaitForStopAction();
        }


        /// <summary>
        /// Picks the free spin or regular sound model from whether the current spin was a free
        /// spin, and plays the stop sound of reel 0.
        /// </summary>
        public virtual AbstractIntervalAction BuildImmediatelyStopToStopAnimation()
        {
            var soundModel = CurrentResponse.Spin.WasFreeSpin
                ? GameEnvironment.FreeSpinSoundModel
                : GameEnvironment.RegularSpinSoundModel;

            SoundKey stopReelSoundKey = soundModel.GetStopReelSound(0);
            return stopReelSoundKey.Play();

        }

        /// <summary>
        /// Attached to the EndOfRespins Exited event; it clears the respin flag.
        /// </summary>
        private void OnRespinEndEntering()
        {
            IsRespinActive = false;
        }
    }
    /// <summary>
    /// Maps cash values from the response's reSpin data to dynamic icon ids; UpdateDict fills it
    /// and Clear empties it.
    /// </summary>
    public class SilverLionCGValuesIconHolder
    {
        /// <summary>
        /// Icon id for the repeat win amount; chip values take ids from 14 upward.
        /// </summary>
        private const int RepeatWinIconId = 13;
        private const int FirstCoinGrabDynamicIconId = 14;
        private Dictionary<double, int> iconsValues;
        /// <summary>
        /// Rebuilds the table from scratch: repeatWinAmount maps to 13, then each chip value not
        /// yet present takes the next id from 14, in order of appearance. With repeatWinAmount 5
        /// and chips 2, 5, 2, 10, the result is 5→13, 2→14, 10→15. A chip equal to the repeat win
        /// amount keeps id 13.
        /// </summary>
        public void UpdateDict(SpinResponseEx currentResponse)
        {
            iconsValues = new Dictionary<double, int>();
            IJsonToken requestDataToken;

            if (currentResponse is StartGameResponseEx)
            {
                requestDataToken =
                    JsonObject.FromObject(currentResponse.MaasRawResponse)
                        .SelectToken("previousResponse.previousResponse.reSpin");
            }
            else
            {
                requestDataToken =
                    JsonObject.FromObject(currentResponse.MaasRawResponse)
                        .SelectToken("reSpin");
            }

            var repeatWinAmount = requestDataToken.SelectToken("repeatWinAmount").ToObject<double>();

            iconsValues[repeatWinAmount] = RepeatWinIconId;

            IJsonToken chipArray = requestDataToken.SelectToken("chips");
            int dynamicIconId = FirstCoinGrabDynamicIconId;
            foreach (var chipToken in chipArray)
            {
                var value = chipToken.ToObject<double>();
                if (!iconsValues.ContainsKey(value))
                {
                    iconsValues[value] =dynamicIconId;
                    dynamicIconId++;
                }
            }
        }

        public void Clear()
        {
            // Does nothing if UpdateDict has never run, because of the null-conditional call.
            iconsValues?.Clear();
        }

        /// <summary>
        /// Needs UpdateDict to have run at least once; before that the table is null and reading
        /// Keys throws NullReferenceException. After Clear it returns an empty array.
        /// </summary>
        public double[] GetIconsValues()
        {
            return iconsValues.Keys.ToArray();
        }

        /// <summary>
        /// True both before the first UpdateDict and after Clear.
        /// </summary>
        public bool IsEmpty()
        {
            return iconsValues.IsNullOrEmpty();
        }

        /// <summary>
        /// Exact dictionary lookup on the stored double; a value not in the table throws
        /// KeyNotFoundException.
        /// </summary>
        public int GetIconIdByValue(double value)
        {
            return iconsValues[value];
        }
    }
}
