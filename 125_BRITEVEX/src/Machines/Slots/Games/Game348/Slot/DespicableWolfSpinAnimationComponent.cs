/*
 * Regular-spin animations for this game. They put the progress bar animation in front of the base
 * line animation for both manual and auto spins, and they use the same custom stop action as the
 * free-spin component. The base receives null, and the progress panel is injected here.
 */
using System;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using ReelsEngine;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.Actions.Animations;
using BRITEVEX.Machines.Slots.Components.ProgressPanel;

namespace BRITEVEX.Machines.Slots.Games.Game348.Slot
{
    internal class DespicableWolfSpinAnimationComponent : RegularSpinAnimationComponent
    {
        private readonly ProgressPanelComponent _progressPanel;

        public DespicableWolfSpinAnimationComponent(ProgressPanelComponent progressPanel)
            : base(null)
        {
            _progressPanel = progressPanel;
        }

        protected override AbstractIntervalAction CreateAutoSpinsLineAnimation(BaseActionPlanBuilder apb,
            SpinResponseEx response, Func<IReelSoundModel> soundModelFactory)
        {
            // The progress bar uses the free-spin sound model even during regular and auto spins.
            return new SeriesAction(_progressPanel.CreateProgressBarAnimation(response, GameEnvironment.FreeSpinSoundModel),
                base.CreateAutoSpinsLineAnimation(apb, response, soundModelFactory));
        }

        protected override AbstractIntervalAction CreateLineAnimation(BaseActionPlanBuilder apb,
            SpinResponseEx response, Func<IReelSoundModel> soundModelFactory)
        {
            return new SeriesAction(_progressPanel.CreateProgressBarAnimation(response, GameEnvironment.FreeSpinSoundModel),
                base.CreateLineAnimation(apb, response, soundModelFactory));
        }

        protected override AbstractIntervalAction CreateSlotStopAction(
            SpinResponseEx r)
        {
            // The stop action is built from the response's grid, the regular spin config and sound
            // model, the anticipation config and activator, and the bonus icon parameters.
            return new DespicableWolfSlotStopAction(GameEnvironment.ReelEngine, r.ViewReels,
                GetRegularSpinConfig(), GameEnvironment.GameConfig.AnticipationConfig,
                GetRegularSoundModel(), GameEnvironment.AnticipatorActivator, Params.BonusIcons);
        }
    }
}
