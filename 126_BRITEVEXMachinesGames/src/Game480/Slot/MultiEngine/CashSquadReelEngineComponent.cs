/*
 * Controls which reel engine is active as play moves between base spins, respins and free spins.
 * Feature starts arrive both from the slot-state events hooked in OnStart and from the CashSquad
 * event-bus events subscribed in OnInitialize. Each handler takes a default or independent
 * reels-mode id from the selector, activates that engine under two scene nodes, and dispatches
 * ChangeEngineRespinFeature with the id. Respin ends are detected in HandleEvent from the closing
 * of a coin-grab result popup. After SlotCompletingEvent has been seen, no further engine switch
 * takes place.
 */
namespace BRITEVEX.Machines.Games.Game480.Slot.MultiEngine
{
  using System;
  using System.Collections.Generic;
  using AnimationPlayer.Contracts;
  using Core.Controllers.Infra.Events;
  using Icons;
  using Monosyne.Ext;
  using Monosyne.Scene.V3;
  using global::ReelsEngine;
  using Slots.Components;
  using Slots.Components.FakeReels;
  using Slots.Components.IconReel;
  using Slots.Components.MultiEngine;
  using Slots.Components.DefaultReelsEngine;
  using Slots.Games.Common.Actions.Builders;
  using Slots.Games.Common.AnimationPlayer;
  using Slots.Games.Common.CashSlotComponents.MultiReelTypes.ReelsModeSelector;
  using Slots.Games.Common.Commands;
  using Slots.Games.Common.Commands.Base;
  using Slots.Games.Common.FeatureManager.AbstractAction;
  using CoinGrab.Predicates;
  using global::EventBus;
  using global::EventBus.Extensions;
  using Networking.Model;
  using SlotEventDispatcher;
  using SlotEventDispatcher.EventData;

  public class CashSquadReelEngineComponent : DefaultMultiEngineReelEngineComponent
  {
    private readonly IEventBusService _eventBusService;
    private readonly CashSquadMultiEngineIconRenderObjectComponent _iconRenderObjectComponent;
    private readonly IChannelControllable _animationPlayer;
    /// <summary>
    /// These event-bus subscriptions are made in OnInitialize and are disposed and cleared in
    /// OnDispose.
    /// </summary>
    private readonly List<IDisposable> _subscriptions = new List<IDisposable>();
    /// <summary>
    /// This flag is set by SlotCompletingEvent and is never reset in this class. While it is true,
    /// free-spin starts, respin starts and SwitchEngines all return early.
    /// </summary>
    private bool _isCompleted;

    /// <summary>
    /// The field is public so a selector can be assigned before initialization. If it is left null,
    /// OnInitialize creates a CashReelsModeIdSelector.
    /// </summary>
    public ICashReelsModeIdSelector CashReelsModeIdSelector;

    public CashSquadReelEngineComponent(Monosyne.Game game, MultiEngineReelConfigComponent configComponent, IMultiEngineIconEnumerator iconEnumeratorComponent,
      MultiEngineIconRenderObjectComponent iconRenderObjectComponent, MultiEngineAnimIconRenderObjectComponent animIconRenderObjectComponent,
      IconModelComponent iconModelComponent, IEventBusService eventBusService, AnimationPlayerComponent animationPlayerComponent) 
      : base(game, configComponent, iconEnumeratorComponent, iconRenderObjectComponent, animIconRenderObjectComponent, iconModelComponent)
    {
      _eventBusService = eventBusService;
      IconEnumeratorComponent.WithReelEngineComponent(this);
      // This cast throws unless the render component passed in is the CashSquad subtype, which
      // CreateReelEngine needs for AddReelEngine.
      _iconRenderObjectComponent = (CashSquadMultiEngineIconRenderObjectComponent)iconRenderObjectComponent;
      _animationPlayer = animationPlayerComponent.AnimationPlayer;
    }

