/*
 * Replaces the base stop-to-scatter test. A response passes exactly when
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
    /// Rapid chili stop to scatter transition
    /// </summary>
    /// <typeparam name="TResponse">Response type</typeparam>
    public class RapidChiliStopToScatter<TResponse> : StopToScatter<TResponse>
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
        /// Initializes a new instance of the <see cref="RapidChiliStopToScatter<TResponse>" /> class.
        /// </summary>
        /// <param name="targetState">Target state</param>
        /// <param name="responseHolder">Response holder</param>
        public RapidChiliStopToScatter(BaseState targetState,
        ResponseHolder<TResponse> responseHolder,
        Func<Dictionary<int, string>> fsBonusTypeByMachineIdSource)
            : base(targetState, responseHolder)
        {
            _fsBonusTypeByMachineIdSource = fsBonusTypeByMachineIdSource;
        }

        #endregion
        #region Protected functions

        /// <summary>
        /// The base ResponseEventTest is not consulted; this is the exact opposite of the bonus
        /// check that the stop-to-regular-spin variant adds.
        /// </summary>
        protected override bool ResponseEventTest(ResponseEvent<TResponse> re) =>
            RapidChiliUtils.WonExternalBonusGame(re.Response, _fsBonusTypeByMachineIdSource());

        #endregion
    }
}
