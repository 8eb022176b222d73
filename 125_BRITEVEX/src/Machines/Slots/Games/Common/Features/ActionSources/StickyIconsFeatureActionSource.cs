/*
 * Builds the interval actions for a sticky-icons feature, keyed by set name: sticking icons onto
 * the reels, recreating them, starting and stopping their animations, and hiding or showing the
 * stopped icons beneath them. OnInitialize must run before any set is built, because every action
 * reads the reel engines, log writer and animators it stores. Each set casts the current view DTO
 * to StickyIconsCombinationFeatureModelDto and adds one FuncIntervalAction per icon to a parallel
 * builder, so most engine work happens when the actions run rather than when they are built.
 * Sticky entities are found by matching their reel and line components on the icon's game field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Entities;
using ReelsEngine;
using ReelsEngine.Components;
using BRITEVEX.AnimationActions;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Builders.StickyIcons;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.StickyIcons;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.Machines.Slots.Games.Common.StickyIcons;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.ActionSources
{
  class StickyIconsFeatureActionSource : FeatureActionSourceBase
  {
    /// <summary>
    /// Indexed by game field; every icon's GameFieldIndex is used directly as an index here, so it
    /// must be within the list given at initialization.
    /// </summary>
    protected IReadOnlyList<ReelEngine> _reelEngines;
    
    /// <summary>
    /// When true, the play, hide and show sets skip icons whose IsInWinline is false; the stop and
    /// stick sets handle every icon either way.
    /// </summary>
    private readonly bool _inWinlines;
    /// <summary>
    /// -1 means each new sticky entity takes the icon stopped at its position; any other value is
    /// used for every new sticky entity.
    /// </summary>
    private readonly int _stickyIconIndex;
    /// <summary>
    /// Only stopped entities showing this icon index have their visibility changed; with the
    /// default -1 that happens only when GetStopedIconIndex itself returns -1.
    /// </summary>
    private readonly int _hidingIconIndex;
    /// <summary>
    /// One animator per reel engine, in the same order, so _iconsAnimators[i] serves
    /// _reelEngines[i].
    /// </summary>
    private IReadOnlyList<StickyIconsAnimator> _iconsAnimators;
    private IFeatureBuilderLogWriter _featureBuilderLogWriter;

    public StickyIconsFeatureActionSource(bool inWinlines = true, int stickyIconIndex = -1, int hidingIconIndex = -1)
    {
      _inWinlines = inWinlines;
      _stickyIconIndex = stickyIconIndex;
      _hidingIconIndex = hidingIconIndex;
    }

    /// <summary>
    /// "Stick On Set" creates entities only for NewStickyIcons, while "Recovery Set" recreates them
    /// for the full StickyIcons list.
    /// </summary>
    protected override Dictionary<string, Func<IFeatureBuilderViewInfo, IActionFeatureContext, AbstractIntervalAction>> FillAnimationSets()
    {
      return new Dictionary<string, Func<IFeatureBuilderViewInfo, IActionFeatureContext, AbstractIntervalAction>>
      {
        { "Stick On Set", StickIconsAction },
        { "Recovery Set", RestoreStickIconsAction },
        { "Play Set", PlayStickyIconsAnimationAction },
        { "Stop Set", StopStickyIconsAnimationAction },
        { "Hide Set", HideIconsUnderStickyAnimationAction },
        { "Show Set", ShowIconsUnderStickyAnimationAction }
      };
    }

    protected override void OnInitialize(IFeatureInitializeContext featureInitializeContext)
    {
      _reelEngines = featureInitializeContext.ReelEngines;
      _featureBuilderLogWriter = featureInitializeContext.FeatureLogWriter;
      // ToList builds the animators once, so each engine keeps the same animator across every
      // later set.
      _iconsAnimators = _reelEngines.Select((ReelEngine engine) => new StickyIconsAnimator(engine, null)).ToList();
    }

    private AbstractIntervalAction PlayStickyIconsAnimationAction(IFeatureBuilderViewInfo featureBuilderViewInfo,
      IActionFeatureContext actionInitializeContext)
    {
      StickyIconsCombinationFeatureModelDto stickyIconsCombinationFeatureModelDto =
        (StickyIconsCombinationFeatureModelDto) featureBuilderViewInfo.CurrentFeatureViewDto;
      IActionBuilder actionBuilder = ParallelActionBuilder.CreateActionBuilder();
      // For each icon, a start action and a delay of that icon's animation length are added to the
      // same parallel builder.
      foreach (var icon in stickyIconsCombinationFeatureModelDto.StickyIcons)
      {
        if (_inWinlines && !icon.IsInWinline) continue;
        
        actionBuilder.Add(new FuncIntervalAction(() =>
          TryStartAnimation(icon.ReelLinePositionIconInfo.GameFieldIndex, icon.ReelLinePositionIconInfo.ReelIndex,
            icon.ReelLinePositionIconInfo.LineIndex)));
        // Unlike the start call, TryGetAnimationDuration runs now, while the set is being built,
        // so the sticky entity must already exist at build time; if it does not, the delay is 0
        // and a log line is written.
        actionBuilder.Add(new DelayAction((TryGetAnimationDuration(icon.ReelLinePositionIconInfo.GameFieldIndex,
          icon.ReelLinePositionIconInfo.ReelIndex, icon.ReelLinePositionIconInfo.LineIndex))));
      }

      return actionBuilder.Build();
    }

    /// <summary>
    /// Returns the first sticky entity whose LineIndex and ReelIndex components equal line and
    /// reel, or null if none matches; the component indices are looked up again on every call.
    /// </summary>
    private Entity GetStickyIconEntity(int gameFieldIndex, int reel, int line)
    {
      var lineIdx = _reelEngines[gameFieldIndex].EntitiesEngine.GetComponentIndex(ComponentNames.LineIndex);
      var reelIdx = _reelEngines[gameFieldIndex].EntitiesEngine.GetComponentIndex(ComponentNames.ReelIndex);
      return _reelEngines[gameFieldIndex].EntitiesEngine.GetStickyEntities().Array
        .FirstOrDefault(e => e.Get<int>(lineIdx) == line && e.Get<int>(reelIdx) == reel);
    }

    private void TryStopAnimation(int gameFieldIndex, int reel, int line)
    {
      var entity = GetStickyIconEntity(gameFieldIndex, reel, line);
      // A missing entity is logged and skipped, so one absent icon does not stop the other icons
      // in the set.
      if (entity == null)
      {
        _featureBuilderLogWriter.WriteToLog(String.Empty, $"StickyIconsFeature: entity is null for gameField {gameFieldIndex} reel {reel} line {line}, on try stop animation");
        return;
      }

      // The entity's DrawableIndex component tells the animator which drawable to stop at that
      // reel and line.
      _iconsAnimators[gameFieldIndex].StopAnimation(reel, line, entity.Get<int>(_reelEngines[gameFieldIndex].EntitiesEngine.GetComponentIndex(ComponentNames.DrawableIndex)));
    }

    private void TryStartAnimation(int gameFieldIndex, int reel, int line)
    {
      var entity = GetStickyIconEntity(gameFieldIndex, reel, line);
      if (entity == null)
      {
        _featureBuilderLogWriter.WriteToLog(String.Empty, $"StickyIconsFeature: entity is null for gameField {gameFieldIndex} reel {reel} line {line}, on try start animation");
        return;
      }
      
      _iconsAnimators[gameFieldIndex].StickOnAnimation(reel, line, entity.Get<int>(_reelEngines[gameFieldIndex].EntitiesEngine.GetComponentIndex(ComponentNames.DrawableIndex)));
    }

    private float TryGetAnimationDuration(int gameFieldIndex, int reel, int line)
    {
      var entity = GetStickyIconEntity(gameFieldIndex, reel, line);
      if (entity == null)
      {
        _featureBuilderLogWriter.WriteToLog(String.Empty, $"StickyIconsFeature: entity is null for gameField {gameFieldIndex} reel {reel} line {line}, on try get animation duration animation");
        // Returning 0 gives the matching DelayAction no length instead of failing the set.
        return 0;
      }
      return _iconsAnimators[gameFieldIndex].GetAnimationDuration(entity.Get<int>(_reelEngines[gameFieldIndex].EntitiesEngine.GetComponentIndex(ComponentNames.DrawableIndex)));
    }

    private AbstractIntervalAction StopStickyIconsAnimationAction(IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext actionInitializeContext)
    {
      var stickyIconsCombinationFeatureModelDto = (StickyIconsCombinationFeatureModelDto)featureBuilderViewInfo.CurrentFeatureViewDto;
      IActionBuilder actionBuilder = ParallelActionBuilder.CreateActionBuilder();
      // Every sticky icon is stopped, ignoring _inWinlines, so icons that were never started also
      // get a stop call.
      foreach (var icon in stickyIconsCombinationFeatureModelDto.StickyIcons)
      {
        actionBuilder.Add(new FuncIntervalAction(() => TryStopAnimation(icon.ReelLinePositionIconInfo.GameFieldIndex, icon.ReelLinePositionIconInfo.ReelIndex, icon.ReelLinePositionIconInfo.LineIndex)));
      }

      return actionBuilder.Build();
    }

    private AbstractIntervalAction StickIconsAction(IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext actionInitializeContext)
    {
      var stickyIconsCombinationFeatureModelDto = (StickyIconsCombinationFeatureModelDto)featureBuilderViewInfo.CurrentFeatureViewDto;
      return StickIconsOnReelAction(stickyIconsCombinationFeatureModelDto.NewStickyIcons);
    }

    private AbstractIntervalAction RestoreStickIconsAction(IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext actionInitializeContext)
    {
      var stickyIconsCombinationFeatureModelDto = (StickyIconsCombinationFeatureModelDto)featureBuilderViewInfo.CurrentFeatureViewDto;
      return StickIconsOnReelAction(stickyIconsCombinationFeatureModelDto.StickyIcons);
    }

    private AbstractIntervalAction StickIconsOnReelAction(IEnumerable<StickyIconsCombinationInfo> stickyIcons)
    {
      IActionBuilder actionBuilder = ParallelActionBuilder.CreateActionBuilder();
      foreach (StickyIconsCombinationInfo stickyIconsCombinationInfo in stickyIcons)
      {
        // Creation is deferred into the action, so entities appear only when this set actually
        // runs.
        actionBuilder.Add(new FuncIntervalAction(() => CreateStickyIconEntity(stickyIconsCombinationInfo)));
      }
      return actionBuilder.Build();
    }

    /// <summary>
    /// Virtual so subclasses can choose the icon index. Example: with _stickyIconIndex 5 every new
    /// entity uses icon 5; with -1 each uses the icon stopped at its reel and line.
    /// </summary>
    protected virtual Entity CreateStickyIconEntity(StickyIconsCombinationInfo stickyIconsCombinationInfo)
    {
      int iconIndex = _stickyIconIndex != -1 ? _stickyIconIndex : GetStoppedIconIndex(stickyIconsCombinationInfo);
      return _reelEngines[stickyIconsCombinationInfo.ReelLinePositionIconInfo.GameFieldIndex].CreateStickyIconEntity(stickyIconsCombinationInfo.ReelLinePositionIconInfo.ReelIndex, stickyIconsCombinationInfo.ReelLinePositionIconInfo.LineIndex, iconIndex);
    }

    protected int GetStoppedIconIndex(StickyIconsCombinationInfo stickyIconsCombinationInfo)
    {
      return _reelEngines[stickyIconsCombinationInfo.ReelLinePositionIconInfo.GameFieldIndex].GetStopedIconIndex(stickyIconsCombinationInfo.ReelLinePositionIconInfo.ReelIndex, stickyIconsCombinationInfo.ReelLinePositionIconInfo.LineIndex);
    }

    private AbstractIntervalAction HideIconsUnderStickyAnimationAction(IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext actionInitializeContext)
    {
      return ChangeIconsVisibility(featureBuilderViewInfo, false);
    }

    private AbstractIntervalAction ShowIconsUnderStickyAnimationAction(IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext actionInitializeContext)
    {
      return ChangeIconsVisibility(featureBuilderViewInfo, true);
    }

    private AbstractIntervalAction ChangeIconsVisibility(IFeatureBuilderViewInfo featureBuilderViewInfo, bool isVisible)
    {
      StickyIconsCombinationFeatureModelDto stickyIconsCombinationFeatureModelDto = (StickyIconsCombinationFeatureModelDto) featureBuilderViewInfo.CurrentFeatureViewDto;
      IActionBuilder actionBuilder = ParallelActionBuilder.CreateActionBuilder();
      foreach (var icon in stickyIconsCombinationFeatureModelDto.StickyIcons)
      {
        // Filtered exactly as in the play set, so hidden and shown icons match the animated ones.
        if (_inWinlines && !icon.IsInWinline) continue;
        
        actionBuilder.Add(new FuncIntervalAction(() => SetVisibleForEntity(icon, isVisible)));
      }
      
      return actionBuilder.Build();
    }

    private void SetVisibleForEntity(StickyIconsCombinationInfo icon, bool isVisible)
    {
      Entity stopedEntity = _reelEngines[icon.ReelLinePositionIconInfo.GameFieldIndex].GetStopedEntity(icon.ReelLinePositionIconInfo.ReelIndex, icon.ReelLinePositionIconInfo.LineIndex);
      int stopedIconIndex = GetStoppedIconIndex(icon);
      // Visibility changes only when a stopped entity exists at the position and shows
      // _hidingIconIndex; all other icons under sticky ones are left as they are.
      if (stopedEntity != null && stopedIconIndex == _hidingIconIndex)
      {
        _reelEngines[icon.ReelLinePositionIconInfo.GameFieldIndex].SetVisible(stopedEntity, isVisible);
      }
    }
  }
}
