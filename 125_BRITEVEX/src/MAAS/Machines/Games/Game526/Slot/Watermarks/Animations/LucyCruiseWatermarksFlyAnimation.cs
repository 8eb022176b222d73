/*
 * Builds the per-spin watermark animation. As each reel of the first reel engine stops, the
 * watermarks on that reel are revealed with a sound, given their value text and played. Once all
 * reels have stopped, the game field is reset and the watermarks fly, while rendered copies play
 * at their reel positions alongside the base class's fly animation. Reel stops are signalled
 * through WaitAction objects whose Skip flag is set by reel-engine and state-machine handlers;
 * these objects are replaced each time the machine leaves Idle. The reel positions for the
 * rendered copies come from the slot-state init event.
 */
using System;
using ContentSystem.Scenes;
using System.Collections.Generic;
using System.Linq;
using Core.Controllers.Infra.Events;
using EventBus;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Components;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using ReelsEngine.BaseGame;
using BRITEVEX.Machines.Slots.Components.Actions.Sounds;
using BRITEVEX.Machines.Slots.Games.Common.Actions;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
using BRITEVEX.Machines.Slots.Games.Common.GameFieldPresenter;
using BRITEVEX.Machines.Slots.Games.Common.Geometry;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Animations.Fly;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Configurations.Storage;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Detectors.Facade;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.ResourceProviders.Animation.Facade;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Heropedia.DynamicTextProvider;
using BRITEVEX.Machines.Slots.Games.Common.SlotState.Dto;
using BRITEVEX.Machines.Slots.Games.Common.SlotState.Events;

namespace BRITEVEX.MAAS.Machines.Games.Game526.Slot.Watermarks.Animations
{
  public class LucyCruiseWatermarksFlyAnimation : IconWatermarksFlyComponent
  {
    private ISlotsComponents526Configuration _configuration;
    /// <summary>
    /// Only stops from this reel engine, and icons on game field 0, drive the per-reel reveal.
    /// </summary>
    private const int ReelEngineIndex = 0;

    private readonly IIconWatermarksDynamicTextProvider _dynamicTextProvider;
    private readonly IIconWatermarksReelEngineProxy _reelEngineProxy;
    private readonly IEventBusService _eventBusService;
    /// <summary>
    /// This is set from SlotStateInitEvent in HandleEvent and read by GetRenderAnimation while the
    /// fly animation is built, so that event must arrive first.
    /// </summary>
    private PositionOnReelsDto _positionOnReelsDto;

    /// <summary>
    /// Holds one wait per reel; each is released when its reel stops, and all are released when the
    /// state machine enters Stop.
    /// </summary>
    private WaitAction[] _waitPerReelStop;
    /// <summary>
    /// Released only when the state machine enters Stop, this wait holds the fly step until every
    /// reel has stopped.
    /// </summary>
    private WaitAction _waitAllReelsStop;

    private SoundPlayerNode _revealSoundObject;
    private SoundPlayerNode _flySoundObject;

    private ContainerNode _watermarksHolder;
    private AbstractNode _watermarksResource;

    public override string Type
    {
      get { return "LucyCruiseIconWatermarksFlyAnimation"; }
    }

    public LucyCruiseWatermarksFlyAnimation(IIconWatermarksDynamicTextProvider dynamicTextProvider,
        AnimationPlayerComponent animationPlayerComponent,
        IEventBusService eventBusService,
        IIconWatermarksDetectorsFacade iconWatermarksDetectorsFacade,
        IIconWatermarksAnimationResourceProvidersFacade iconWatermarksResourceProviderFacade,
        IIconWatermarksConfigurationStorage iconWatermarksConfigurationStorage,
        IIconWatermarksReelEngineProxy iconWatermarksReelEngineProxy) : base(
        animationPlayerComponent, eventBusService, iconWatermarksDetectorsFacade, iconWatermarksResourceProviderFacade,
        iconWatermarksConfigurationStorage, iconWatermarksReelEngineProxy)
    {
      _dynamicTextProvider = dynamicTextProvider;
      _reelEngineProxy = iconWatermarksReelEngineProxy;
      _eventBusService = eventBusService;
    }

    public void AddConfiguration(ISlotsComponents526Configuration configuration)
    {
      _configuration = configuration;
    }

