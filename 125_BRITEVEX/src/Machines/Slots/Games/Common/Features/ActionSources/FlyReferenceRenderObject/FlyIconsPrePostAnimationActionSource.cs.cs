/*
 * Runs an icon flight framed by two extra animations: a glow on every flying icon before the
 * flight, and an animation at each icon's position after it. It replaces the base FlyAnim and
 * DisposeActions sets and adds a "Glow Set" that returns the glow to its default state.
 * FlyAnimSetFunc builds three presenters (pre, post and the base fly one) and stores the feature
 * DTO in fields. DisposeActions hides and disposes all three presenters, so it must be built after
 * FlyAnim, and the Glow Set reads the stored DTO. The whole fly sequence plays in the
 * "FlyChanellId" channel of the context's animation player.
 */
using BRITEVEX.Machines.Slots.Games.Common.Actions;
using BRITEVEX.Machines.Slots.Games.Common.Actions.AnimationPlayer;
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
using ReelsEngine;
using Monosyne.Actions.Interval;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using BRITEVEX.AnimationActions;
using BRITEVEX.AnimationActions.StateMachine;
using BRITEVEX.Machines.Slots.Components.Actions;
using System;
using System.Collections.Generic;
using XLog;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.ActionSources.FlyReferenceRenderObject
{
    using GameFieldPresenter = BRITEVEX.Machines.Slots.Games.Common.GameFieldPresenter.GameFieldPresenter;
  internal class FlyIconsPrePostAnimationActionSource : FlyRenderReferenceObjectActionSource
  {
    private static readonly Logger Log = LogManager.Default.GetLogger("FlyIconsPrePostAnimationActionSource");

    /// <summary>
    /// Built by FlyAnimSetFunc from the pre resource path; it shows glow_key at each icon and plays
    /// the pre state, and later the default state in CancelGlowAnimation.
    /// </summary>
    private GameFieldPresenter _gamePreFieldPresenter;

    /// <summary>
    /// Built from the post resource path; it plays the post state on fly_key only after the flight
    /// has finished, and is hidden and disposed in DisposeActionsSetFunc.
    /// </summary>
    private GameFieldPresenter _gamePostFieldPresenter;

    private readonly string _flyingIconsPreResourcePath;

    private readonly string _flyingIconsPostResourcePath;

    private readonly string _preState;

    private readonly string _postState;

    /// <summary>
    /// Feature DTO from the last FlyAnim build; CancelGlowAnimation reads it to know which icons to
    /// reset.
    /// </summary>
    private FlyIconModelDto _dto;

    public FlyIconsPrePostAnimationActionSource(string flyingIconsPreResourcePath, string flyingIconsPostResourcePath, string flyingIconsResourcePath, string preState, string postState, int replaceFlyIconId = -1)
      : base(flyingIconsResourcePath, replaceFlyIconId)
    {
      _flyingIconsPreResourcePath = flyingIconsPreResourcePath;
      _flyingIconsPostResourcePath = flyingIconsPostResourcePath;
      _preState = preState;
      _postState = postState;
    }

    protected override AbstractIntervalAction
      FlyAnimSetFunc(IFeatureBuilderViewInfo featureBuilderViewInfo,
        IActionFeatureContext actionFeatureContext)
    {
      // The cast throws InvalidCastException if the current feature view DTO is not a
      // FlyIconModelDto.
      _dto = (FlyIconModelDto) featureBuilderViewInfo.CurrentFeatureViewDto;
      _gamePreFieldPresenter = InitGameFieldPresenter(featureBuilderViewInfo, actionFeatureContext, _dto,
        _flyingIconsPreResourcePath);
      _gamePostFieldPresenter = InitGameFieldPresenter(featureBuilderViewInfo, actionFeatureContext, _dto,
        _flyingIconsPostResourcePath);
      // The base overload calls Create on the fly resource before building its presenter, unlike
      // the private overload used for the pre and post paths.
      GameFieldPresenter = InitGameFieldPresenter(featureBuilderViewInfo, actionFeatureContext);
      // The outer series first stops the before-fly sound state machine and then runs the inner
      // series. The inner series runs glow, flight and post animation one after another, so the
      // post animation starts only when every icon's flight is done.
      IActionBuilder combine = SeriesActionBuilder.CreateActionBuilder();
      combine.Add(new ChangeStateAction("stop", () => AnimBeforeFlySoundSo.StateMachine, false));
      IActionBuilder seriesAction = SeriesActionBuilder.CreateActionBuilder();
      seriesAction.Add(AddAnimation(_dto, _gamePreFieldPresenter, _preState, "glow_key"));
      seriesAction.Add(AddFlyAnimations(featureBuilderViewInfo, _dto, GameFieldPresenter));
      seriesAction.Add(_gamePostFieldPresenter.PlayAndWaitAll("fly_key", _postState));
      combine.Add(seriesAction.Build());
      // The base class returns its series bare; here it is handed to the animation player under
      // the fly channel id.
      return new PlayInChannelAction("FlyChanellId", combine.Build(), actionFeatureContext.AnimationPlayer);
    }

    private GameFieldPresenter InitGameFieldPresenter(IFeatureBuilderViewInfo featureBuilderViewInfo,
      IActionFeatureContext actionFeatureContext, FlyIconModelDto dto, string flyingIconsResourcePath)
    {
      // This overload does not call Create on the reference and passes no frame pulse provider; it
      // uses the reference's Instance as it stands.
      ResourceReference resourceReference = featureBuilderViewInfo.GetResourceReferenceByPath(flyingIconsResourcePath);
      GameFieldPresenter gameFieldPresenter = new GameFieldPresenter(
        new ByIconLocationPositionProvider(actionFeatureContext.PositionOnReelsDto), FeatureHolder,
        new ReferenceResourceProvider(resourceReference.Instance));
      gameFieldPresenter.Init();
      return gameFieldPresenter;
    }

    /// <summary>
    /// Builds one parallel action: a Show of the key node at each icon's location, plus a single
    /// PlayAndWaitAll that plays the state on that key for all shown items. With an empty
    /// FlyIconInfos only the PlayAndWaitAll remains.
    /// </summary>
    private AbstractIntervalAction AddAnimation(FlyIconModelDto dto, GameFieldPresenter gameFieldPresenter, string state,
      string key)
    {
      IActionBuilder builder = ParallelActionBuilder.CreateActionBuilder();
      foreach(ReelLinePositionIconInfo itemInfo in dto.FlyIconInfos)
      {
        IActionBuilder seriesAction = SeriesActionBuilder.CreateActionBuilder();
        seriesAction.Add(gameFieldPresenter.Show(key, (IIconLocation) itemInfo));
        builder.Add(seriesAction.Build());
      }
      builder.Add(gameFieldPresenter.PlayAndWaitAll(key, state));
      return builder.Build();
    }

    protected override AbstractIntervalAction
      DisposeActionsSetFunc(IFeatureBuilderViewInfo featureBuilderViewInfo,
        IActionFeatureContext actionFeatureContext)
    {
      // All three presenters come from fields set by FlyAnimSetFunc.
      ResourceReference resourceReferenceByPath = featureBuilderViewInfo.GetResourceReferenceByPath(FlyingIconsResourcePath);
      // All references under the pre and post paths are released.
      var allResourceReferencesByPath = featureBuilderViewInfo.GetAllResourceReferencesByPath(_flyingIconsPreResourcePath);
      var allPostResourceReferencesByPath = featureBuilderViewInfo.GetAllResourceReferencesByPath(_flyingIconsPostResourcePath);
      var actions = new List<AbstractIntervalAction>();
      // Each presenter is hidden before it is disposed, and the base fly resource is released
      // right after its presenter.
      actions.Add(GameFieldPresenter.HideAll());
      actions.Add(GameFieldPresenter.Dispose());
      actions.Add(new DisposeResourceAction(resourceReferenceByPath));
      actions.Add(_gamePreFieldPresenter.HideAll());
      actions.Add(_gamePreFieldPresenter.Dispose());
      actions.Add(_gamePostFieldPresenter.HideAll());
      actions.Add(_gamePostFieldPresenter.Dispose());
      foreach (ResourceReference assetInstanceResource in allResourceReferencesByPath)
      {
        actions.Add(new DisposeResourceAction(assetInstanceResource));
      }
      foreach (ResourceReference assetInstanceResource in allPostResourceReferencesByPath)
      {
        actions.Add(new DisposeResourceAction(assetInstanceResource));
      }
      return new QuickSeriesAction(actions);
    }

    /// <summary>
    /// Registered as "Glow Set". It returns the pre presenter's glow_key items to the "default"
    /// state for the icons of the last fly. A second call, or a call before FlyAnim, yields an
    /// empty series.
    /// </summary>
    protected AbstractIntervalAction CancelGlowAnimation(IFeatureBuilderViewInfo featureBuilderViewInfo,
      IActionFeatureContext actionFeatureContext)
    {
      IActionBuilder seriesAction = SeriesActionBuilder.CreateActionBuilder();
      // This only logs; whether the reset below runs depends solely on the stored DTO.
      if (_gamePreFieldPresenter == null)
        Log.Info("FlyIconsPrePostAnimationActionSource -> CancelGlowAnimation -> _gamePreFieldPresenter is null");
      if (_dto != null && _dto.FlyIconInfos.Count > 0)
        seriesAction.Add(AddAnimation(_dto, _gamePreFieldPresenter, "default", "glow_key"));
      // Clearing the DTO makes the next call return an empty series instead of resetting the glow
      // again.
      _dto = null;
      return seriesAction.Build();
    }

    protected override Dictionary<string, Func<IFeatureBuilderViewInfo, IActionFeatureContext, AbstractIntervalAction>>
      FillAnimationSets()
    {
      Dictionary<string, Func<IFeatureBuilderViewInfo, IActionFeatureContext, AbstractIntervalAction>>
        animationSets = base.FillAnimationSets();
      // Dictionary.Add throws ArgumentException if the key already exists; the base sets use four
      // other names.
      animationSets.Add("Glow Set", CancelGlowAnimation);
      return animationSets;
    }
  }
}
