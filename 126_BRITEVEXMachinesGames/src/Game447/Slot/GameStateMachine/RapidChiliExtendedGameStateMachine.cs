/*
 * Extends the base game state machine so that its scatter and regular-spin transitions consult a
 * free-spin bonus type map keyed by machine id. The map is held here and reaches each transition
 * through a lambda that reads the field. The machine also adds an idle-to-begin-free-spins
 * transition on top of the base set.
 */
namespace BRITEVEX.Machines.Games.Game447.Slot.GameStateMachine
{
    using System.Collections.Generic;
    using Monosyne;
    using global::ReelsEngine.BaseGame.StateMachine;
    using global::ReelsEngine.BaseGame.StateMachine.Transitions;
    using Transitions;
    using BRITEVEX.Machines.Networking.Model;
    using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Contracts;
    using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.GameStateMachine;
    using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.GameStateMachine.IdleToBeginFreeSpins;

    /// <summary>
    /// Extended game state machine for rapid chili game
    /// </summary>
    /// <typeparam name="TResponse">Response type</typeparam>
    public class RapidChiliExtendedGameStateMachine<TResponse> : ExtendedGameStateMachine<TResponse>
        where TResponse : SpinResponseEx
    {
        #region Fields

        /// <summary>
        /// Bonus types by machine id; it is passed on to the transitions and read whenever they
        /// test a response, and this class never changes it.
        /// </summary>
        private readonly Dictionary<int, string> _fsBonusTypeByMachineId;

        #endregion

        #region Ctor

        /// <summary>
        /// Initializes a new instance of the <see cref="RapidChiliExtendedGameStateMachine<TResponse>" /> class.
        /// </summary>
        public RapidChiliExtendedGameStateMachine(Game game,
            IFramePulse pulse,
            global::ReelsEngine.BaseGame.StateMachine.ISpinRequestor<TResponse> spinRequestor,
            IFeatureAvailabilityByIdProvider featureAvailabilityByIdProvider,
            Dictionary<int, string> fsBonusTypeByMachineId)
            : base(game, pulse, spinRequestor, featureAvailabilityByIdProvider)
        {
            _fsBonusTypeByMachineId = fsBonusTypeByMachineId;
        }

        #endregion

        #region Protected functions

        protected override void CreateTransitions()
        {
            base.CreateTransitions();

            // Added after base.CreateTransitions, so it joins the transitions the base has already
            // placed on Idle.
            Idle.AddTransition(new IdleToBeginFreeSpin<TResponse>(BeginFreeSpins, ResponseHolder));
        }

        /// <summary>
        /// The scatter variants fire when RapidChiliUtils.WonExternalBonusGame is true, while the
        /// regular-spin variants below also require it to be false, so that check picks the branch.
        /// </summary>
        protected override MakeRequestToStopScatter<TResponse> CreateMakeRequestToStopScatterTransition() =>
            new RapidChiliMakeRequestToStopScatter<TResponse>(Stopping, ResponseHolder, () => _fsBonusTypeByMachineId);

        protected override StopToScatter<TResponse> CreateStopToScatterTransition() =>
            new RapidChiliStopToScatter<TResponse>(Scatter, ResponseHolder, () => _fsBonusTypeByMachineId);

        protected override MakeRequestToStopRegularSpin<TResponse> CreateMakeRequestToStopRegularSpinTransition() =>
            new RapidChiliMakeRequestToStopRegularSpin<TResponse>(Stopping, ResponseHolder, () => _fsBonusTypeByMachineId);

        protected override StopToRegularSpin<TResponse> CreateStopToRegularSpinTransition() =>
            new RapidChiliStopToRegularSpin<TResponse>(RegularSpin, ResponseHolder, () => _fsBonusTypeByMachineId);

        #endregion
    }
}
