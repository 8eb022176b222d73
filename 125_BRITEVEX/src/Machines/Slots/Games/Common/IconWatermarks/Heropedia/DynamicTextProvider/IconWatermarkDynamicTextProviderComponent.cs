/*
 * Picks random icon positions on the reels for server-supplied watermark values and answers text
 * lookups for those positions. When a PrepareDynamicValuesIconWatermarksPositions message arrives,
 * it stores the values and the reward guid. It then draws one distinct icon from the current spin
 * response for each value and publishes the chosen positions to the detector channel. Position i
 * and value i belong together by index, so both lists are replaced in the same handler. When the
 * state machine enters BeginMakeRequest, the positions are cleared and an empty position list is
 * published, so watermarks disappear before the next request.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EventBus;
using EventBus.Extensions;
using Monosyne;
using Monosyne.Ext;
using SF.Common.Logging;
using BRITEVEX.Machines.Contracts;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
using BRITEVEX.Machines.Slots.Games.Common.Features.Extensions;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common;
using XLog;

namespace BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Heropedia.DynamicTextProvider
{
    public class IconWatermarkDynamicTextProviderComponent : SlotComponentBase, IIconWatermarksDynamicTextProvider
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("IconWatermarks|SingleEngineIconWatermarkDynamicTextProviderComponent");
        
        private readonly IEventBusService _eventBusService;
        private readonly IIconWatermarksReelEngineProxy _iconWatermarksReelEngineProxy;
        private readonly Random _random;
        private readonly List<IDisposable> _subscriptions = new List<IDisposable>();
        
        /// <summary>
        /// Parallel to _watermarksValues: the entry at index i is the reel position that shows
        /// _watermarksValues[i].
        /// </summary>
        private List<ReelLinePositionIconInfo> _watermarksPositions;
        private int[] _watermarksValues;
        private string _applyWatermarksGuid;

        public IconWatermarkDynamicTextProviderComponent(IEventBusService eventBusService, Game game, IIconWatermarksReelEngineProxy iconWatermarksReelEngineProxy)
        {
            _eventBusService = eventBusService;
            _iconWatermarksReelEngineProxy = iconWatermarksReelEngineProxy;
            _random = game.Random;
            _watermarksPositions = new List<ReelLinePositionIconInfo>();
            _watermarksValues = new int[0];
        }
        
        /// <summary>
        /// Finds the first stored position that matches all three indices and uses its list index
        /// to read the paired value. For example, with positions [(0,2,1),(0,4,0)] and values
        /// [50,10], the query (0,4,0) finds index 1 and returns "10". It returns an empty string
        /// when no position matches or when that index falls outside the values array.
        /// </summary>
        public string GetWatermarkValue(int gameFieldIndex, int reelIndex, int lineIndex)
        {
            var reelLinePositionIconInfo = _watermarksPositions.FirstOrDefault(p => p.GameFieldIndex == gameFieldIndex && p.ReelIndex == reelIndex && p.LineIndex == lineIndex);
            if (reelLinePositionIconInfo != null)
            {
                var reelLinePositionIconInfoIndex = _watermarksPositions.IndexOf(reelLinePositionIconInfo);
                if (reelLinePositionIconInfoIndex >= 0 && reelLinePositionIconInfoIndex < _watermarksValues.Length)
                {
                    return _watermarksValues[reelLinePositionIconInfoIndex].ToString();
                }
            }
            
            return string.Empty;
        }
        
        /// <summary>
        /// Null until the first prepare message arrives; after that it holds that message's reward
        /// guid.
        /// </summary>
        public string GetWatermarksGuid => _applyWatermarksGuid;

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // The subscription handle is kept so that OnDispose can release it.
            _subscriptions.Add(_eventBusService.SubscribeDeserializableData<IconWatermarksValuesDto>("BRITEVEX.IconWatermarks", "PrepareDynamicValuesIconWatermarksPositions", OnPrepareDynamicValuesIconWatermarksPositions));
        }

        protected override void OnStart()
        {
            base.OnStart();
            // Subscribed here and removed in OnStop, so clearing only happens while the component
            // is started.
            StateMachine.BeginMakeRequest.Entering += OnIdleFinished;
        }
        
        protected override void OnStop()
        {
            base.OnStop();
            StateMachine.BeginMakeRequest.Entering -= OnIdleFinished;
        }

        protected override void OnDispose()
        {
            _subscriptions.DisposeAll();
            _subscriptions.Clear();
            base.OnDispose();
        }

        private void OnPrepareDynamicValuesIconWatermarksPositions(IconWatermarksValuesDto dto)
        {
            _applyWatermarksGuid = dto.WatermarksRewardGuid;
            _watermarksValues = dto.IconWatermarksValues;
            
            var watermarkIcons = GetSpinResponseIcons();
            var watermarksCount = dto.IconWatermarksValues.Length;
            // A mismatch is only logged and processing continues. The loop below stops when the
            // icons run out, so in that case some values get no position and GetWatermarkValue
            // never returns them.
            if (watermarksCount > watermarkIcons.Count)
            {
                Log.Error(LogCategory.Machine, $"incorrect watermarks count: '{watermarksCount}'");
            }

            var generatedWatermarksPositions = new List<ReelLinePositionIconInfo>();
            // Each picked icon is removed from the candidates, so no icon gets two values. For
            // example, 3 values and 5 icons give three distinct picks. With 0 candidate icons, the
            // list stays empty.
            for (int i = 0; i < watermarksCount && watermarkIcons.Count > 0; i++)
            {
                var randomIconIndex = _random.Next(watermarkIcons.Count);
                generatedWatermarksPositions.Add(watermarkIcons[randomIconIndex]);
                watermarkIcons.RemoveAt(randomIconIndex);
            }
            _watermarksPositions = generatedWatermarksPositions;
            
            SendGeneratedPositionsEvent(_watermarksPositions);
        }

        /// <summary>
        /// Returns a new list that gathers the current response's icons for each game field the
        /// proxy reports as active, in the proxy's order. The caller can remove items from it
        /// without changing the response.
        /// </summary>
        private List<ReelLinePositionIconInfo> GetSpinResponseIcons()
        {
            var activeGameFields = _iconWatermarksReelEngineProxy.GetWasActiveGameFields(CurrentResponse);

            var result = new List<ReelLinePositionIconInfo>();
            foreach (var gameFieldIndex in activeGameFields)
            {
                var icons = CurrentResponse.Icons.Where(o => o.GameFieldIndex == gameFieldIndex).ToList();
                result.AddRange(icons);
            }

            return result;
        }

        /// <summary>
        /// The early return skips a redundant empty publish when nothing is shown. The values and
        /// guid are kept, but with no positions every lookup returns an empty string.
        /// </summary>
        private void OnIdleFinished()
        {
            if (_watermarksPositions.IsNullOrEmpty())
            {
                return;
            }
            _watermarksPositions = new List<ReelLinePositionIconInfo>();
            SendGeneratedPositionsEvent(_watermarksPositions);
        }

        /// <summary>
        /// Copies the game field, reel and line of each position into the DTO array in the same
        /// order. An empty list publishes an empty array, which clears the detector's positions.
        /// </summary>
        private void SendGeneratedPositionsEvent(List<ReelLinePositionIconInfo> watermarksPositions)
        {
            var iconWatermarksReelLinePositionsDto = new IconWatermarksReelLinePositionsDto();
            var iconWatermarksReelLinePositions = new IconWatermarksReelLinePositionsInfo[watermarksPositions.Count];
            for (int i = 0; i < watermarksPositions.Count; i++)
            {
                var newReelLinePosition = new IconWatermarksReelLinePositionsInfo
                {
                    GameFieldIndex = watermarksPositions[i].GameFieldIndex,
                    ReelIndex = watermarksPositions[i].ReelIndex,
                    LineIndex = watermarksPositions[i].LineIndex,
                };
                iconWatermarksReelLinePositions[i] = newReelLinePosition;
            }
            iconWatermarksReelLinePositionsDto.IconWatermarksReelLinePositions = iconWatermarksReelLinePositions;
            
            // HeropediaIconWatermarkRandomDetectorComponent subscribes to this channel and event
            // name and replaces its positions with this array.
            _eventBusService.SerializeAndPublish("BRITEVEX.IconWatermarks", "UpdateIconWatermarksDetectorReelLinePositions", iconWatermarksReelLinePositionsDto);
        }
    }
}
