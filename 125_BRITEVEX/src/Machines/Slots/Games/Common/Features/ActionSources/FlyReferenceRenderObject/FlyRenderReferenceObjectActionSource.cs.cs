/*
 * Base action source for flying icons. It builds the named animation sets a feature runs: icons
 * play on the reels, fly_key items shown at each icon's reel position move to a pin node, a splash
 * shows, and the items and their resource are disposed. OnInitialize must run first, as every set
 * reads the scene nodes, reel engines, fly sound and frame pulse provider it caches.
 * FlyAnimSetFunc creates the GameFieldPresenter that DisposeActionsSetFunc later hides and
 * disposes, so those two sets must be built in that order. Subclasses override the virtual set
 * builders and reuse InitGameFieldPresenter and AddFlyAnimations.
 */
using ReelsEngine;
using BRITEVEX.AnimationActions;
using BRITEVEX.AnimationActions.StateMachine;
using BRITEVEX.Machines.Slots.Components.Actions;
using BRITEVEX.Machines.Slots.Games.Common.Actions;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Reels;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.FlyIcons;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.MultiEngine;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.Machines.Slots.Games.Common.GameFieldPresenter;
using BRITEVEX.Machines.Slots.Games.Common.GameFieldPresenter.Resource;
using BRITEVEX.Machines.Slots.Games.Common.ResourceManagement_new;
using BRITEVEX.Machines.Slots.Games.Common.ResourceManagement_new.Actions;
using BRITEVEX.Machines.Slots.Games.Common.ViewContextDrivenFramePulse;