    protected override bool HandleEvent(IEvent e)
    {
      var slotStateInitEvent = e as SlotStateInitEvent;
      if (slotStateInitEvent != null)
      {
        _positionOnReelsDto = slotStateInitEvent.PositionOnReelsDto;
      }

      // The event is still passed to the base class, so its own handling is unchanged.
      return base.HandleEvent(e);
    }

    protected override void OnInitialize()
    {
      base.OnInitialize();

      _revealSoundObject = GameEnvironment.Sounds.BfSearch<ContainerNode>(_configuration.WatermarksStopSoundId)
          .FindByType<SoundPlayerNode>().First();
      _flySoundObject = GameEnvironment.Sounds.BfSearch<ContainerNode>(_configuration.WatermarksFlySoundId)
          .FindByType<SoundPlayerNode>().First();

      _watermarksHolder = GameEnvironment.RootScene.BfSearch<ContainerNode>(_configuration.WatermarksHolder);
      // One instance of the animation utils scene is created and kept under the holder node for
      // the component's lifetime. Its P_<reel>_<line> children are the rendered watermark copies.
      _watermarksResource =
          SceneFactory.CreateAndInitialize<AbstractNode>(_configuration.WatermarksAnimationUtilsResourcePath);
      _watermarksHolder.AddChild(_watermarksResource);

      ContainerNode lanesTargetNode = GameEnvironment.RootScene.BfSearch<ContainerNode>(_configuration.WatermarksFlyTargetId);
      lanesTargetNode.BoundingRect.Width = lanesTargetNode.BoundingRect.Height = 50;

      // There are exactly five waits, so OnReelStopped expects a reel index from 0 to 4.
      _waitPerReelStop = new WaitAction[5] {new WaitAction(), new WaitAction(), new WaitAction(), new WaitAction(), new WaitAction() };
      _waitAllReelsStop = new WaitAction();

      _reelEngineProxy.AllReelEngines[ReelEngineIndex].ReelStoped += OnReelStopped;
      StateMachine.Idle.Exited += OnReelsStarted;
      StateMachine.Stop.Entered += OnReelsStopped;
    }

    protected override void OnDispose()
    {
      base.OnDispose();

      // The resource is detached from the holder before it is disposed, and then the field is
      // cleared.
      _watermarksHolder.RemoveChild(_watermarksResource, ComponentRemoveMode.Detach);
      _watermarksResource.Dispose();
      _watermarksResource = null;

      _reelEngineProxy.AllReelEngines[ReelEngineIndex].ReelStoped -= OnReelStopped;
      StateMachine.Idle.Exited -= OnReelsStarted;
      StateMachine.Stop.Entered -= OnReelsStopped;
    }

    private void OnReelStopped(int reel)
    {
      // Releases only this reel's wait, which lets that reel's reveal branch go on.
      _waitPerReelStop[reel].Skip = true;
    }

    private void OnReelsStopped()
    {
      // Entering Stop releases every reel's wait and the all-stopped wait, so reels that never
      // raised ReelStoped do not hold up the animation.
      for (int i = 0; i < _waitPerReelStop.Length; i++)
        _waitPerReelStop[i].Skip = true;
      _waitAllReelsStop.Skip = true;
    }

    private void OnReelsStarted()
    {
      // The waits are replaced rather than reset, because animations built earlier keep references
      // to the old objects. Only an animation built after this point waits on the new ones.
      for (int i = 0; i < _waitPerReelStop.Length; i++)
        _waitPerReelStop[i] = new WaitAction();
      _waitAllReelsStop = new WaitAction();
    }

