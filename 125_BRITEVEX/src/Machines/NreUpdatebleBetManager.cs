/*
 * Bet manager whose algorithm is a TotalBetManagerAlgorithm built from the bus service, the
 * response tracker and the feature trigger source. Feature availability, feature refresh and the
 * FeaturesUpdated event are all forwarded to whichever algorithm instance is current.
 */
namespace BRITEVEX.Machines {
  using System;
  using System.Collections.Generic;
  using global::EventBus;

  using BRITEVEX.Contracts.UserInfo;
  using BRITEVEX.GameNRE.Model;
  using BRITEVEX.Machines.BetManagerTools;
  using BRITEVEX.Machines.Controllers.Events;
  using BRITEVEX.Machines.Networking.API;

  public class NreUpdatebleBetManager : BetManager, IUpdatebleBetManager {
    private readonly IResponseTrackerEvent _responseTrackerEvent;
    private readonly IEventTriggerSource<IReadOnlyCollection<NreGameFeature>> _hmbEventTriggerSource;

    public NreUpdatebleBetManager(
      IUserInfoProvider userInfoProvider,
      IEventTriggerSource<IReadOnlyCollection<NreGameFeature>> hmbEventTriggerSource,
      IResponseTrackerEvent responseTrackerEvent,
      IEventBusService eventBusService
    ) : base(
      userInfoProvider,
      eventBusService
    ) {
      _hmbEventTriggerSource = hmbEventTriggerSource;
      _responseTrackerEvent = responseTrackerEvent;
    }

    /// <summary>
    /// Handlers attach to the algorithm instance that exists at subscription time. If
    /// CreateAlgorithm runs again, earlier handlers stay on the old instance, and subscribing
    /// before any algorithm is created fails.
    /// </summary>
    public event Action FeaturesUpdated {
      add => BetManagerAlgorithm.FeaturesUpdated += value;
      remove => BetManagerAlgorithm.FeaturesUpdated -= value;
    }

    /// <summary>
    /// Each call replaces the algorithm with a new instance, so any state held by the previous
    /// algorithm is lost.
    /// </summary>
    public override void CreateAlgorithm() {
      BetManagerAlgorithm = new TotalBetManagerAlgorithm(EventBusService, _responseTrackerEvent, _hmbEventTriggerSource);
    }

    public bool IsCurrentFeaturesAvailable() {
      return BetManagerAlgorithm.IsCurrentFeaturesAvailable();
    }

    public void ActualizeFeatures() {
      BetManagerAlgorithm.ActualizeFeatures();
    }
  }
}
