/*
 * Builds and plays the per-field display of the free-spin game fields. The data builder reads the
 * GOLDEN_ICONS and PROGRESSIVE_FEATURE states of the current and previous spin responses into one
 * OpenSesameGameFieldData per free-spin field. It wraps them in a DTO that serves as both model
 * and view. The action source maps "Start Set" and "Stop Set" to animations. Start initializes
 * switchers and golden icon states once, then updates counters, win text and gold state. Stop
 * returns nodes to "default" and clears the initialized flag, so the next Start initializes again.
 */
using Newtonsoft.Json;
using BRITEVEX.AnimationActions.StateMachine;
using BRITEVEX.AnimationActions.Text;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Detectors;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.TextValueFormatter.Contracts;
using BRITEVEX.TextValueFormatter.Implementation;
using System;
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Networking.Model;
using XLog;
using Linq.Extras;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;

namespace BRITEVEX.Machines.Games.Game466.Slot.OpenSesameFreeSpinsFeature.GameFields
{
    /// <summary>
    /// Values for one field in one spin. PreviousWinValue and WinValue are the start and end of the
    /// win counter animation, and GoldenIcons holds icon ids parsed from the GOLDEN_ICONS JSON.
    /// </summary>
    public class OpenSesameGameFieldData
    {
        public double WinValue;
        public double PreviousWinValue;
        public int FsCount;
        public IReadOnlyList<int> GoldenIcons;
        public bool IsActive;
    }

