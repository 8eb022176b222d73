/*
 * Decides whether a watermark is drawn at a reel cell, either from published view-reel positions
 * or from random buckets for fake-reel cells. The view-reel positions arrive on
 * UpdateIconWatermarksDetectorReelLinePositions and replace the stored array wholesale. The
 * fake-reel buckets are redrawn on each UpdateWatermarksFakeReelsProbability message. A cell with
 * a negative line id counts as a fake-reel cell, and its enum index is reduced modulo 101 to pick
 * a bucket.
 */
using System;
using System.Collections.Generic;
using EventBus;
using EventBus.Extensions;
using Monosyne.Ext;
using BRITEVEX.Machines.Contracts;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Detectors;

namespace BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Heropedia
{
    public class HeropediaIconWatermarkRandomDetectorComponent : SlotComponentBase, IIconWatermarksDetector
    {
        public string Type => "ByRandomPosition";
        
        /// <summary>
        /// Bucket count for fake-reel cells: enum indices map to buckets 0 through 100.
        /// </summary>
        private const int RandomFakeIconsThreshold = 101;
        private readonly IEventBusService _eventBusService;
        private readonly Random _random;
        private readonly List<IDisposable> _subscriptions = new List<IDisposable>();
        
        /// <summary>
        /// Starts empty, so no view-reel cell shows a watermark until positions are published.
        /// </summary>
        private IconWatermarksReelLinePositionsInfo[] _watermarksPositions;
        /// <summary>
        /// A bucket shows watermarks only when it is present as a key.
        /// </summary>
        private Dictionary<uint, bool> _fakeIconsWatermarks;

        public HeropediaIconWatermarkRandomDetectorComponent(IEventBusService eventBusService, Monosyne.Game game)
        {
            _eventBusService = eventBusService;
            _random = game.Random;
            _watermarksPositions = new IconWatermarksReelLinePositionsInfo[0];
            _fakeIconsWatermarks = new Dictionary<uint, bool>();
        }
        
        /// <summary>
        /// The fake-reel check runs first. Its result short-circuits the view-reel scan only when
        /// it returns true.
        /// </summary>
        public bool ShouldRenderWatermark(string watermarkKey, int reelEngineId, int reelId, int lineId, int iconId, uint enumIndex = 0)
        {
            return ShouldRenderWatermarkOnFakeReels(lineId, enumIndex) || ShouldRenderWatermarkOnViewReels(reelEngineId, reelId, lineId);
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            _subscriptions.Add(_eventBusService.SubscribeDeserializableData<IconWatermarksReelLinePositionsDto>("BRITEVEX.IconWatermarks", "UpdateIconWatermarksDetectorReelLinePositions", OnUpdateRandomIconPositions));
            _subscriptions.Add(_eventBusService.SubscribeDeserializableData<WatermarksFakeReelsProbabilityDto>("BRITEVEX.IconWatermarks", "UpdateWatermarksFakeReelsProbability", OnUpdateWatermarksFakeReelsProbability));
        }
        

        protected override void OnDispose()
        {
            _subscriptions.DisposeAll();
            _subscriptions.Clear();
            base.OnDispose();
        }

        /// <summary>
        /// Linear scan in which reelEngineId is compared with the stored game field index. Returns
        /// true on the first position that matches the game field, line and reel.
        /// </summary>
        private bool ShouldRenderWatermarkOnViewReels(int reelEngineId, int reelId, int lineId)
        {
            foreach (var watermarksPosition in _watermarksPositions)
            {
                if (watermarksPosition.GameFieldIndex == reelEngineId && 
                    watermarksPosition.LineIndex == lineId && 
                    watermarksPosition.ReelIndex == reelId)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Only cells with a negative lineId are treated as fake-reel cells; for any other line
        /// this check returns false. For example, enumIndex 205 gives 205 % 101 = 3, so the cell is
        /// watermarked if bucket 3 was drawn.
        /// </summary>
        private bool ShouldRenderWatermarkOnFakeReels(int lineId, uint enumIndex)
        {
            if (lineId >= 0)
            {
                return false;
            }

            var reelSegmentRandomValue = enumIndex % RandomFakeIconsThreshold;
            return _fakeIconsWatermarks.ContainsKey(reelSegmentRandomValue);
        }
        
        private void OnUpdateRandomIconPositions(IconWatermarksReelLinePositionsDto dto)
        {
            _watermarksPositions = dto.IconWatermarksReelLinePositions;
        }
        
        private void OnUpdateWatermarksFakeReelsProbability(WatermarksFakeReelsProbabilityDto dto)
        {
            // A new dictionary is built, so buckets drawn under an earlier probability do not
            // carry over.
            _fakeIconsWatermarks = new Dictionary<uint, bool>();
            for (uint i = 0; i < RandomFakeIconsThreshold; ++i)
            {
                // Each bucket is drawn independently. Because NextDouble lies in [0, 1), a
                // probability of 0 selects no bucket and a probability of 1 or more selects all
                // 101. A probability of 0.2 selects about 20 on average.
                if (_random.NextDouble() < dto.fakeReelsProbavility)
                {
                    _fakeIconsWatermarks[i] = true;
                }
            }
        }
    }
}
