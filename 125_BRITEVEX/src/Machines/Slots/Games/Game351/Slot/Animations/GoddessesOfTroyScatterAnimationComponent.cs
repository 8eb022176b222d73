/*
 * Builds the scatter animation as a big-video step followed by stopping an anticipator keyed to
 * the scatter icon. It also replaces the anticipation check with GoddessesOfTroySlotStopAction.
 * The scatter icon id is cached once in OnInitialize, so BuildScatterLineAnimation relies on
 * initialization having run first.
 */
namespace BRITEVEX.Machines.Slots.Games.Game351.Slot.Animations
{
    using global::ReelsEngine;
    using global::ReelsEngine.Sound;
    using Monosyne.Actions;
    using Monosyne.Actions.Interval;
    using BRITEVEX.Machines.Networking.Model;
    using BRITEVEX.Machines.Slots.Components.Actions.Animations;
    using BRITEVEX.Machines.Slots.Components.Actions.Lines;
    using BRITEVEX.Machines.Slots.Components.Infra;
    using BRITEVEX.Machines.Slots.Games.Common.BigVideo;
    using BRITEVEX.Machines.Slots.Games.Common.SuperStacks;
    using System.Linq;

    /// <summary>
    /// Cx component for scatter animation
    /// </summary>
    internal class GoddessesOfTroyScatterAnimationComponent : ScatterAnimationComponent
    {
        private readonly GoddessesOfTroyBigVideoComponent _vidComponent;
        private readonly MachinesEventAggregator _aggregator;
        /// <summary>
        /// First entry of Params.ScatterIcons, set in OnInitialize; zero before that.
        /// </summary>
        private int _scatterIconId;

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="vidComponent"></param>
        /// <param name="aggregator"></param>
        public GoddessesOfTroyScatterAnimationComponent(GoddessesOfTroyBigVideoComponent vidComponent, MachinesEventAggregator aggregator)
        {
            this._vidComponent = vidComponent;
            this._aggregator = aggregator;
        }

        /// <inheritdoc />
        protected override void OnInitialize()
        {
            base.OnInitialize();
            // First() throws InvalidOperationException if ScatterIcons is empty, so the game needs
            // at least one scatter icon.
            this._scatterIconId = Params.ScatterIcons.First();
        }

        /// <inheritdoc />
        protected override AbstractIntervalAction BuildScatterLineAnimation(BaseActionPlanBuilder apb, SpinResponseEx response)
        {
            // Runs in series: the big-video step, built here without a sound argument unlike the
            // other components, then the anticipator stop.
            return new SeriesAction(
                    new BigVideoAction(
                        GameEnvironment.ReelEngine,
                        GameEnvironment.IconModel,
                        _vidComponent.SuperStackDetector,
                        response,
                        _vidComponent.BigVideoActivator),
                    new FuncIntervalAction(
                        () =>
                        {
                            // Passes the scatter icon id in both icon positions, the same layout
                            // the slot stop action uses with its anticipated icon.
                            GameEnvironment.AnticipatorActivator.Stop(
                                new ReelActivatorParameters(3, 0, this._scatterIconId, this._scatterIconId));
                        },
                        true));
        }

        /// <inheritdoc />
        protected override AbstractIntervalAction CheckAnticipationsBehavior(BaseActionPlanBuilder apb, SpinResponseEx response)
        {
            // The anticipation check is handed entirely to the shared stop action; the base check
            // is not called.
            return new GoddessesOfTroySlotStopAction(
                GameEnvironment.ReelEngine,
                response.ViewReels,
                GameEnvironment.SlotEventDispatcher,
                this.GetRegularSpinConfig(),
                this.GameEnvironment.GameConfig.AnticipationConfig,
                this.GetRegularSoundModel(),
                this.GameEnvironment.AnticipatorActivator,
                this.Params.BonusIcons,
                response,
                _vidComponent.SuperStackDetector,
                _aggregator,
                _vidComponent.BigVideoObject);
        }
    }
}
