/*
 * Extends the mega-win popup so that, for each configured jackpot id, it stores the previous and
 * current accumulated jackpot prizes in the data builder and then delays by a time that grows with
 * the count of icons whose IconId is 1. InitData must run before HandleEvent, because the jackpot
 * ids and the delay are set only there. When the RunMegaWin bus event arrives, the popup is raised
 * through the base handler with the environment's current and previous responses.
 */
namespace BRITEVEX.Machines {
  using System;
  using System.Collections.Generic;
  using System.Threading.Tasks;
  using ArtEngine.Core.ArtEngine;
  using Core.Utils;
  using global::EventBus;
  using global::EventBus.Extensions;
  using Monosyne.Ext;
  using BRITEVEX.AutofacExtensions.Factories;
  using BRITEVEX.CommonViews.Overlays;
  using BRITEVEX.Machines.Networking.Interfaces;
  using BRITEVEX.Machines.Networking.Model;
  using BRITEVEX.Machines.Slots.Components.Infra;
  using BRITEVEX.Machines.Slots.Components.PopupsComponents.LobbyPopups;
  using BRITEVEX.Machines.SlotEngine.Builders;
  public class MegaWinPopupWithJackpotComponent : MegaWinPopupComponent {
    private readonly IDisposable _subscriber;
    private readonly DataBuilder _builder;
    private readonly IJackpot _jackpot;
    private int[] _jackpotIds;
    private int _delayTime;

    public MegaWinPopupWithJackpotComponent(ControllerFactory controllerFactory, InvisibleOverlayFactory loadingOverlayFactory,
    IEventBusService eventBusSubscriber, DataBuilder builder, IJackpot jackpot)
    : base(controllerFactory, loadingOverlayFactory, null) {
      // The subscription is kept so that OnDispose can release it.
      _subscriber = eventBusSubscriber.SubscribeSimple("BRITEVEX.Machines:SlotActivities", "MachinesEventBusConstants.RunMegaWin", ShowWinPopup);
      _builder = builder;
      _jackpot = jackpot;
    }

    protected override void OnDispose() {
      base.OnDispose();
      _subscriber.DisposeIfNotNull();
    }

    private void ShowWinPopup() {
      // This calls the base handler directly, so the jackpot saving and the delay in this class's
      // override are skipped on this path.
      base.HandleEvent(GameEnvironment.ResponseHolder.CurrentResponse, GameEnvironment.ResponseHolder.PreviousResponse);
    }

    public override Task HandleEvent(SpinResponseEx current, SpinResponseEx previous) {
      foreach (var jackpotId in _jackpotIds) {
        // Prizes are rounded to whole coins before saving, for example 1234.6 becomes 1235. Keys
        // carry the jackpot id, so each jackpot gets its own pair.
        _builder.Save($"previousAccumulativeJackpotPrize{jackpotId}", Math.Round(_jackpot.GetPreviousAccumulativeJackpotPrize(jackpotId).Coins));
        _builder.Save($"currentAccumulativeJackpotPrize{jackpotId}", Math.Round(_jackpot.GetCurrentAccumulativeJackpotPrize(jackpotId).Coins));
      }

      // A delay time of zero disables the wait, but the prizes above are saved anyway.
      if (GameEnvironment.SlotState.IsFreespins || GameEnvironment.SlotState.IsFreespinRespin || _delayTime == 0)
        return TaskUtils.CompletedTask;
      if (current.WinType == MachinesGameResponseWinType.None)
        return TaskUtils.CompletedTask;

      int totalWildCount = 0;
      foreach (var machinesGameIconIDs in current.Icons) {
        if (machinesGameIconIDs.IconId == 1)
          totalWildCount++;
      }

      if (totalWildCount > 0) {
        // Task.Delay takes milliseconds, so three matching icons with a delay time of 200 wait 600
        // ms.
        return Task.Delay(totalWildCount * _delayTime);
      }

      return TaskUtils.CompletedTask;
    }

    public override void InitData(Dictionary<string, object> data) {
      base.InitData(data);
      _jackpotIds = data["JackpotIds"].GetIntArr();
      _delayTime = data["delayTime"].Int();
    }
  }
}