    public class OpenSesameGameFieldsFeatureActionSource : FeatureActionSourceBase
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(OpenSesameGameFieldsFeatureActionSource));

        /// <summary>
        /// Set only when InitializeGameFields gets through every field and icon without an early
        /// return, and cleared by StopFeature.
        /// </summary>
        private bool _isInitialized;
        private readonly int _gameFieldsCount;
        private readonly List<ControlNode> _gameFieldsSwitchers;
        /// <summary>
        /// One row per free-spin field and three columns per field. OnInitialize fills it for
        /// _gameFieldsCount rows, so that count must not exceed
        /// OpenSesameConstants.FsGameFields.Length.
        /// </summary>
        private readonly ControlNode[,] _gameFieldsWildIcons;
        private readonly IValueFormatter _valueFormatter;

        public OpenSesameGameFieldsFeatureActionSource(int gameFieldsCount)
        {
            _gameFieldsCount = gameFieldsCount;
            _gameFieldsSwitchers = new List<ControlNode>();
            _gameFieldsWildIcons = new ControlNode[OpenSesameConstants.FsGameFields.Length, 3];
            _valueFormatter = new FloorDecimalRangeFormatter();
        }

        /// <summary>
        /// Must run before any Start Set, because the animations index the switcher list and the
        /// icon grid by field.
        /// </summary>
        protected override void OnInitialize(IFeatureInitializeContext featureInitializeContext)
        {
            for (var gameFieldIndex = 0; gameFieldIndex < _gameFieldsCount; gameFieldIndex++)
            {
                _gameFieldsSwitchers.Add(featureInitializeContext.RootScene.FindById<ControlNode>("slot_ui_" + gameFieldIndex));
                for (var iconIndex = 0; iconIndex < 3; iconIndex++)//reel wild count - 3 
                {
                    _gameFieldsWildIcons[gameFieldIndex, iconIndex] = featureInitializeContext.RootScene.FindById<ControlNode>("reel_" + gameFieldIndex + "_icon_" + iconIndex);
                }
            }
        }

        protected override Dictionary<string, Func<IFeatureBuilderViewInfo, IActionFeatureContext, AbstractIntervalAction>> FillAnimationSets()
        {
            return new Dictionary<string, Func<IFeatureBuilderViewInfo, IActionFeatureContext, AbstractIntervalAction>>
            {
                {"Start Set", StartFeature },
                {"Stop Set", StopFeature }
            };
        }

        /// <summary>
        /// Initialization and update actions go into the same parallel builder, so on the first
        /// Start they play together.
        /// </summary>
        private AbstractIntervalAction StartFeature(IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext actionFeatureContext)
        {
            var featureDto = (OpenSesameGameFieldsFeatureDto)featureBuilderViewInfo.CurrentFeatureViewDto;
            var actionBuilder = ParallelActionBuilder.CreateActionBuilder();

            if (featureDto == null)
            {
                Log.Error("dto is null");
                return new EmptyIntervalAction(0f);
            }

            if (!_isInitialized)
            {
                Log.Warn("Is not initialized");
                InitializeGameFields(actionBuilder, featureDto);
            }

            // Checked again because InitializeGameFields sets the flag only on success. After an
            // early return, only the already queued "red" and icon actions play, the update is
            // skipped, and the next Start retries.
            if (_isInitialized)
            {
                actionBuilder.Add(UpdateGameFields(featureDto));
            }

            return actionBuilder.Build();
        }

        /// <summary>
        /// Every switcher is set to "red" before the data is checked. The n-th golden icon id of a
        /// field goes to wild icon node n with state "icon_{id+20}": golden ids [2,5] on field 0
        /// put node [0,0] in "icon_22" and node [0,1] in "icon_25". A null field, an empty icon
        /// list or a missing node logs an error and returns with the flag still false. At most
        /// three golden icons per field fit the grid.
        /// </summary>
        private void InitializeGameFields(IActionBuilder actionBuilder, OpenSesameGameFieldsFeatureDto dto)
        {
            foreach (var gameFieldsSwitcher in _gameFieldsSwitchers)
            {
                actionBuilder.Add(new ChangeStateAction("red", () => gameFieldsSwitcher.StateMachine));
            }
            if (dto.GameFieldsData.IsNullOrEmpty())
            {
                Log.Error("dto.GameFieldsData is null or empty");
                return;
            }
            for (int gameFieldIndex = 0; gameFieldIndex < dto.GameFieldsData.Count; gameFieldIndex++)
            {
                var gameFieldData = dto.GameFieldsData[gameFieldIndex];
                if (gameFieldData == null)
                {
                    Log.Error(string.Format("gameFieldsData of gameFieldIndex:{0} is null", gameFieldIndex));
                    return;
                }
                if (gameFieldData.GoldenIcons.IsNullOrEmpty())
                {
                    Log.Error(string.Format("gameFieldsData.GoldenIcons of gameFieldIndex:{0} is null or empty", gameFieldIndex));
                    return;
                }
                for (int goldenIconIndex = 0; goldenIconIndex < gameFieldData.GoldenIcons.Count; goldenIconIndex++)
                {
                    int iconIndex = gameFieldData.GoldenIcons[goldenIconIndex];
                    if (_gameFieldsWildIcons == null)
                    {
                        Log.Error("_gameFieldsWildIcons is null");
                        return;
                    }
                    var iconNode = _gameFieldsWildIcons[gameFieldIndex, goldenIconIndex];
                    if (iconNode == null)
                    {
                        Log.Error(string.Format("_gameFieldsWildIcons[{0}, {1}] is null", gameFieldIndex, goldenIconIndex));
                        return;
                    }
                    actionBuilder.Add(new ChangeStateAction(string.Format("icon_{0}", iconIndex + 20), () => iconNode.StateMachine));
                }
            }
            _isInitialized = true;
        }

        /// <summary>
        /// Walks fields 0 to _gameFieldsCount-1, so GameFieldsData needs at least that many
        /// entries, and skips null entries.
        /// </summary>
        private AbstractIntervalAction UpdateGameFields(OpenSesameGameFieldsFeatureDto featureDto)
        {
            var actionBuilder = ParallelActionBuilder.CreateActionBuilder();

            for (int gameFieldIndex = 0; gameFieldIndex < _gameFieldsCount; gameFieldIndex++)
            {
                // A copy of the loop counter, so the gold state lambda captures this field's index
                // and not the counter's final value.
                int currentGameFieldIndex = gameFieldIndex;
                if (featureDto.GameFieldsData[currentGameFieldIndex] == null)
                {
                    continue;
                }
                // A count of zero or less shows an empty text instead of "0".
                var fsCount = featureDto.GameFieldsData[currentGameFieldIndex].FsCount > 0 ?
                    featureDto.GameFieldsData[currentGameFieldIndex].FsCount.ToString() : string.Empty;
                // Active fields write to the "_gold" text nodes, for example "txt_fs_counter_gold"
                // instead of "txt_fs_counter".
                var gameSuffix = featureDto.GameFieldsData[currentGameFieldIndex].IsActive ? "_gold" : string.Empty;

                BitmapTextNode fsCounterTxt = _gameFieldsSwitchers[gameFieldIndex].FindById<BitmapTextNode>("txt_fs_counter" + gameSuffix);
                BitmapTextNode totalWinCounterTxt = _gameFieldsSwitchers[gameFieldIndex].FindById<BitmapTextNode>("txt_total_win" + gameSuffix);
                actionBuilder.Add(
                    new ChangeTextAction(
                        fsCount,
                        () => fsCounterTxt, true));
                // Counts the total win text from PreviousWinValue up to WinValue, formatted by the
                // floor decimal range formatter.
                actionBuilder.Add(new AnimateTextProgressAction(totalWinCounterTxt,
                    featureDto.GameFieldsData[currentGameFieldIndex].PreviousWinValue, featureDto.GameFieldsData[currentGameFieldIndex].WinValue,
                    500f, _valueFormatter, false, false, true));

                if (featureDto.GameFieldsData[currentGameFieldIndex].IsActive)
                {
                    actionBuilder.Add(new ChangeStateAction("gold", () => _gameFieldsSwitchers[currentGameFieldIndex].StateMachine));
                }
            }

            return actionBuilder.Build();
        }

        /// <summary>
        /// Resets every switcher and every wild icon node to "default". Clearing _isInitialized
        /// makes the next Start Set run InitializeGameFields again.
        /// </summary>
        private AbstractIntervalAction StopFeature(IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext actionFeatureContext)
        {
            var actionBuilder = ParallelActionBuilder.CreateActionBuilder();

            foreach (var gameFieldsSwitcher in _gameFieldsSwitchers)
            {
                actionBuilder.Add(new ChangeStateAction("default", () => gameFieldsSwitcher.StateMachine));
            }
            foreach (var icon in _gameFieldsWildIcons)
            {
                actionBuilder.Add(new ChangeStateAction("default", () => icon.StateMachine));
            }
            _isInitialized = false;

            return actionBuilder.Build();
        }
    }

    public class OpenSesameGameFieldsFeatureDataBuilder : FeatureDataBuilderBase
    {
        public override IFeatureModelDto CustomCalculateModelDto(IResponseFeatureContext featureContext)
        {
            return new OpenSesameGameFieldsFeatureDto(GetGameFieldsData(featureContext));
        }

        /// <summary>
        /// Holds one slot per free-spin field. With no GOLDEN_ICONS states the array is returned
        /// full of nulls, which UpdateGameFields skips and InitializeGameFields stops at. Otherwise
        /// entry i of the GOLDEN_ICONS array and of each filtered PROGRESSIVE_FEATURE array is read
        /// as field i. Each array therefore needs at least FsGameFields.Length entries.
        /// </summary>
        private OpenSesameGameFieldData[] GetGameFieldsData(IResponseFeatureContext featureContext)
        {
            OpenSesameGameFieldData[] gameFieldsData = new OpenSesameGameFieldData[OpenSesameConstants.FsGameFields.Length];
            NreFeatureState[] goldenIconsFeatures =
                featureContext.CurrentResponse.GetFeatureStates("GOLDEN_ICONS");
            if (goldenIconsFeatures.Length == 0)
            {
                return gameFieldsData;
            }
            // Keeps only feature ids 1 to FsGameFields.Length, leaving out id 0.
            NreFeatureState[] curGameFieldsFeatures = featureContext.CurrentResponse
                .GetFeatureStates("PROGRESSIVE_FEATURE").Where(
                    s => s.FeatureId > 0 && s.FeatureId <= OpenSesameConstants.FsGameFields.Length).ToArray();
            // Without a previous response the previous win equals the current one, so the counter
            // shows the value without counting up.
            NreFeatureState[] preGameFieldsFeatures = curGameFieldsFeatures;

            if (featureContext.PreviousResponse != null)
            {
                preGameFieldsFeatures = featureContext.PreviousResponse
                    .GetFeatureStates("PROGRESSIVE_FEATURE").Where(
                        s => s.FeatureId > 0 && s.FeatureId <= OpenSesameConstants.FsGameFields.Length).ToArray();
            }
            for (var gameFieldIndex = 0; gameFieldIndex < gameFieldsData.Length; gameFieldIndex++)
            {
                var goldenIcons = GetGoldenIcons(goldenIconsFeatures[gameFieldIndex]);
                var gameFieldTotalWin = GetGameFieldTotalWin(curGameFieldsFeatures[gameFieldIndex]);
                var prevGameFieldTotalWin = GetGameFieldTotalWin(preGameFieldsFeatures[gameFieldIndex]);
                var gameFieldFsCount = GetGameFieldFsCount(featureContext, gameFieldIndex);
                var gameFieldActivityState = GetGameFieldActivityState(featureContext, gameFieldIndex);

                gameFieldsData[gameFieldIndex] = new OpenSesameGameFieldData
                {
                    GoldenIcons = goldenIcons,
                    WinValue = gameFieldTotalWin,
                    FsCount = gameFieldFsCount,
                    IsActive = gameFieldActivityState,
                    PreviousWinValue = prevGameFieldTotalWin,
                };
            }
            return gameFieldsData;
        }

        /// <summary>
        /// Progressive ids are the field index plus one, because id 0 is read as the regular field
        /// in GetGameFieldActivityState. Remaining spins are size minus state: size 8 and state 3
        /// give 5.
        /// </summary>
        private static int GetGameFieldFsCount(IResponseFeatureContext featureContext, int currentGameField)
        {
            int gameFieldProgressSize = featureContext.CurrentResponse.Progressive.GetProgressSize(currentGameField + 1);
            int gameFieldProgressState = featureContext.CurrentResponse.Progressive.GetProgressState(currentGameField + 1);
            int gameFieldFsCount = gameFieldProgressSize - gameFieldProgressState;
            return gameFieldFsCount;
        }

        /// <summary>
        /// Once the regular field's progress (id 0) reaches its size, every field reports active.
        /// Otherwise only the field whose 0-based index equals FreeSpinModeId is active.
        /// </summary>
        private static bool GetGameFieldActivityState(IResponseFeatureContext featureContext, int currentGameField)
        {
            var regularGameFieldPrizePoolValue = featureContext.CurrentResponse.Progressive.GetProgressSize(0);
            if (featureContext.CurrentResponse.Progressive.GetProgressState(0) >= regularGameFieldPrizePoolValue)
            {
                return true;
            }
            return featureContext.CurrentResponse.FreeSpinModeId == currentGameField;
        }

        private static double GetGameFieldTotalWin(NreFeatureState gameFieldFeatureState)
        {
            return gameFieldFeatureState.GetFeatureStateValue<double>(
                "PRIZE_POOL",
                Convert.ToDouble);
        }

        /// <summary>
        /// Parses the first value of the state as a JSON list of ints: "[1,4]" becomes [1, 4]. A
        /// state with no values makes First throw.
        /// </summary>
        private static List<int> GetGoldenIcons(NreFeatureState goldenIconsFeatureState)
        {
            return JsonConvert.DeserializeObject<List<int>>(goldenIconsFeatureState.Values.First().value.ToString());
        }

        /// <summary>
        /// The model DTO is also the view DTO, so the cast returns the same instance.
        /// </summary>
        public override IFeatureViewDto CustomCalculateViewDto(IFeatureModelDto featureModelDto)
        {
            return (OpenSesameGameFieldsFeatureDto) featureModelDto;
        }
    }
    public class OpenSesameGameFieldsFeatureDto : IFeatureModelDto, IFeatureViewDto
    {
        public readonly IReadOnlyList<OpenSesameGameFieldData> GameFieldsData;

        public OpenSesameGameFieldsFeatureDto(IReadOnlyList<OpenSesameGameFieldData> gameFieldsData)
        {
            GameFieldsData = gameFieldsData;
        }
    }

    public class OpenSesameGameFieldsFeatureSet : FeatureSetBase
    {
        public override string Id
        {
            get
            {
                return "OpenSesameFsGameFieldsFeatureId";
            }
        }

        private readonly int _gameFieldsCount;

        public OpenSesameGameFieldsFeatureSet(int gameFieldsCount)
        {
            _gameFieldsCount = gameFieldsCount;
        }

        /// <summary>
        /// The feature triggers when any one of the three detectors matches.
        /// </summary>
        protected override FeatureDetectorBase CreateFeatureDetector()
        {
            return new CompositeFeatureDetector(
                    new FeatureDetectorBase[]
                    {
                        new IsFreeSpinsFeatureDetector(),
                        new StartSlotFeatureDetector(),
                        new WasFreeSpinsLastRoundDetector()
                    },
                    ConditionMode.Or);
        }

        protected override FeatureDataBuilderBase CreateFeatureDataBuilder()
        {
            return new OpenSesameGameFieldsFeatureDataBuilder();
        }

        /// <summary>
        /// Passes on the field count given to the constructor, which sizes the node lookups in
        /// OnInitialize.
        /// </summary>
        protected override FeatureActionSourceBase CreateFeatureActionSource()
        {
            return new OpenSesameGameFieldsFeatureActionSource(_gameFieldsCount);
        }
    }
}
