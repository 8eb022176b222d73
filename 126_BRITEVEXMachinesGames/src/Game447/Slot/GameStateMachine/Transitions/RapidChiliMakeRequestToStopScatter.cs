/*
 * Replaces the base request-to-stopping test for scatter. A response passes exactly when
 * RapidChiliUtils.WonExternalBonusGame reports true against the bonus type map.
 */
namespace BRITEVEX.Machines.Games.Game447.Slot.GameStateMachine.Transitions
{
    using System;
    using System.Collections.Generic;
    using Monosyne.Fsm;
    using global::ReelsEngine.BaseGame.StateMachine;
    using global::ReelsEngine.BaseGame.StateMachine.Events;
    using global::ReelsEngine.BaseGame.StateMachine.Transitions;
    using BRITEVEX.Machines.Networking.Model;

    /// <summary>
    /// Rapid chili make request to stop scatter transition
    /// </summary>
    /// <typeparam name="TResponse">Response type</typeparam>
    public class RapidChiliMakeRequestToStopScatter<TResponse> : MakeRequestToStopScatter<TResponse>
    where TResponse : SpinResponseEx
    {
        #region Fields

        /// <summary>
        /// Read through the delegate on every test, so the transition sees the map held by the
        /// state machine.
        /// </summary>
        private readonly Func<Dictionary<int, string>> _fsBonusTypeByMachineIdSource;

        #endregion

        #region Ctor

        /// <summary>
        /// Initializes a new instance of the <see cref="RapidChiliMakeRequestToStopScatter<TResponse>" /> class.
        /// </summary>
        /// <param name="targetState">Target state</param>
        /// <param name="responseHolder">Response holder</param>
        public RapidChiliMakeRequestToStopScatter(BaseState targetState,
        ResponseHolder<TResponse> responseHolder,
        Func<Dictionary<int, string>> fsBonusTypeByMachineIdSource)
            : base(targetState, responseHolder)
        {
            _fsBonusTypeByMachineIdSource = fsBonusTypeByMachineIdSource;
        }

        #endregion
        #region Protected functions

        /// <summary>
        /// The base ResponseEventTest is not called, so none of its conditions apply here; this
        /// mirrors the negated check in the regular-spin variant.
        /// </summary>
        protected override bool ResponseEventTest(ResponseEvent<TResponse> re) =>
            RapidChiliUtils.WonExternalBonusGame(re.Response, _fsBonusTypeByMachineIdSource());

        #endregion
    }
}
