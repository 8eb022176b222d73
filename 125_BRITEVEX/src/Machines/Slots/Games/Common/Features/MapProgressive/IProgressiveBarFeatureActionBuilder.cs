/*
 * Builds each step of a progressive bar feature as an interval action, several of them from a
 * ProgressiveBarFeatureDto. The action factory container comes through its own setter rather than
 * through the build calls, so it is state the builder keeps between calls.
 */
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.Machines.Slots.Games.Common.Features.ProgressiveMeter;
using Monosyne.Actions.Interval;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.MapProgressive {
    public interface IProgressiveBarFeatureActionBuilder {
        void SetActionFactoryContainer(IActionFactoryContainer actionFactoryContainer);

        AbstractIntervalAction BuildInitProgressBarAction(
            ProgressiveBarFeatureDto dto);

        AbstractIntervalAction BuildProgressProtectAction(
            ProgressiveBarFeatureDto dto);

        AbstractIntervalAction BuildProgressBarMoveAction(
            ProgressiveBarFeatureDto dto);

        AbstractIntervalAction BuildShowPersonageOfFailAction();

        AbstractIntervalAction BuildFailAction(
            ProgressiveBarFeatureDto dto);

        /// <summary>
        /// immediately defaults to false, so callers that omit it get the non-immediate form; the
        /// unlock call below has the same default.
        /// </summary>
        AbstractIntervalAction BuildLockProgressBarAction(bool immediately = false);

        AbstractIntervalAction BuildUnlockProgressBarAction(bool immediately = false);

        AbstractIntervalAction BuildShowSplashAction();
        AbstractIntervalAction BuildDisableProgressBarAction();
    }
}
