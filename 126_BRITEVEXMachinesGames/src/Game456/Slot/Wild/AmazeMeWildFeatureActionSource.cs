/*
 * Builds the animations of the wild replacement feature from an AmazeMeWildFeatureDto under three
 * set names. "Replace Set" plays each replaced icon's animation, waits for it to finish, then
 * redraws the cell as the wild icon. "Anim Set" replays the wild animation only on entries flagged
 * InCombination. "Reset Set" redraws every cell as wild with no animation. OnInitialize must run
 * first, because every set looks up the stored reel engines by GameFieldIndex. Each set returns a
 * zero-length action when the replacement list is null or empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Linq.Extras;
using Monosyne.Actions.Interval;
using ReelsEngine;
using BRITEVEX.AnimationActions;
using BRITEVEX.Machines.Slots.Components.Actions;
using BRITEVEX.Machines.Slots.Games.Common.Actions;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Winlines;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.MultiEngine;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;

namespace BRITEVEX.Machines.Games.Game456.Slot.Wild
{
    public class AmazeMeWildFeatureActionSource : FeatureActionSourceBase
    {
        /// <summary>
        /// One reel engine per game field, looked up by GameFieldIndex; it stays null until
        /// OnInitialize runs.
        /// </summary>
        private IReadOnlyList<ReelEngine> _reelEngines;
        
        protected override Dictionary<string, Func<IFeatureBuilderViewInfo, IActionFeatureContext, AbstractIntervalAction>> FillAnimationSets()
        {
            return new Dictionary<string, Func<IFeatureBuilderViewInfo, IActionFeatureContext, AbstractIntervalAction>>
            {
                { "Replace Set", ReplaceFunc },
                { "Anim Set", AnimFunc },
                { "Reset Set", ResetFunc }
            };
        }
        
        protected override void OnInitialize(IFeatureInitializeContext featureInitializeContext)
        {
            // Throws InvalidCastException unless the context is a
            // MultiEngineFeatureInitializeContext.
            var initializeContext = (MultiEngineFeatureInitializeContext)featureInitializeContext;
            _reelEngines = initializeContext.ReelEngines;
        }
        
        private AbstractIntervalAction ReplaceFunc(
            IFeatureBuilderViewInfo featureBuilderViewInfo,
            IActionFeatureContext featureContext)
        {
            // The view dto must be an AmazeMeWildFeatureDto; AmazeMeWildFeatureDataBuilder returns
            // that same object as both model and view.
            var dto = (AmazeMeWildFeatureDto)featureBuilderViewInfo.CurrentFeatureViewDto;
            
            if (!dto.IconReplacementInfo.IsNullOrEmpty())
                return TransformWildsAnimation(dto);

            return new EmptyIntervalAction(0);
        }
        
        private AbstractIntervalAction AnimFunc(
            IFeatureBuilderViewInfo featureBuilderViewInfo,
            IActionFeatureContext featureContext)
        {
            var dto = (AmazeMeWildFeatureDto)featureBuilderViewInfo.CurrentFeatureViewDto;
            
            if (!dto.IconReplacementInfo.IsNullOrEmpty())
                return WildsAnimation(dto);

            return new EmptyIntervalAction(0);
        }
        
        private AbstractIntervalAction ResetFunc(
            IFeatureBuilderViewInfo featureBuilderViewInfo,
            IActionFeatureContext featureContext)
        {
            var dto = (AmazeMeWildFeatureDto)featureBuilderViewInfo.CurrentFeatureViewDto;
            
            if (!dto.IconReplacementInfo.IsNullOrEmpty())
                return ReplaceIconsAnimation(dto);

            return new EmptyIntervalAction(0);
        }

        private AbstractIntervalAction TransformWildsAnimation(AmazeMeWildFeatureDto dto)
        {
            // All entries run in parallel, one action per replaced cell.
            return ParallelActionBuilder.CreateActionBuilder()
                .AddActions(dto.IconReplacementInfo.Select(AppearWildAnimation).ToArray())
                .Build();
        }

        private AbstractIntervalAction AppearWildAnimation(AmazeMeReplaceIconInfo iconInfo)
        {
            var reelEngine = _reelEngines[iconInfo.GameFieldIndex];
            
            // The steps start, wait, redraw and stop run as one series. The redraw comes after the
            // wait, so the cell turns wild only once the transform animation has played.
            return new QuickSeriesAction(
                new StartIconAnimationAction(
                    reelEngine,
                    iconInfo.ReelIndex, 
                    iconInfo.LineIndex),
                
                WaitIconAnimation(reelEngine, iconInfo.ToIcon),
                
                ChangeReelIconDrawIdAction(iconInfo),
                
                new StopIconAnimationAction(
                    reelEngine,
                    iconInfo.ReelIndex, 
                    iconInfo.LineIndex));
        }

        private AbstractIntervalAction WildsAnimation(AmazeMeWildFeatureDto dto)
        {
            return ParallelActionBuilder.CreateActionBuilder()
                .AddActions(dto.IconReplacementInfo
                    .Where(i => i.InCombination)
                    .Select(WildAnimation).ToArray())
                .Build();
        }

        private AbstractIntervalAction WildAnimation(AmazeMeReplaceIconInfo iconInfo)
        {
            var reelEngine = _reelEngines[iconInfo.GameFieldIndex];
            
            return new QuickSeriesAction(
                new StartIconAnimationAction(
                    reelEngine,
                    iconInfo.ReelIndex, 
                    iconInfo.LineIndex),
                
                WaitIconAnimation(reelEngine, AmazeMeConstants.WildIconId),

                new StopIconAnimationAction(
                    reelEngine,
                    iconInfo.ReelIndex, 
                    iconInfo.LineIndex));
        }
        
        private AbstractIntervalAction WaitIconAnimation(
            ReelEngine reelEngine,
            int iconId)
        {
            // The duration is read when the action is built, not when it runs.
            return new DelayAction(
                new GetIconAnimationDurationCommand(reelEngine, iconId).GetCommandResult());
        }

        private AbstractIntervalAction ReplaceIconsAnimation(AmazeMeWildFeatureDto dto)
        {
            return ParallelActionBuilder.CreateActionBuilder()
                .AddActions(dto.IconReplacementInfo.Select(ChangeReelIconDrawIdAction).ToArray())
                .Build();
        }

        private AbstractIntervalAction ChangeReelIconDrawIdAction(AmazeMeReplaceIconInfo iconInfo)
        {
            // Always draws WildIconId at the entry's reel and line, whatever its ToIcon is. Reset
            // Set reuses this method so the cells end up wild without any animation.
            return new ChangeReelIconDrawIdAction(
                _reelEngines[iconInfo.GameFieldIndex],
                AmazeMeConstants.WildIconId,
                iconInfo.ReelIndex,
                iconInfo.LineIndex);
        }
        
    }
}
