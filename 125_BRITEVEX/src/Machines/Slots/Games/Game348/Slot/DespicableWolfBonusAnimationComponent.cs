/*
 * Replaces the generic bonus animation with the progress panel's progress-bar animation, played
 * with the free-spin sound model. Reels stop through DespicableWolfSlotStopAction, which receives
 * the reel engine, the response's view reels, the regular spin and sound config, the anticipation
 * config and activator, and the bonus icons.
 */
namespace BRITEVEX.Machines.Slots.Games.Game348.Slot
{
    using Monosyne.Actions.Interval;
    using BRITEVEX.Machines.Networking.Model;
    using BRITEVEX.Machines.Slots.Components.Actions.Animations;
    using BRITEVEX.Machines.Slots.Components.ProgressPanel;

    /// <inheritdoc />
    /// <summary>
    /// game-specific BonusAnimationComponent
    /// </summary>
    internal class DespicableWolfBonusAnimationComponent : BonusAnimationComponent
    {
        /// <summary>
        /// Set once by the constructor and used for every bonus animation.
        /// </summary>
        private readonly ProgressPanelComponent _progressPanel;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="progressPanel">ProgressPanel</param>
        public DespicableWolfBonusAnimationComponent(ProgressPanelComponent progressPanel)
        {
            this._progressPanel = progressPanel;
        }

        /// <inheritdoc />
        protected override AbstractIntervalAction CreateBonusAnimation(BaseActionPlanBuilder apb, SpinResponseEx response)
        {
            // The base bonus animation is not called, so the progress-bar animation is the whole
            // result.
            return
                this._progressPanel.CreateProgressBarAnimation(response, this.GameEnvironment.FreeSpinSoundModel);
        }

        /// <inheritdoc />
        protected override AbstractIntervalAction CreateSlotStopAction(SpinResponseEx response)
        {
            // Only the view reels come from the response; everything else is the regular spin
            // setup.
            return new DespicableWolfSlotStopAction(
                this.GameEnvironment.ReelEngine,
                response.ViewReels,
                this.GetRegularSpinConfig(),
                this.GameEnvironment.GameConfig.AnticipationConfig,
                this.GetRegularSoundModel(),
                this.GameEnvironment.AnticipatorActivator,
                this.Params.BonusIcons);
        }
    }
}
