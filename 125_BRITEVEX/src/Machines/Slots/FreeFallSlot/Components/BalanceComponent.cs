/*
 * Credits the respin win to the balance when the free-fall state machine moves into a respin from
 * a regular, free or gift spin. It skips the credit when that same response already went through
 * the two-argument AddBalance. The override records each credited response, and the respin handler
 * compares the state machine's current response against it. OnInitialize casts the state machine,
 * OnStart attaches the three handlers and OnStop detaches them.
 */
using Core.Controllers.Infra.Events;
using SF.Common.Threading;
using BRITEVEX.Contracts.Balance;
using BRITEVEX.Contracts.UserInfo;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Controllers.Events;
using BRITEVEX.AutofacExtensions.Factories;
using Monosyne.Events;
using ReelsEngine.BaseGame.StateMachine.States;

namespace BRITEVEX.Machines.Slots.FreeFallSlot.Components
{
  class BalanceComponent : Slots.Components.BalanceComponent
  {
    /// <summary>
    /// Set in OnInitialize by an as-cast; OnStart dereferences it, so it must be a
    /// FreeFallGameStateMachine by then.
    /// </summary>
    FreeFallGameStateMachine<SpinResponseEx> _jsm;
    /// <summary>
    /// Last response credited through the two-argument AddBalance; the comparison is by reference,
    /// so a separate but equal response object counts as new.
    /// </summary>
    SpinResponseEx _lastAddedResponse;

    public BalanceComponent(IUserInfoService userInfoService, IBalanceProvider balanceProvider, BetManager betManager, ICommandFactory commandFactory) :
      base(userInfoService, balanceProvider, betManager, commandFactory)
    {
    }

    protected override void OnInitialize()
    {
      base.OnInitialize();
      _jsm = StateMachine as FreeFallGameStateMachine<SpinResponseEx>;
    }

    protected override void OnStart()
    {
      base.OnStart();
      _jsm.RegularSpinToRespin.Triggered += OnRespinTriggered;
      _jsm.FreeSpinToRespin.Triggered += OnRespinTriggered;
      _jsm.GiftSpinToRespin.Triggered += OnRespinTriggered;
    }

    void OnRespinTriggered (Event @event)
    {
      var current = GameEnvironment.GameStateMachine.MakeRequest.CurrentResponse;

      // Not call add balance if it already added.
      if (current != _lastAddedResponse)
      {
        AddBalance(current.WinAmount);
      }
    }

    protected override void AddBalance(SpinResponseEx current, SpinResponseEx previous)
    {
      base.AddBalance(current, previous);
      // Recorded after the base call, so a later respin trigger for this same response does not
      // credit it a second time.
      _lastAddedResponse = current;
    }

    protected override void OnStop()
    {
      base.OnStop();
      _jsm.RegularSpinToRespin.Triggered -= OnRespinTriggered;
      _jsm.FreeSpinToRespin.Triggered -= OnRespinTriggered;
      _jsm.GiftSpinToRespin.Triggered -= OnRespinTriggered;
    }
  }
}
