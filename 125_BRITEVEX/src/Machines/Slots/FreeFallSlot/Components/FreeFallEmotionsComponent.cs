/*
 * Plays the emotion reaction for a respin's win once the transition out of the respin finishes,
 * whichever state follows: regular spin, stop, free spin or gift spin. OnInitialize casts the
 * state machine, OnStart attaches the same handler to all four Finished events and OnStop removes
 * it.
 */
using Monosyne;
using BRITEVEX.Machines.Slots.Components;

namespace BRITEVEX.Machines.Slots.FreeFallSlot.Components
{
  internal class FreeFallEmotionsComponent : EmotionsGameComponent
  {
    FreeFallGameStateMachine<Networking.Model.SpinResponseEx> _ffsm;

    public FreeFallEmotionsComponent(Game game, BetManager betManager) : 
        base(game, betManager)
    {
    }

    protected override void OnInitialize()
    {
        base.OnInitialize();
        _ffsm = StateMachine as FreeFallGameStateMachine<Networking.Model.SpinResponseEx>;
    }

    protected override void OnStart()
    {
        base.OnStart();
        _ffsm.RespinToRegularSpin.Finished += OnRespinAnimationFinished;
        _ffsm.RespinToStop.Finished += OnRespinAnimationFinished;
        _ffsm.RespinToFreeSpin.Finished += OnRespinAnimationFinished;
        _ffsm.RespinToGiftSpin.Finished += OnRespinAnimationFinished;
    }

    protected override void OnStop()
    {
        base.OnStop();
        _ffsm.RespinToRegularSpin.Finished -= OnRespinAnimationFinished;
        _ffsm.RespinToStop.Finished -= OnRespinAnimationFinished;
        _ffsm.RespinToFreeSpin.Finished -= OnRespinAnimationFinished;
        _ffsm.RespinToGiftSpin.Finished -= OnRespinAnimationFinished;
    }

    void OnRespinAnimationFinished()
    {
        // Reads the win from the Respin state's current response rather than from the finishing
        // transition, so one handler serves all four exits.
        Play(_ffsm.Respin.CurrentResponse.WinAmount);
    }
  }
}
