/*
 * Plays the win animations for a ways game in which whole reels can be covered by wild overlays.
 * GeneralWinLinesAnimationFunc caches the feature context and the wild-cover scene resource, and
 * the per-line builders read those fields. When a win carries reel indexes, the overlay instance
 * is added to the feature holder and moved over each listed reel. Each listed cover is then waited
 * into its static state before the base line animation runs. On covered reels, icon animations
 * play the overlay's anim and then static states instead of the icon animation, and an added
 * DisposeActions set releases the cached resource.
 */
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using ReelsEngine.BaseGame;
using BRITEVEX.AnimationActions;
using BRITEVEX.AnimationActions.Hierarchy;
using BRITEVEX.AnimationActions.StateMachine;
using BRITEVEX.Machines.Slots.Games.Common.Actions;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.Features.Builders.WinLines;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.WinLines;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.Machines.Slots.Games.Common.ResourceManagement_new;
using BRITEVEX.Machines.Slots.Games.Common.ResourceManagement_new.Actions;
using BRITEVEX.ReelsEngine;
using static ReelsEngine.BaseGame.ActionPlans;
using Monosyne.Scene.V3.Animation;
using System;
using System.Collections.Generic;
using System.Linq;
using Monosyne;
// using BRITEVEX.ReelsEngine.BaseGame; (a namespace the program does not hold; nothing of it is used here)

namespace BRITEVEX.Machines.Games.Game510.Slot.WinWays
{
  public class WickedHeistDefaultWinLinesFeatureActionSource : DefaultWinLinesFeatureActionSource
  {
    private readonly ISlotComponents510Configuration _configuration;

    /// <summary>
    /// Container found by name at initialization; the overlay instance is attached to it in
    /// GetAllWinLineAnimation.
    /// </summary>
    private ContainerNode _featureHolder;
    /// <summary>
    /// Set only by GeneralWinLinesAnimationFunc and null until then; the overlay helpers
    /// dereference _resource.Instance and read _featureContext, so they must run after that call.
    /// </summary>
    private ResourceReference _resource;
    private IActionFeatureContext _featureContext;
    private IReelsLinesObject _lineRenderObject;

    public WickedHeistDefaultWinLinesFeatureActionSource(ISlotComponents510Configuration configuration) : base(null, null)
    {
      _configuration = configuration;
    }

    protected override void OnInitialize(IFeatureInitializeContext featureInitializeContext)
    {
      // The hard cast throws InvalidCastException for any other IFeatureInitializeContext
      // implementation, because only FeatureInitializeContext exposes the line render object.
      var castedFeatureInitializeContext = (FeatureInitializeContext) featureInitializeContext;
      _featureHolder = featureInitializeContext.RootScene.BfSearch<ContainerNode>("holder_feature");
      _lineRenderObject = castedFeatureInitializeContext.LineRenderObject;
      base.OnInitialize(featureInitializeContext);
    }

    protected override Dictionary<string, Func<IFeatureBuilderViewInfo, IActionFeatureContext, AbstractIntervalAction>> FillAnimationSets()
    {
      var set = base.FillAnimationSets();

      // Dictionary.Add throws ArgumentException if the base has already registered a set under
      // this key.
      set.Add("DisposeActions", DisposeSetFunc);

      return set;
    }

    protected override AbstractIntervalAction StartAnimationOnIcon(WinLineDto winLineDto, IconIndex iconIndex, int leadIconLine)
    {
      var castingWinLineDto = winLineDto as WickedHeistWaysDto;

      // The overlay path needs a WickedHeistWaysDto whose reel list holds this icon's reel and an
      // icon drawn as WildIconReplacement; e.g. with ReelIndexes {2}, an icon on reel 2 drawn as
      // 13 plays the overlay, while one on reel 1 falls through to the normal line animation.
      if (castingWinLineDto != null &&
          castingWinLineDto.ReelIndexes.Contains(iconIndex.Reel) &&
          iconIndex.DrawableIndex == _configuration.WildIconReplacement)
      {
        var builder = SeriesActionBuilder.CreateActionBuilder();

        // Series order matters: the cover first waits through its anim state and then settles in
        // static.
        builder.Add(SetExpandingWildsState(iconIndex.Reel, "anim"));
        builder.Add(SetExpandingWildsState(iconIndex.Reel, "static"));

        return builder.Build();
      }

      return Line.StartAnimationOnIcon(ReelEngine, iconIndex.Reel, leadIconLine, winLineDto.AnimationName);
    }

