/*
 * Builds the stop sequence for one reel under anticipation. After the stop delay it stops the reel
 * on the given icons and waits for it to halt, with the blink action running in parallel. It then
 * stops the anticipation effect on this reel and stops the acceleration sound. When
 * _accelerateReel is set, further steps run ChangeVelocityFromReelAction for this reel id at the
 * anticipated speed, play the acceleration sound and start anticipation on the next reel.
 */
using System.Collections.Generic;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using ReelsEngine;
using ReelsEngine.BaseGame.Config;
using BRITEVEX.AnimationActions;
using BRITEVEX.Machines.Slots.Components.Actions.Sounds;
using BRITEVEX.Machines.Slots.Components.Actions.Stop;

namespace BRITEVEX.Machines.Slots.Games.Game355.Slot.RegularSpins
{
    internal class LegendOfElementsReelStopAction : BaseAction
    {
        private readonly ReelEngine _engine;
        private readonly int _reelId;
        private readonly IEnumerable<int> _iconsOnReel;

        private readonly int _stopDelay;
        private readonly IAnticipationConfig _config;
        private readonly bool _accelerateReel;
        private readonly IReelSoundModel _sounds;
        private readonly IReelAnimationActivator _anticipatorActivators;
        private readonly AbstractIntervalAction _reelBlinkAction;

        public LegendOfElementsReelStopAction(ReelEngine engine, int reelId, IEnumerable<int> iconsOnReel, int stopDelay,
            IAnticipationConfig config, bool accelerateReel,
            IReelSoundModel sounds, IReelAnimationActivator anticipatorActivators, AbstractIntervalAction reelBlinkAction)
        {
            _engine = engine;
            _reelId = reelId;
            _iconsOnReel = iconsOnReel;
            _stopDelay = stopDelay;

            _config = config;
            _accelerateReel = accelerateReel;
            _sounds = sounds;
            _anticipatorActivators = anticipatorActivators;
            _reelBlinkAction = reelBlinkAction;
        }

        protected override AbstractIntervalAction Build()
        {
            // Only the first anticipation icon is used, for both icon parameters, so
            // AnticipationIcons needs at least one entry.
            int iconType = _config.AnticipationIcons[0];

            // The steps run strictly in list order because they go into a SeriesAction.
            var actions = new List<AbstractIntervalAction>
            {
                new DelayAction(_stopDelay),
                new ReelStopAction(_engine, _reelId, _iconsOnReel),
                new ParallelInterval(
                    new WaitForReelStop(_engine, _reelId),
                    _reelBlinkAction),
                new FuncIntervalAction(() =>
                {
                    _anticipatorActivators.Stop(new ReelActivatorParameters(_reelId, 0, iconType, iconType));
                }, true),
                new StopSoundAction(_sounds.GetReelAccelerationSound())
            };
            // Acceleration steps are appended after the stop steps, so anticipation on the next
            // reel starts only after this reel has stopped.
            if (_accelerateReel)
            {
                // Vector2D(0, speed) puts the speed on the vertical axis.
                var anticipatedSpinSpeed = new Vector2D(0, _config.AnticipatedSpinSpeed);
                actions.Add(new ChangeVelocityFromReelAction(_engine, _reelId, anticipatedSpinSpeed, _config.AcceleratedDuration));
                actions.Add(new PlaySoundAction(_sounds.GetReelAccelerationSound()));
                actions.Add(new FuncIntervalAction(() =>
                {
                    // _reelId + 1 targets the following reel; this class does not check that it
                    // exists.
                    _anticipatorActivators.Start(new ReelActivatorParameters(_reelId + 1, 0, iconType, iconType));
                }, true));
            }
            return new SeriesAction(actions);
        }
    }
}
