/*
 * Plays the base icon flight together with a particle effect that travels with each flying icon to
 * the pin. FlyAnimSetFunc first builds a particles presenter, which gives each icon its own
 * resource instance, taken in order from the references under the particles path. It then builds
 * the base fly presenter. After the before-fly sound state is stopped, the icon flights and the
 * particle flights run in parallel inside the "FlyChanellId" channel. DisposeActionsSetFunc hides
 * and disposes both presenters, so it must be built after FlyAnim; it also releases the base fly
 * resource and every particles reference.
 */
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.Actions.AnimationPlayer;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Reels;
using BRITEVEX.Machines.Slots.Games.Common.Features;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.FlyIcons;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
using BRITEVEX.Machines.Slots.Games.Common.GameFieldPresenter;
using BRITEVEX.Machines.Slots.Games.Common.GameFieldPresenter.Resource;
using BRITEVEX.Machines.Slots.Games.Common.ResourceManagement_new;
using BRITEVEX.Machines.Slots.Games.Common.ResourceManagement_new.Actions;
using ReelsEngine;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using BRITEVEX.AnimationActions;
using BRITEVEX.AnimationActions.StateMachine;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using System.Collections.Generic;
using Monosyne.Scene.Common;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.ActionSources.FlyReferenceRenderObject
{
    using GameFieldPresenter = BRITEVEX.Machines.Slots.Games.Common.GameFieldPresenter.GameFieldPresenter;
  internal class FlyIconsWithParticlesActionSource : FlyRenderReferenceObjectActionSource
  {
    private GameFieldPresenter _particlesGameFieldPresenter;

    /// <summary>
    /// Path whose references supply one particle instance per flying icon.
    /// </summary>
    private readonly string _flyingIconsParticlesResourcePath;

    public FlyIconsWithParticlesActionSource(
      string flyingIconsParticlesResourcePath,
      string flyingIconsResourcePath,
      int replaceFlyIconId = -1
    ) : base(flyingIconsResourcePath, replaceFlyIconId)
    {
      _flyingIconsParticlesResourcePath = flyingIconsParticlesResourcePath;
    }

    protected override AbstractIntervalAction
      FlyAnimSetFunc(IFeatureBuilderViewInfo featureBuilderViewInfo,
        IActionFeatureContext actionFeatureContext)
    {
      // The cast throws InvalidCastException if the current feature view DTO is not a
      // FlyIconModelDto.
      FlyIconModelDto outerContainerInfos = (FlyIconModelDto) featureBuilderViewInfo.CurrentFeatureViewDto;
      _particlesGameFieldPresenter =
        InitParticlesGameFieldPresenter(featureBuilderViewInfo, actionFeatureContext, outerContainerInfos);
      GameFieldPresenter = InitGameFieldPresenter(featureBuilderViewInfo, actionFeatureContext);
      IActionBuilder combine = SeriesActionBuilder.CreateActionBuilder();
      combine.Add(new ChangeStateAction("stop", () => AnimBeforeFlySoundSo.StateMachine, false));
      IActionBuilder parallel = ParallelActionBuilder.CreateActionBuilder();
      parallel.Add(AddFlyAnimations(featureBuilderViewInfo, outerContainerInfos, GameFieldPresenter));
      // This must come after InitGameFieldPresenter above, which creates the fly resource instance
      // that AddParticlesFlyAnimations reads its duration from.
      parallel.Add(AddParticlesFlyAnimations(featureBuilderViewInfo, outerContainerInfos));
      combine.Add(parallel.Build());
      return new PlayInChannelAction("FlyChanellId", combine.Build(), actionFeatureContext.AnimationPlayer);
    }

    /// <summary>
    /// Pairs the i-th flying icon with the i-th reference under the particles path; for example,
    /// three icons use references 0, 1 and 2. Fewer references than icons throws
    /// IndexOutOfRangeException. Two icon infos that compare equal make Dictionary.Add throw
    /// ArgumentException.
    /// </summary>
    private GameFieldPresenter InitParticlesGameFieldPresenter(IFeatureBuilderViewInfo featureBuilderViewInfo,
      IActionFeatureContext actionFeatureContext, FlyIconModelDto dto)
    {
      ResourceReference[] flyIconsResourceReference =
        featureBuilderViewInfo.GetAllResourceReferencesByPath(_flyingIconsParticlesResourcePath);
      Dictionary<IIconLocation, IReferenceResourceProvider> referenceResourceBinder =
        new Dictionary<IIconLocation, IReferenceResourceProvider>();
      for (int index = 0; index < dto.FlyIconInfos.Count; index++)
        referenceResourceBinder.Add(dto.FlyIconInfos[index],
          new ReferenceResourceProvider(flyIconsResourceReference[index].Instance));
      // The composite provider gives each icon location its own bound instance instead of one
      // shared instance.
      GameFieldPresenter gameFieldPresenter = new GameFieldPresenter(
        new ByIconLocationPositionProvider(actionFeatureContext.PositionOnReelsDto), FeatureHolder,
        new CompositeReferenceResourceProvider(referenceResourceBinder));
      gameFieldPresenter.Init();
      return gameFieldPresenter;
    }

    private AbstractIntervalAction AddParticlesFlyAnimations(IFeatureBuilderViewInfo featureBuilderViewInfo,
      FlyIconModelDto dto)
    {
      IActionBuilder builder = ParallelActionBuilder.CreateActionBuilder();
      // Particles move over the same time as the icons: the duration of the "show" state of
      // fly_key in the base fly resource, the same value AddFlyAnimations uses.
      float val = Monosyne.Ext.ActionHelpers.FindStateDuration(
        featureBuilderViewInfo.GetResourceReferenceByPath(FlyingIconsResourcePath).Instance
          .FindById<ControlNode>("fly_key"), "show");
      foreach(ReelLinePositionIconInfo itemInfos in dto.FlyIconInfos)
      {
        // For each icon the particle is first shown at its location and then moved to the pin
        // center over that duration.
        IActionBuilder seriesAction = SeriesActionBuilder.CreateActionBuilder();
        seriesAction.Add(_particlesGameFieldPresenter.Show(string.Empty, (IIconLocation) itemInfos));
        seriesAction.Add(_particlesGameFieldPresenter.MoveToPinCenter(string.Empty, itemInfos, PinCenter, val));
        builder.Add(seriesAction.Build());
      }
      // A single PlayAndWaitAll plays "show" on all particles, in parallel with their moves.
      builder.Add(_particlesGameFieldPresenter.PlayAndWaitAll(string.Empty, "show"));
      return builder.Build();
    }

    protected override AbstractIntervalAction
      DisposeActionsSetFunc(IFeatureBuilderViewInfo featureBuilderViewInfo,
        IActionFeatureContext actionFeatureContext)
    {
      ResourceReference resourceReferenceByPath = featureBuilderViewInfo.GetResourceReferenceByPath(FlyingIconsResourcePath);
      var allResourceReferencesByPath =
        featureBuilderViewInfo.GetAllResourceReferencesByPath(_flyingIconsParticlesResourcePath);
      var actions = new List<AbstractIntervalAction>();
      // Each presenter is hidden before it is disposed, and the base fly resource is released
      // right after its presenter; the particles references are released last.
      actions.Add(GameFieldPresenter.HideAll());
      actions.Add(GameFieldPresenter.Dispose());
      actions.Add(new DisposeResourceAction(resourceReferenceByPath));
      actions.Add(_particlesGameFieldPresenter.HideAll());
      actions.Add(_particlesGameFieldPresenter.Dispose());
      foreach (ResourceReference assetInstanceResource in allResourceReferencesByPath)
      {
        actions.Add(new DisposeResourceAction(assetInstanceResource));
      }
      return new QuickSeriesAction(actions);
    }
  }
}
