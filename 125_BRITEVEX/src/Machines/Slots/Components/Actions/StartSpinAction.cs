/*
 * Composes one spin start from four steps run strictly one after another: stop running
 * anticipation, clear drawn win lines, start the looped spin sound, then spin the reels. The
 * dependencies are held in protected fields that subclasses overriding Build can use.
 */
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using ReelsEngine;
using ReelsEngine.BaseGame.Config;
using BRITEVEX.AnimationActions;
using BRITEVEX.Machines.Slots.Components.Actions.Lines;
using BRITEVEX.Machines.Slots.Components.Actions.Sounds;
using BRITEVEX.ReelsEngine;

namespace BRITEVEX.Machines.Slots.Components.Actions
{
    public class StartSpinAction : BaseAction
    {
        protected readonly ReelEngine _engine;
        protected readonly IReelAnimationActivator _anticipatorActivator;
        protected readonly IAnticipationConfig _config;
        protected readonly IReelsLinesObject _lineRenderer;
        protected readonly SoundPlayerNode _sound;
        protected readonly ISpinConfig _spinConfig;

        public StartSpinAction(ReelEngine engine, IReelAnimationActivator anticipatorActivator, IAnticipationConfig config, 
            IReelsLinesObject lineRenderer, SoundPlayerNode sound, ISpinConfig spinConfig)
        {
            _engine = engine;
            _anticipatorActivator = anticipatorActivator;
            _config = config;
            _lineRenderer = lineRenderer;
            _sound = sound;
            _spinConfig = spinConfig;
        }

        protected override AbstractIntervalAction Build()
        {
            // Anticipation effects and lines left from the last spin are removed before the reels
            // move. SpinAction comes last, so this sequence completes only when the engine reports
            // the reels accelerated.
            return new SequenceInterval(
                new StopAnticipationAction(_engine, _anticipatorActivator, _config),
                new ClearLinesAction(_lineRenderer),
                new PlaySoundLoopedAction(_sound),
                new SpinAction(_engine, _spinConfig));
        }
    }
}
