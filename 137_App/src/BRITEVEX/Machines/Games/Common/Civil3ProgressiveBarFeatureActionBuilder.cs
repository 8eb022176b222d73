// Stand-in: machine 458's own progressive bar animations (BRITEVEX.Machines.Games.Common.Civil3ProgressiveBarFeatureActionBuilder) are not in
// the tree and its callers show none of them; the plain builder: each step is an empty (zero-length) action.
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.Machines.Slots.Games.Common.Features.MapProgressive;
using BRITEVEX.Machines.Slots.Games.Common.Features.ProgressiveMeter;
using Monosyne.Actions.Interval;

namespace BRITEVEX.Machines.Games.Common
{
    /// <summary>
    /// Implements every step of the progressive bar builder interface with a zero-length action, so
    /// each step the bar asks for finishes at once and nothing is animated; only the action factory
    /// container is kept.
    /// </summary>
    public class Civil3ProgressiveBarFeatureActionBuilder : IProgressiveBarFeatureActionBuilder
    {
        /// <summary>
        /// Set through SetActionFactoryContainer and read by no method here; it stays null until
        /// that call.
        /// </summary>
        protected IActionFactoryContainer ActionFactoryContainer { get; private set; }

        public void SetActionFactoryContainer(IActionFactoryContainer actionFactoryContainer) => ActionFactoryContainer = actionFactoryContainer;

        public AbstractIntervalAction BuildInitProgressBarAction(ProgressiveBarFeatureDto dto) => Empty();

        public AbstractIntervalAction BuildProgressProtectAction(ProgressiveBarFeatureDto dto) => Empty();

        public AbstractIntervalAction BuildProgressBarMoveAction(ProgressiveBarFeatureDto dto) => Empty();

        public AbstractIntervalAction BuildShowPersonageOfFailAction() => Empty();

        public AbstractIntervalAction BuildFailAction(ProgressiveBarFeatureDto dto) => Empty();

        /// <summary>
        /// The immediately flag is ignored: locking and unlocking both return the zero-length
        /// action either way.
        /// </summary>
        public AbstractIntervalAction BuildLockProgressBarAction(bool immediately = false) => Empty();

        public AbstractIntervalAction BuildUnlockProgressBarAction(bool immediately = false) => Empty();

        public AbstractIntervalAction BuildShowSplashAction() => Empty();

        public AbstractIntervalAction BuildDisableProgressBarAction() => Empty();

        /// <summary>
        /// Builds a fresh EmptyIntervalAction of length 0 on each call, so no action instance is
        /// shared between the sequences that run them.
        /// </summary>
        private static AbstractIntervalAction Empty() => new EmptyIntervalAction(0);
    }
}
