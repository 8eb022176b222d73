/*
 * Builds the win-line presentation in which each winning cell gets a temporary frame entity for
 * the length of its icon animation, while the node holding the reels is dimmed behind the wins.
 * OnInitialize finds that node and stores its colour. The all-lines and single-line build methods
 * put a dim step before their frames, and ClearWinLineFunc restores the stored colour. The
 * _isFadeInAdded flag is shared by all of these and switches when a fade action is built, not when
 * it runs. So only the first non-empty animation built after a clear gets the dim, and a clear
 * restores the colour only when a dim was built since the previous clear.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Entities;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using ReelsEngine;
using ReelsEngine.BaseGame;
using ReelsEngine.Components;
using BRITEVEX.Machines.Slots.Components.Actions.NoWinLines;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Winlines;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.WinLines;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Builders.WinLines
{
    public class DefaultWinLinesV2FeatureActionSource : DefaultWinLinesFeatureActionSource
    {
        /// <summary>
        /// Drawable used for the frame over each winning cell; every frame entity built here gets
        /// it.
        /// </summary>
        private readonly int _frameDrawableIndex;
        /// <summary>
        /// Factor applied to every colour channel, alpha included, when dimming; with 0.8 a channel
        /// of 200 becomes 160.
        /// </summary>
        private readonly double _noWinFadeDepth;
        private AbstractNode _noWinHolder;
        /// <summary>
        /// Colour the holder had at initialisation. Both the dim and the restore start from it, so
        /// repeated dims do not compound.
        /// </summary>
        private Color _noWinHolderColor;
        private bool _isFadeInAdded;

        public DefaultWinLinesV2FeatureActionSource(int[] specialIconsWithSound = null, int[] tallIcons = null, int frameDrawableIndex = 0, double noWinFadeDepth = 0.8) 
            : base(specialIconsWithSound, tallIcons)
        {
            _frameDrawableIndex = frameDrawableIndex;
            _noWinFadeDepth = noWinFadeDepth;
        }

        protected override void OnInitialize(IFeatureInitializeContext featureInitializeContext)
        {
            base.OnInitialize(featureInitializeContext);
            // A null holder is allowed: the colour stays default and both fade steps become empty
            // actions.
            _noWinHolder = GetNoWinHolder(featureInitializeContext);
            if (_noWinHolder != null)
                _noWinHolderColor = _noWinHolder.TransformModel.Color;
        }

        protected virtual AbstractNode GetNoWinHolder(IFeatureInitializeContext featureInitializeContext)
        {
            // Takes the parent of the scene node with id "reels", so the dim covers the reels and
            // whatever shares that parent; null when that node is not found.
            return featureInitializeContext.RootScene.FindById<AbstractNode>("reels")?.Parent;
        }

        protected override AbstractIntervalAction GetAllWinLineAnimation(WinLineDto winLineDto)
        {
            // Keys such as "2_1" for cells that already have a frame, so a cell shared by several
            // winning lines is animated and framed only once.
            var drawnedReelIndexLineIndexList = new List<string>();
            var frameIntervalActions = new List<AbstractIntervalAction>();
            foreach (AnimationLinesDataItem framedLineItem in winLineDto.AnimationFramedLinesDataItems)
            foreach (IconIndex viewIconIndex in framedLineItem.IconsBatch)
            {
                var reelIndexLineIndex = string.Format($"{viewIconIndex.Reel}_{viewIconIndex.Line}");
                if (!drawnedReelIndexLineIndexList.Contains(reelIndexLineIndex))
                {
                    drawnedReelIndexLineIndexList.Add(reelIndexLineIndex);
                    // Each frame lasts as long as the win animation of the icon drawn in that
                    // cell, so the frame and the icon end together.
                    var durationAnim = new GetIconAnimationDurationCommand(ReelEngine, viewIconIndex.DrawableIndex, winLineDto.AnimationName).GetCommandResult<float>();
                    frameIntervalActions.Add(GetWinLineIconAnimation(winLineDto, viewIconIndex, durationAnim));
                    frameIntervalActions.Add(GetFrameAnimation(
                        ReelEngine, 
                        viewIconIndex.Reel, 
                        viewIconIndex.Line, 
                        _frameDrawableIndex, 
                        durationAnim));
                }
            }
            // With no cells the result is an empty action and no dim is built, so the flag stays
            // as it was.
            if (frameIntervalActions.Count > 0)
            {
                // The dim is a single instant step that runs before the frames; all frames then
                // play in parallel.
                if (!_isFadeInAdded)
                {
                    return new SeriesAction(
                        GetNoWinFadeInAnimation(_noWinHolderColor, _noWinHolder),
                        new ParallelInterval(frameIntervalActions));
                }
                else
                    return new ParallelInterval(frameIntervalActions);
            }
            else
                return new EmptyIntervalAction();
        }

        protected override AbstractIntervalAction GetWinLineAnimation(
            WinLineDto winLineDto, AnimationLinesDataItem animationLinesDataItem, float durationAnim)
        {
            // Unlike the all-lines path, cells are not de-duplicated here, and every frame uses
            // the one duration passed in for this line.
            var frameIntervalActions = new List<AbstractIntervalAction>();
            foreach (IconIndex viewIconIndex in animationLinesDataItem.IconsBatch)
                frameIntervalActions.Add(GetFrameAnimation(
                    ReelEngine, 
                    viewIconIndex.Reel,
                    viewIconIndex.Line,
                    _frameDrawableIndex,
                    durationAnim));
            if (frameIntervalActions.Count > 0)
            {
                if (!_isFadeInAdded)
                {
                    return new SeriesAction(
                        GetNoWinFadeInAnimation(_noWinHolderColor, _noWinHolder),
                        new ParallelInterval(frameIntervalActions));
                }
                else
                    return new ParallelInterval(frameIntervalActions);
            }
            else
                return new EmptyIntervalAction();
        }

        protected override AbstractIntervalAction ClearWinLineFunc(
            IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext featureContext)
        {
            // Without a dim built since the last clear there is nothing to restore, so the clear
            // is empty.
            if (!_isFadeInAdded)
                return new EmptyIntervalAction();
            return GetNoWinFadeOutAnimation(_noWinHolderColor, _noWinHolder);
        }

        protected virtual AbstractIntervalAction GetNoWinFadeInAnimation(Color sourceColor, AbstractNode targetNode)
        {
            // The flag is set when the action is built, so a later build in the same cycle skips
            // the dim even if this action has not run yet.
            _isFadeInAdded = true;
            if (targetNode == null)
                return new EmptyIntervalAction();
            // The colour is set in one step, not tweened. Convert.ToByte rounds to the nearest
            // value and throws OverflowException above 255, so a depth of 1.5 on a channel of 200
            // throws when the action runs.
            return new FuncIntervalAction(
                () => targetNode.TransformModel.Color = new Color(
                    Convert.ToByte(sourceColor.A * _noWinFadeDepth),
                    Convert.ToByte(sourceColor.R * _noWinFadeDepth),
                    Convert.ToByte(sourceColor.G * _noWinFadeDepth),
                    Convert.ToByte(sourceColor.B * _noWinFadeDepth)));
        }

        protected virtual AbstractIntervalAction GetNoWinFadeOutAnimation(Color sourceColor, AbstractNode targetNode)
        {
            // The flag is cleared even when there is no holder, so the next build adds a dim
            // again.
            _isFadeInAdded = false;
            if (targetNode == null)
                return new EmptyIntervalAction();
            return new FuncIntervalAction(() => targetNode.TransformModel.Color = sourceColor);
        }

        /// <summary>
        /// Returns three steps in series: register and start, a wait of durationAnim, then stop and
        /// unregister. The entity is created now but only enters the engine when the first step
        /// runs.
        /// </summary>
        private static AbstractIntervalAction GetFrameAnimation(ReelEngine engine, int reelIndex, int lineIndex, int drawableId, float durationAnim)
        {
            var frameEntity = CreateIconFrameEntity(engine, reelIndex, lineIndex, drawableId);
            var append = new FuncIntervalAction(() =>
            {
                frameEntity.Register();
                engine.StartAnimation(frameEntity, string.Empty);
            });
            var wait = new EmptyIntervalAction().WithDuration(durationAnim);
            var remove = new FuncIntervalAction(() =>
            {
                engine.StopAnimation(frameEntity, string.Empty);
                frameEntity.Unregister();
            });
            return new SeriesAction(append, wait, remove);
        }

        private static Entity CreateIconFrameEntity(ReelEngineBase engine, int reelIndex, int lineIndex, int drawableId)
        {
            var entity = new Entity(engine.EntitiesEngine);
            // X is the reel index times the symbol width plus the reel offset, rounded up: reel 2
            // with width 150 and offset 10.5 gives 311. Y is the row times the symbol height, with
            // no offset.
            entity.AddComponent(ComponentNames.Position, new Vector2D((float)Math.Ceiling(reelIndex * engine.ReelConfig.SymbolSize.X + engine.ReelConfig.Offset.X), lineIndex * engine.ReelConfig.SymbolSize.Y));
            entity.AddComponent(ComponentNames.DrawableIndex, drawableId);
            entity.AddComponent(ComponentNames.ReelIndex, reelIndex);
            entity.AddComponent(ComponentNames.LineIndex, lineIndex);
            entity.AddComponent(ComponentNames.Visible, true);
            return entity;
        }
    }
}
