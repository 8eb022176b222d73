/*
 * Narrows the base request-to-stopping transition for regular spins. A response passes only if the
 * base test accepts it and RapidChiliUtils.WonExternalBonusGame reports false for it against the
 * bonus type map.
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
    /// Rapid chili make request to stop regular spin transition
    /// </summary>
    /// <typeparam name="TResponse">Response type</typeparam>
    public class RapidChiliMakeRequestToStopRegularSpin<TResponse> : MakeRequestToStopRegularSpin<TResponse>
    where TResponse : SpinResponseEx
    {
        #region Fields

        /// <summary>
        /// Supplies the bonus type map when a response is tested rather than at construction.
        /// </summary>
        private readonly Func<Dictionary<int, string>> _fsBonusTypeByMachineIdSource;

        #endregion

        #region Ctor

        /// <summary>
        /// Initializes a new instance of the <see cref="RapidChiliMakeRequestToStopRegularSpin<TResponse>" /> class.
        /// </summary>
        /// <param name="targetState">Target state</param>
        /// <param name="responseHolder">Response holder</param>
        public RapidChiliMakeRequestToStopRegularSpin(BaseState targetState,
        ResponseHolder<TResponse> responseHolder,
        Func<Dictionary<int, string>> fsBonusTypeByMachineIdSource)
            : base(targetState, responseHolder)
        {
            _fsBonusTypeByMachineIdSource = fsBonusTypeByMachineIdSource;
        }

        #endregion
        #region Protected functions

        /// <summary>
        /// The &amp;&amp; short-circuits, so the map source is called only when the base test
        /// passes; a response for which the bonus check is true is left to the scatter variant.
        /// </summary>
        protected override bool ResponseEventTest(ResponseEvent<TResponse> re) =>
            base.ResponseEventTest(re) &&
            !RapidChiliUtils.WonExternalBonusGame(re.Response, _fsBonusTypeByMachineIdSource());

        #endregion
    }
}