    protected override void OnInitialize()
    {
      // The selector is created before base.OnInitialize runs, and CreateReelEngine reads it.
      if (CashReelsModeIdSelector == null)
      {
        CashReelsModeIdSelector = new CashReelsModeIdSelector(CashSquadConstants.DefaultReelsModeIds, CashSquadConstants.IndependentReelsModeIds);
      }

      base.OnInitialize();

      _subscriptions.Add(_eventBusService.SubscribeSimple("CashSquad", "CashSquad.StartRespins", OnStartRespins));
      _subscriptions.Add(_eventBusService.SubscribeSimple("CashSquad", "CashSquad.StartFreeSpins", OnStartFreeSpins));

      // On game start, a respin that is still in progress takes precedence and shows the
      // independent engine. Otherwise, pending free spins select the default free-spins engine.
      if (new FeatureActualRespinDetectorCommand(StartGameResponse).GetCommandResult())
      {
        OnRespinBegin(StartGameResponse);
      }
      else if (StartGameResponse.Spin.NextSpinWillBeFreeSpin)
      {
        OnFreeSpinsBegin(StartGameResponse);
      }
    }
    
    protected override void OnStart()
    {
      base.OnStart();
      
      // Handlers attached here are detached in OnStop, so every OnStart must be followed by a
      // matching OnStop.
      GameEnvironment.SlotState.StartGeneralFreeSpins += OnFreeSpinsBegin;
      GameEnvironment.SlotState.StopFreeSpins += OnFreeSpinsEnd;
      GameEnvironment.SlotState.StartGeneralRespin += OnRespinBegin;
    }

    protected override void OnStop()
    {
      GameEnvironment.SlotState.StartGeneralFreeSpins -= OnFreeSpinsBegin;
      GameEnvironment.SlotState.StopFreeSpins -= OnFreeSpinsEnd;
      GameEnvironment.SlotState.StartGeneralRespin -= OnRespinBegin;
      base.OnStop();
    }

    protected override void OnDispose()
    {
      _subscriptions.DisposeAll();
      _subscriptions.Clear();
      base.OnDispose();
    }

    protected override bool HandleEvent(IEvent e)
    {
      // Closing either coin-grab result popup ends the respin.
      if (SimpleEventWithId.TryGetSimpleEventData<StringEventData>(e, "CloseMachinePopupEventId", out var data)
       && (data.Value == "ShowWinCoinGrabPopupEvent" || data.Value == "ShowLoseCoinGrabPopupEvent"))
      {
        OnRespinEnd();
      }
      else if (SimpleEventWithId.IsSimpleEvent(e, "EndFsPopupOpenedEventId") &&
        CurrentResponse.Spin.WasFreeSpinsLastRound && CurrentResponse.Respin.WasLastRespin)
      {
        new DispatchEventCommand(GameEnvironment.SlotEventDispatcher, new SimpleEventWithId("CashSquad.HideStaticMultiPopupAction")).Execute();
      }
      else if (SimpleEventWithId.IsSimpleEvent(e, "SlotCompletingEvent"))
      {
        _isCompleted = true;
      }
      
      // Every event still reaches the base handler after these checks.
      return base.HandleEvent(e);
    }

    protected override ReelEngine CreateReelEngine(int index)
    {
      // An index found in the default mode map gets the base engine. Any other index gets an
      // IconReelEngine, which is also registered with the CashSquad render component.
      if (CashReelsModeIdSelector.DefaultReelsModeIds.ContainsValue(index))
      {
        return base.CreateReelEngine(index);
      }

      var engine = new IconReelEngine(Game, IconRenderObjectComponent.IconRenderObjects[index],
        AnimIconRenderObjectComponent.AnimIconRenderObjects[index], GetIconModel(index), ConfigComponent.ReelConfigs[index], 
        IconEnumeratorComponent.IconEnumerators[index]);
      _iconRenderObjectComponent.AddReelEngine(index, engine);
      return engine;
    }

    private void OnStartRespins()
    {
      OnRespinBegin(CurrentResponse);
    }

    private void OnStartFreeSpins()
    {
      OnFreeSpinsBegin(CurrentResponse);
    }
    
    /// <summary>
    /// The mode id is read from CurrentResponse, not from the response argument. This early return
    /// also skips the dispatched event, which the check inside SwitchEngines alone would not do.
    /// </summary>
    private void OnFreeSpinsBegin(SpinResponseEx response)
    {
      if (_isCompleted)
      {
        return;
      }

      var reelsModeId = CashReelsModeIdSelector.GetDefaultReelsModeId(CurrentResponse);
      SwitchEngines(reelsModeId);
      new DispatchEventCommand(GameEnvironment.SlotEventDispatcher, new SimpleEventWithId("ChangeEngineRespinFeature", reelsModeId)).Execute();
    }