    protected override AbstractIntervalAction GetAnimation(string watermarkKey,
        IconWatermarksFlyAnimationConfiguration configuration,
        IReadOnlyList<ReelLinePositionIconInfo> viewReelWatermarks, GameFieldPresenter gameFieldPresenter)
    {
      // The outer builder is a series: it publishes ShowIconWatermarks, runs the per-reel reveals
      // in parallel, waits for all reels to stop, resets the field and then flies.
      IActionBuilder builder = SeriesActionBuilder.CreateActionBuilder();

      builder.Add(new FuncIntervalAction(() => { _eventBusService.Publish("BRITEVEX.IconWatermarks", "ShowIconWatermarks", watermarkKey); }));

      // The input is copied to a list once, so the per-reel filters below and the fly step share
      // the same copy.
      var watermarkIconsAnimation = viewReelWatermarks.ToList();

      IActionBuilder reelRevealActions = ParallelActionBuilder.CreateActionBuilder();
      for (int i = 0; i < _waitPerReelStop.Length; i++)
      {
        var builderForReel = SeriesActionBuilder.CreateActionBuilder();
        var reelIconInfo = watermarkIconsAnimation.Where(x => x.GameFieldIndex == ReelEngineIndex && x.ReelIndex == i);
        if (reelIconInfo.Any())
        {
          ReelLinePositionIconInfo[] revealReelIcons = reelIconInfo.ToArray();
          // Each reel branch waits on its own reel, then plays the reveal sound, shows the icons,
          // sets their text and plays the play state, in that order.
          builderForReel.Add(_waitPerReelStop[i]);
          builderForReel.Add(new PlaySoundAction(_revealSoundObject));
          builderForReel.Add(LucyCruiseAnimationsHelper.ShowWatermarks(revealReelIcons, gameFieldPresenter));
          builderForReel.Add(LucyCruiseAnimationsHelper.SetTextOnIcons(revealReelIcons, gameFieldPresenter,_dynamicTextProvider));
          builderForReel.Add(LucyCruiseAnimationsHelper.WaitChangeState(revealReelIcons, gameFieldPresenter, "play"));
          reelRevealActions.AppendBuilder(builderForReel);
        }
      }

      builder.AppendBuilder(reelRevealActions);
      // Without this wait the fly could start as soon as the reels with watermarks have been
      // revealed, before the other reels stop.
      builder.Add(_waitAllReelsStop);
      builder.Add(gameFieldPresenter.FullReset());
      builder.Add(GetFlyingAnimation(watermarkKey, configuration, watermarkIconsAnimation, gameFieldPresenter));

      return builder.Build();
    }

    private AbstractIntervalAction GetFlyingAnimation(string watermarkKey,
        IconWatermarksFlyAnimationConfiguration configuration,
        IReadOnlyList<ReelLinePositionIconInfo> viewReelWatermarks, GameFieldPresenter gameFieldPresenter)
    {
      // The rendered copies, the fly sound, the icons' show state and the base class's fly
      // animation all start together.
      IActionBuilder builder = ParallelActionBuilder.CreateActionBuilder();

      builder.Add(GetRenderAnimation(watermarkKey, _watermarksResource, viewReelWatermarks));
      builder.Add(new PlaySoundAction(_flySoundObject));
      builder.Add(LucyCruiseAnimationsHelper.WaitChangeState(viewReelWatermarks, gameFieldPresenter, "show"));
      builder.Add(base.GetAnimation(watermarkKey, configuration, viewReelWatermarks, gameFieldPresenter));

      return builder.Build();
    }

    private AbstractIntervalAction GetRenderAnimation(string watermarkKey, AbstractNode watermarksInstance,
        IReadOnlyList<ReelLinePositionIconInfo> icons)
    {
      // The builder's capacity is set to the icon count, since each icon adds one series.
      IActionBuilder builder = ParallelActionBuilder.CreateActionBuilder(icons.Count);

      foreach (var iconInfo in icons)
      {
        // Each rendered copy is found in the utils scene instance by the id P_<reel>_<line>. It is
        // placed at the icon's reel position, taken from the stored position data for the icon's
        // game field.
        PositionOnReelsEngineDto posInfo =
            _positionOnReelsDto.GetPositionOnReelsEngineDto(iconInfo.GameFieldIndex);
        var watermarkIcon = watermarksInstance.FindById<ControlNode>("P_" + iconInfo.ReelIndex + "_" + iconInfo.LineIndex);

        builder.Add(new SeriesAction(
            new ChangePositionOnReelAction(posInfo, iconInfo.ReelIndex, iconInfo.LineIndex,
                () => { return watermarkIcon; }),
            new FuncIntervalAction(() =>
            {
                // The offset is added after ChangePositionOnReelAction has placed the node, so it
                // moves the copy away from its reel position.
                watermarkIcon.TransformModel.Position += ProvidePositionOffsetByIconLocation(watermarkKey, iconInfo);
            }),
            new WaitAndChangeStateAction("show", "default", watermarkIcon)));
      }

      return builder.Build();
    }
  }
}