using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.ActionSources.FlyReferenceRenderObject
{
    using GameFieldPresenter = BRITEVEX.Machines.Slots.Games.Common.GameFieldPresenter.GameFieldPresenter;
  internal class FlyRenderReferenceObjectActionSource : FeatureActionSourceBase
  {
    /// <summary>
    /// Draw id put into each flying icon's reel cell during the flight; -1 leaves the reel icons
    /// unchanged.
    /// </summary>
    private readonly int _replaceFlyIconId;
    private IViewContextDrivenFramePulseProvider _framePulseProvider;
    private IReadOnlyList<ReelEngine> _reelEngines;
    private SoundPlayerNode _flySound;
    protected readonly string FlyingIconsResourcePath;
    protected ContainerNode FeatureHolder;
    protected ContainerNode PinCenter;
    protected ControlNode AnimBeforeFlySoundSo;
    /// <summary>
    /// Set by FlyAnimSetFunc or a subclass override, and read by DisposeActionsSetFunc.
    /// </summary>
    protected GameFieldPresenter GameFieldPresenter;
    protected ControlNode Splash;

    public FlyRenderReferenceObjectActionSource(string flyingIconsResourcePath, int replaceFlyIconId = -1)
    {
      _replaceFlyIconId = replaceFlyIconId;
      FlyingIconsResourcePath = flyingIconsResourcePath;
    }

    /// <summary>
    /// Maps set names to their builders. Subclasses add to this dictionary, so adding a name that
    /// already exists makes Dictionary.Add throw.
    /// </summary>
    protected override Dictionary<string, Func<IFeatureBuilderViewInfo, IActionFeatureContext, AbstractIntervalAction>>
      FillAnimationSets()
    {
      return new Dictionary<string, Func<IFeatureBuilderViewInfo, IActionFeatureContext, AbstractIntervalAction>>()
      {
        {
          "Intro Set",
          IntroSetFunc
        },
        {
          "FlyAnim",
          FlyAnimSetFunc
        },
        {
          "SplashAfterFly",
          SplashAfterFlySetFunc
        },
        {
          "DisposeActions",
          DisposeActionsSetFunc
        }
      };
    }

    protected override void OnInitialize(IFeatureInitializeContext featureInitializeContext)
    {
      // The cast throws InvalidCastException unless the context is a
      // MultiEngineFeatureInitializeContext. Its ReelEngines list is indexed later by each icon's
      // GameFieldIndex.
      MultiEngineFeatureInitializeContext engineFeatureInitializeContext =
        (MultiEngineFeatureInitializeContext) featureInitializeContext;
      _reelEngines = engineFeatureInitializeContext.ReelEngines;
      // Scene nodes are looked up once here by id and cached for all later sets.
      FeatureHolder = featureInitializeContext.RootScene.BfSearch<ContainerNode>("holder_feature");
      PinCenter = featureInitializeContext.RootScene.BfSearch<ContainerNode>("pin_flyIcon");
      Splash = featureInitializeContext.RootScene.BfSearch<ControlNode>("splash_after_fly");
      AnimBeforeFlySoundSo = featureInitializeContext.RootScene.BfSearch<ControlNode>("anim_before_fly_sound");
      // Takes the first SoundPlayerNode under the "sound_fly" node of the sound scene.
      _flySound = GetSoundById(featureInitializeContext, "sound_fly");
      _framePulseProvider = featureInitializeContext.FramePulseProvider;
    }

    protected GameFieldPresenter InitGameFieldPresenter(IFeatureBuilderViewInfo featureBuilderViewInfo,
      IActionFeatureContext actionFeatureContext)
    {
      ResourceReference resourceReference = featureBuilderViewInfo.GetResourceReferenceByPath(FlyingIconsResourcePath);
      // Create is called every time, before the instance is handed to the resource provider along
      // with the frame pulse provider.
      resourceReference.Create();
      GameFieldPresenter gameFieldPresenter = new GameFieldPresenter(
        new ByIconLocationPositionProvider(actionFeatureContext.PositionOnReelsDto), FeatureHolder,
        new ReferenceResourceProvider(resourceReference.Instance, _framePulseProvider));
      gameFieldPresenter.Init();
      return gameFieldPresenter;
    }

    protected virtual AbstractIntervalAction
      IntroSetFunc(IFeatureBuilderViewInfo featureBuilderViewInfo,
        IActionFeatureContext actionFeatureContext)
    {
      FlyIconModelDto outerContainerInfos = (FlyIconModelDto) featureBuilderViewInfo.CurrentFeatureViewDto;
      IActionBuilder builder = ParallelActionBuilder.CreateActionBuilder();
      // In parallel, the before-fly sound object switches to "play" while every flying icon plays
      // its icon animation, with an empty name, on the reel engine chosen by its GameFieldIndex.
      builder.Add(new ChangeStateAction("play", () => AnimBeforeFlySoundSo.StateMachine, false));
      foreach(ReelLinePositionIconInfo itemInfos in outerContainerInfos.FlyIconInfos)
      {
        builder.Add(new PlayIconAnimationAction(_reelEngines[itemInfos.GameFieldIndex], itemInfos, string.Empty));
      }
      return builder.Build();
    }

    protected virtual AbstractIntervalAction
      FlyAnimSetFunc(IFeatureBuilderViewInfo featureBuilderViewInfo,
        IActionFeatureContext actionFeatureContext)
    {
      FlyIconModelDto dto = (FlyIconModelDto) featureBuilderViewInfo.CurrentFeatureViewDto;
      this.GameFieldPresenter = InitGameFieldPresenter(featureBuilderViewInfo, actionFeatureContext);
      var seriesAction = SeriesActionBuilder.CreateActionBuilder();
      // The before-fly sound state is stopped before the flights start, because these run in
      // series.
      seriesAction.Add(new ChangeStateAction("stop", () => this.AnimBeforeFlySoundSo.StateMachine, false));
      seriesAction.Add(this.AddFlyAnimations(featureBuilderViewInfo, dto, this.GameFieldPresenter));
      return seriesAction.Build();
    }

    protected virtual AbstractIntervalAction
      SplashAfterFlySetFunc(IFeatureBuilderViewInfo featureBuilderViewInfo,
        IActionFeatureContext actionFeatureContext)
    {
      // Switches the splash node's state machine to "show".
      return new ChangeStateAction("show", () => this.Splash.StateMachine, false);
    }

    protected virtual AbstractIntervalAction
      DisposeActionsSetFunc(IFeatureBuilderViewInfo featureBuilderViewInfo,
        IActionFeatureContext actionFeatureContext)
    {
      ResourceReference resourceReferenceByPath = featureBuilderViewInfo.GetResourceReferenceByPath(this.FlyingIconsResourcePath);
      // The presenter is hidden, then disposed, and then the fly resource is released.
      return new QuickSeriesAction(this.GameFieldPresenter.HideAll(),
        this.GameFieldPresenter.Dispose(),
        new DisposeResourceAction(resourceReferenceByPath)
      );
    }

    protected AbstractIntervalAction AddFlyAnimations(IFeatureBuilderViewInfo featureBuilderViewInfo,
      FlyIconModelDto dto, GameFieldPresenter gameFieldPresenter)
    {
      ResourceReference resourceReferenceByPath =
        featureBuilderViewInfo.GetResourceReferenceByPath(this.FlyingIconsResourcePath);
      // The resource instance is created here if missing before its duration is read, so the instance
      // must exist before FindById is called.
      if (resourceReferenceByPath.Instance == null)
        resourceReferenceByPath.Create();
      IActionBuilder builder = ParallelActionBuilder.CreateActionBuilder();
      // Duration of fly_key's "show" state. Every icon's move to the pin uses it, so the move
      // lasts as long as that state.
      float duration =
        (resourceReferenceByPath.Instance.FindById<ControlNode>("fly_key")).FindStateDuration("show");
      // The fly sound plays once for the whole group, in parallel with all icon actions.
      builder.Add((AbstractIntervalAction) new PlaySoundOnceAction((Func<SoundPlayerNode>) (() => this._flySound), false, true));
      // For each icon, three actions join the same parallel group: show fly_key at its location,
      // swap its reel icon draw id, and fly to the pin. With no icons, only the sound remains.
      foreach(ReelLinePositionIconInfo itemInfos in dto.FlyIconInfos)
      {
        builder.Add(gameFieldPresenter.Show("fly_key", itemInfos));
        builder.Add(this.ChangeIconsToStaticAction(itemInfos));
        builder.Add(this.AddIconFlyAnimation(gameFieldPresenter, itemInfos, duration));
      }
      return builder.Build();
    }

    protected virtual AbstractIntervalAction AddIconFlyAnimation(GameFieldPresenter gameFieldPresenter,
      ReelLinePositionIconInfo iconInfo,
      float duration)
    {
      // The move to the pin and the "show" state of fly_key run in parallel, so the icon animates
      // while it travels.
      return new ParallelInterval(
        gameFieldPresenter.MoveToPinCenter("fly_key", iconInfo, this.PinCenter, duration),
        gameFieldPresenter.PlayAndWaitAll("fly_key", "show"));
    }

    private AbstractIntervalAction ChangeIconsToStaticAction(ReelLinePositionIconInfo itemInfos)
    {
      // -1 turns off the swap. Otherwise the cell at ReelIndex and LineIndex on that icon's reel
      // engine is drawn with _replaceFlyIconId.
      if (this._replaceFlyIconId != -1)
        return new ChangeReelIconDrawIdAction(this._reelEngines[itemInfos.GameFieldIndex],
          this._replaceFlyIconId, itemInfos.ReelIndex,
          itemInfos.LineIndex, true);
      // A zero-length empty action adds no time to the parallel group when no swap is set.
      return new EmptyIntervalAction(0.0f);
    }

    private static SoundPlayerNode GetSoundById(IFeatureInitializeContext featureInitializeContext, string id)
    {
      // First throws InvalidOperationException if no SoundPlayerNode is found under the node with
      // this id.
      return featureInitializeContext.SoundScene.FindById<AbstractNode>(id).FindByType<SoundPlayerNode>().First();
    }
  }
}
