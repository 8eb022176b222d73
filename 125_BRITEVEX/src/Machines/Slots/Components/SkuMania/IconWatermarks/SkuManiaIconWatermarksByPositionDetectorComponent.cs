/*
 * Decides per icon whether a SkuMania watermark is drawn, and only in the Regular slot state.
 * Icons found in the current response are matched against grid positions pushed over the event
 * bus. Other icons, on fake reels, are matched against per-reel sets of values from 0 to 99 built
 * from pushed probabilities. These sets are reassigned among reels each time the state machine
 * enters MakeRequest. Subscriptions and the MakeRequest handler are set up only when activation is
 * enabled. A Disabled event empties both tables and disposes the subscriptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EventBus;
using EventBus.Serializable;
using Linq.Extras;
using Monosyne.Ext;
using BRITEVEX.Machines.Contracts;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
using XLog;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Detectors;

namespace BRITEVEX.Machines.Slots.Components.SkuMania.IconWatermarks
{
    public class SkuManiaIconWatermarksByPositionDetectorComponent : SlotComponentBase, IIconWatermarksDetector
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(SkuManiaIconWatermarksByPositionDetectorComponent));

        /// <summary>
        /// Fake-reel values span 0 to 99. The enumIndex is reduced modulo this value, and a
        /// probability p asks for round(100 * p) values.
        /// </summary>
        private const int RandomFakeIconsThreshold = 100;
        /// <summary>
        /// Minimum spacing rule: a picked value must be greater than 4 and must differ from every
        /// other pick by more than 4.
        /// </summary>
        private const int IconsBetweenWatermarks = 4;

        private readonly IEventBusService _eventBusService;
        private readonly ISkuManiaActivation _skuManiaActivation;

        private readonly List<IDisposable> _subscriptions = new List<IDisposable>();

        /// <summary>
        /// Stays null until the first positions update. Positions are row-major: lineIndex *
        /// reelsCount + reelIndex.
        /// </summary>
        private int[] _positions;
        private readonly Random _random;
        /// <summary>
        /// Holds one sorted array per fake reel, indexed by reel id.
        /// </summary>
        private int[][] _fakeIconsWatermarks;
        public string Type { get; } = "skuMania_detectorByPosition";

        public SkuManiaIconWatermarksByPositionDetectorComponent(IEventBusService eventBusService, ISkuManiaActivation skuManiaActivation)
        {
            _eventBusService = eventBusService;
            _skuManiaActivation = skuManiaActivation;
            _random = new Random();
            _fakeIconsWatermarks = Array.Empty<int[]>();
        }

        public bool ShouldRenderWatermark(string watermarkKey, int reelEngineId, int reelId, int lineId, int iconId, uint enumIndex)
        {
            if (GameEnvironment.SlotState.State != SlotState.Regular)
                return false;

            return IsIconValid(reelEngineId, reelId, lineId, enumIndex);
        }

        protected override void OnStart()
        {
            base.OnStart();
            if (_skuManiaActivation.IsEnabled)
                StateMachine.MakeRequest.Entering += ShuffleFakeIconsWatermarks;
        }

        protected override void OnStop()
        {
            Unsubscribe();
            base.OnStop();
        }

        private void Unsubscribe()
        {
            // Runs both from OnStop and from DisableSkuMania, so it may execute twice.
            StateMachine.MakeRequest.Entering -= ShuffleFakeIconsWatermarks;
        }

        private void ShuffleFakeIconsWatermarks()
        {
            // Permutes whole arrays among reel indexes. The values inside each reel's array stay
            // unchanged.
            _fakeIconsWatermarks?.Shuffle(_random);
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            if (_skuManiaActivation.IsEnabled)
            {
                _subscriptions.Add(_eventBusService.SubscribeDeserializableData<IconWatermarksPositionsDto>("BRITEVEX.IconWatermarks", "UpdateIconWatermarksDetectorIconPositions", OnUpdateIconPositions));
                _subscriptions.Add(_eventBusService.SubscribeDeserializableData<SkuManiaUpdateIconProbabilityDto>("BRITEVEX.Machines.SkuMania", "SkuManiaUpdateIconProbability", SetMedianBetIconProbability));

                _skuManiaActivation.Disabled += DisableSkuMania;
            }
        }

        private void DisableSkuMania()
        {
            Unsubscribe();
            // After these two arrays are emptied, neither the position check nor the fake-reel
            // check can return true.
            _fakeIconsWatermarks = Array.Empty<int[]>();
            _positions = Array.Empty<int>();

            _subscriptions.DisposeAll();
            // Disposed and cleared here so OnDispose does not dispose the same subscriptions
            // again.
            _subscriptions.Clear();
        }

        protected override void OnDispose()
        {
            _skuManiaActivation.Disabled -= DisableSkuMania;
            _subscriptions.DisposeAll();
            base.OnDispose();
        }

        private bool IsIconValid(int reelEngineId, int reelId, int lineId, uint enumIndex)
        {
            // An icon with no matching game field, line and reel in the response is treated as a
            // fake-reel icon.
            ReelLinePositionIconInfo icon = CurrentResponse.Icons.FirstOrDefault(i => i.GameFieldIndex == reelEngineId && i.LineIndex == lineId && i.ReelIndex == reelId);

            if (icon != null)
                return IsIconViewReelValid(icon, CurrentResponse.Icons);

            return IsValidForFakeReel(reelId, enumIndex);
        }

        private bool IsIconViewReelValid(IIconLocation icon, IReadOnlyList<ReelLinePositionIconInfo> icons)
        {
            var reelsCount = icons.Max(i => i.ReelIndex) + 1;
            var position = icon.LineIndex * reelsCount + icon.ReelIndex;
            // Until the positions update arrives, _positions is null and no position matches.
            return _positions != null && _positions.Contains(position);
        }

        private bool IsValidForFakeReel(int reelId, uint enumIndex)
        {
            // Example: an enumIndex of 1234 becomes 34, and the icon is valid only if that reel's
            // array contains 34. Reel ids past the array length are always invalid.
            return reelId < _fakeIconsWatermarks.Length && _fakeIconsWatermarks[reelId].Contains((int) enumIndex % RandomFakeIconsThreshold);
        }

        private void OnUpdateIconPositions(IconWatermarksPositionsDto data)
        {
            // Replaces the whole position set rather than merging with it.
            _positions = data.IconWatermarksPositions.Select(w => w.Position).ToArray();
            Log.Info("SkuMania spin position updated with " + string.Join(",", _positions));
        }

        private void SetMedianBetIconProbability(SkuManiaUpdateIconProbabilityDto data)
        {
            // Builds one array per reel, in the order of FakeReelsProbability.
            _fakeIconsWatermarks = data.FakeReelsProbability.Select(GetFakeIconsWatermarksForReel).ToArray();
        }

        /// <summary>
        /// Example: probability 0.1 asks for 10 values. The loop stops early once no value
        /// satisfies the spacing rule. At most 19 values can coexist (for example 5, 10, ..., 95),
        /// so higher probabilities do not add more.
        /// </summary>
        private int[] GetFakeIconsWatermarksForReel(float probability)
        {
            var fakeIconsWatermarksCount = Math.Round(RandomFakeIconsThreshold * probability);
            var list = new List<int>();

            for (var i = 0; i < fakeIconsWatermarksCount; i++)
            {
                var position = GetFakeReelPosition(list);
                if (position < 0)
                    break;

                list.Add(position);
            }

            list.Sort();
            return list.ToArray();
        }

        private int GetFakeReelPosition(List<int> list)
        {
            // Each call shuffles a fresh 0 to 99 range and returns the first value that passes
            // PositionIsValid. It returns -1 when none pass.
            var numbers = Enumerable.Range(0, RandomFakeIconsThreshold).ToList();
            numbers.Shuffle(_random);
            var queue = numbers.ToQueue();

            do
            {
                var position = queue.Dequeue();

                if (PositionIsValid(position, list))
                    return position;

            } while (!queue.IsNullOrEmpty());

            return -1;
        }

        private static bool PositionIsValid(int position, List<int> list)
        {
            // Example: values 0 to 4 are never allowed, and with 20 already picked, 16 to 24 are
            // rejected.
            return position > IconsBetweenWatermarks &&
                   list.All(p => Math.Abs(p - position) > IconsBetweenWatermarks);
        }
    }
}