    protected override AbstractIntervalAction GeneralWinLinesAnimationFunc(IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext featureContext)
    {
      _featureContext = featureContext;
      // Resolves the WildCoversPath scene; the helpers search its Instance for the per-reel cover
      // nodes.
      _resource = featureBuilderViewInfo.GetResourceReferenceByPath(_configuration.WildCoversPath);

      return base.GeneralWinLinesAnimationFunc(featureBuilderViewInfo, featureContext);
    }

    protected override AbstractIntervalAction GetAllWinLineAnimation(WinLineDto winLineDto)
    {
      // Hard cast, so any other WinLineDto throws here; IsNullOrEmpty treats a null list and an
      // empty list alike, and both play only the base animation.
      var dto = (WickedHeistWaysDto) winLineDto;

      if (!dto.ReelIndexes.IsNullOrEmpty())
      {
        var builder = SeriesActionBuilder.CreateActionBuilder();

        // Runs in series: delay, attach the overlay, move the covers, wait for all listed covers
        // to reach static in parallel, then play the base all-lines animation.
        builder.Add(new DelayAction(_configuration.WinlineDelay));
        builder.Add(new AddChildToHolderAction(_featureHolder, _resource.Instance, true));
        builder.Add(ChangeWildCoversPosition(_featureContext, dto));

        var waitStateBuilder = ParallelActionBuilder.CreateActionBuilder();

        foreach (int reelIndex in dto.ReelIndexes)
        {
          waitStateBuilder.Add(SetExpandingWildsState(reelIndex, "static"));
        }

        builder.Add(waitStateBuilder.Build());
        builder.Add(base.GetAllWinLineAnimation(winLineDto));

        return builder.Build();
      }

      return base.GetAllWinLineAnimation(winLineDto);
    }

    private AbstractIntervalAction DisposeSetFunc(IFeatureBuilderViewInfo arg1, IActionFeatureContext arg2)
    {
      var builder = SeriesActionBuilder.CreateActionBuilder();

      // _resource stays null if GeneralWinLinesAnimationFunc never ran, and the result is then an
      // empty series.
      if (_resource != null)
      {
        builder.Add(new DisposeResourceAction(_resource));
      }

      return builder.Build();
    }

    private AbstractIntervalAction SetExpandingWildsState(int reelIndex, string state)
    {
      var builder = SeriesActionBuilder.CreateActionBuilder();
      // Cover ids are 1-based: with WickedHeistConstants' pattern, reel index 0 looks up
      // "wildCoverReel1".
      var wildCoverNode = _resource.Instance.FindById<ControlNode>(string.Format(_configuration.WildCoverPatternId, reelIndex + 1));

      // AddIf leaves out a missing node, so the result is an empty series; the lambda reads the
      // state machine only when the action needs it.
      builder.AddIf(wildCoverNode != null, new WaitStateAction(state, new StateMachineSource(() => wildCoverNode.StateMachine)));

      return builder.Build();
    }

    private AbstractIntervalAction ChangeWildCoversPosition(IActionFeatureContext actionFeatureContext, WickedHeistWaysDto featureModelDto)
    {
      // Covers are moved in parallel, and each cover that is found is placed over its reel using
      // the reel-position data of engine 0.
      var builder = ParallelActionBuilder.CreateActionBuilder();

      foreach (int reelIndex in featureModelDto.ReelIndexes)
      {
        var wildCoverNode = _resource.Instance.FindById<ControlNode>(string.Format(_configuration.WildCoverPatternId, reelIndex + 1));

        builder.AddIf(wildCoverNode != null, new ChangePositionOnReelAction(actionFeatureContext.PositionOnReelsDto.GetPositionOnReelsEngineDto(0),
          reelIndex, 0, () => wildCoverNode, true));
      }

      return builder.Build();
    }
  }
}