    /// <summary>
    /// There is no _isCompleted check here, so after completion the multi popup and the event are
    /// still sent, even though SwitchEngines itself returns early.
    /// </summary>
    private void OnFreeSpinsEnd(SpinResponseEx response)
    {
      PlayMultiPopupAction();
      var reelsModeId = CashReelsModeIdSelector.GetDefaultReelsModeId(CurrentResponse);
      SwitchEngines(reelsModeId);
      new DispatchEventCommand(GameEnvironment.SlotEventDispatcher, new SimpleEventWithId("ChangeEngineRespinFeature", reelsModeId)).Execute();
    }

    private void OnRespinBegin(SpinResponseEx response)
    {
      if (_isCompleted)
      {
        return;
      }

      // The independent mode id is read from CurrentResponse, and the response argument is used
      // only for the free-spin check below.
      var reelsModeId = CashReelsModeIdSelector.GetIndependentReelsModeId(CurrentResponse);
      SwitchEngines(reelsModeId);
      new DispatchMultipleEventCommand(GameEnvironment.SlotEventDispatcher,
        new SimpleEventWithId("ChangeEngineRespinFeature", reelsModeId),
        new SimpleEventWithId("RespinBegin")).Execute();
      
      // The total-win update is sent only for respins that do not lead into free spins.
      if (!response.Spin.NextSpinWillBeFreeSpin)
      {
        new DispatchEventCommand(GameEnvironment.SlotEventDispatcher, new SimpleEventWithId("RespinUpdateTotalWin")).Execute();
      }
    }

    private void OnRespinEnd()
    {
      // The multi popup feature plays unless this was the last respin of the last free-spin round.
      // In that case the static popup action is dispatched instead, and HandleEvent hides it when
      // the end-of-free-spins popup opens.
      if (!CurrentResponse.Spin.WasFreeSpinsLastRound || !CurrentResponse.Respin.WasLastRespin)
      {
        PlayMultiPopupAction();
      }
      else
      {
        new DispatchEventCommand(GameEnvironment.SlotEventDispatcher, new SimpleEventWithId("CashSquad.PlayStaticMultiPopupAction")).Execute();
      }
      
      var reelsModeId = CashReelsModeIdSelector.GetDefaultReelsModeId(CurrentResponse);
      SwitchEngines(reelsModeId);
      new DispatchMultipleEventCommand(GameEnvironment.SlotEventDispatcher,
        new SimpleEventWithId("ChangeEngineRespinFeature", reelsModeId),
        new SimpleEventWithId("RespinEnd")).Execute();
    }

    /// <summary>
    /// The same engine id is activated under two nodes: the control found on the root scene, using
    /// the controller name slot{id}, and the reels node, using gamefield_{id}. For example, an id
    /// of 3 uses slot3 and gamefield_3.
    /// </summary>
    private void SwitchEngines(int id)
    {
      if (_isCompleted)
      {
        return;
      }
      
      const string MainReelsNodePrefix = "slot";
      var machineReelControllerName = $"{MainReelsNodePrefix}{id}";
      var rootNode = GameEnvironment.RootScene.FindByControl();
      new ChangeActiveEngineCommand(ReelEngines, id, rootNode, machineReelControllerName).Execute();

      const string GameFieldControllerPrefix = "gamefield_";
      var adapterName = $"{GameFieldControllerPrefix}{id}";
      var reelsNode = GameEnvironment.RootScene.FindById<ControlNode>("reels");
      new ChangeActiveEngineCommand(ReelEngines, id, reelsNode, adapterName).Execute();
    }

    private void PlayMultiPopupAction()
    {
      // Queues a single StartFeatureAction on a channel named after this class and then plays that
      // channel.
      var actionBuilder = SeriesActionBuilder.CreateActionBuilder();
      actionBuilder.Add(new StartFeatureAction("CashSquadMultiPopupFeatureId", 0, GameEnvironment.SlotEventDispatcher));
      _animationPlayer.AddInChannel(nameof(CashSquadReelEngineComponent), actionBuilder.Build());
      _animationPlayer.PlayChannel(nameof(CashSquadReelEngineComponent));
    }
  }
}
