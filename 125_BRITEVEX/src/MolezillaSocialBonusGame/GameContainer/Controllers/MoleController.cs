/*
 * Builds the animation sequences for the mole character: its intro, its walk back and forth
 * between pins 0 to 8, its reactions to thrown items, and its hiding or winning. Each public
 * method appends groups to the given builder rather than playing anything itself. Position,
 * direction, level and hit points persist between calls, so InitAnimation must run first to set
 * the level and hit points that later calls read. A MoleToolTipController shares the same Random
 * and queues the mole's speech lines alongside these animations.
 */
using System;
using BRITEVEX.AnimationBuilder.Contracts.Builders;
using BRITEVEX.MolezillaSocialBonusGame.GameContainer.Models;

namespace BRITEVEX.MolezillaSocialBonusGame.GameContainer.Controllers
{
    public class MoleController
    {
        /// <summary>
        /// Middle of the pin range 0..8. The mole starts here on a level start, returns here when
        /// hiding, and ShouldTurn measures distance from it.
        /// </summary>
        private const int CenterPosition = 4;

        /// <summary>
        /// Always -1 or 1. It is added to _position on each step, used as the key into
        /// MoleDirections, and flipped by ChooseDirection.
        /// </summary>
        private int _direction = -1;
        private int _position = CenterPosition;
        private int _level;
        /// <summary>
        /// Hit points the progress bar currently shows. UpdateProgress animates from this value, so
        /// callers update it only after queuing the bar move.
        /// </summary>
        private float _hp;

        private readonly Random _random;
        private readonly MoleToolTipController _moleTooltip;

        /// <summary>
        /// Set on the first watermelon hit, so the watermelon tooltip plays once per walk;
        /// RandomMoleAnimation clears it.
        /// </summary>
        private bool _watermelonStarted;

        public MoleController(Random random)
        {
            _random = random;
            _moleTooltip = new MoleToolTipController(_random);
        }

        /// <summary>
        /// Everything is wrapped in one series group, so the progress bar setup, the optional
        /// entrance and the intro tooltip play in order.
        /// </summary>
        public void InitAnimation(IAnimationBuilder builder, MolezillaData data)
        {
            _level = data.Level;

            builder.Group.Series();

            builder.ProgressBar.InitProgressBar(
                "progress_bar",
                data.MoleHpFrom,
                data.MoleHpMax);
            // Setting _hp here makes the UpdateProgress below move from MoleHpFrom to MoleHpFrom.
            // It plays only the frame and bar-end effects, without changing the bar value.
            _hp = data.MoleHpFrom;

            builder.State.ChangeState("small_mole_frame_0",
                "play");
            builder.State.ChangeState($"small_mole_{_level}",
                "idle_left_repeat");

            // Only on a level start is the mole reset to the center pin and shown. Otherwise it
            // keeps the position left by earlier calls.
            if (data.StartLevel)
            {
                _position = CenterPosition;

                builder.Position.ChangePosition("mole_holder",
                    $"mole_pin_{_position}");

                builder.Group.Parallel(ParallelType.WaitAll)
                    .State.WaitState($"mole_{_level}",
                        "show");

                UpdateProgress(builder, data.MoleHpFrom);
                builder.Group.End();
            }

            _moleTooltip.Intro(builder, data.Level);

            builder.Group.End();
        }

        /// <summary>
        /// Moves the bar from the stored _hp to progress, with a duration of 200, between the frame
        /// and bar-end effects. It does not change _hp itself.
        /// </summary>
        private void UpdateProgress(IAnimationBuilder builder, float progress)
        {
            builder.Group.Series()
                .State.ChangeState("progress_frame_anim",
                    "play")
                .State.ChangeState("bar_end", "anim")
                .ProgressBar.MoveProgressBar("progress_bar",
                    _hp,
                    progress,
                    200)
                .State.ChangeState("bar_end", "hide")
                .Group.End();
        }

        /// <summary>
        /// Plays idle and then throw in the current direction, while the bar drops by one point in
        /// parallel. For example, with _hp 5 the bar moves from 5 to 4, and then 4 is stored.
        /// </summary>
        public void WatermelonHit(IAnimationBuilder builder)
        {
            if (!_watermelonStarted)
            {
                _moleTooltip.Watermelon(builder);
                _watermelonStarted = true;
            }

            builder.Group.Parallel(ParallelType.WaitAll)
                .Group.Series()
                .State.ChangeState($"mole_{_level}",
                    $"idle_{MolezillaSocialBonusGameConstants.MoleDirections[_direction]}")
                .State.ChangeState($"mole_{_level}",
                    $"throw_{MolezillaSocialBonusGameConstants.MoleDirections[_direction]}")
                .Group.End();

            UpdateProgress(builder, _hp - 1);

            builder.Group.End();

            // Decremented after UpdateProgress, so the queued bar move starts from the old value.
            _hp--;
        }

        /// <summary>
        /// After a delay of 500, the pumpkin tooltip plays. In parallel, the bar moves to MoleHpTo,
        /// and the mole plays its falling animation and then loops the white-flag state.
        /// </summary>
        public void PumpkinHit(IAnimationBuilder builder, MolezillaData data)
        {
            builder.Group.Parallel(ParallelType.WaitAll);

            builder.Group.Series()
                .General.Delay(500);
            _moleTooltip.Pumpkin(builder);
            builder.Group.End();

            UpdateProgress(builder, data.MoleHpTo);

            builder.Group
                .Series()
                .State.WaitState($"mole_{_level}",
                    $"falling_{MolezillaSocialBonusGameConstants.MoleDirections[_direction]}")
                .State.ChangeState($"mole_{_level}",
                    $"white_flag_{MolezillaSocialBonusGameConstants.MoleDirections[_direction]}_repeat",
                    false)
                .Group.End()
                .Group.End();

            // Stored after the bar move, so the next UpdateProgress starts from the step's final
            // health.
            _hp = data.MoleHpTo;
        }

        /// <summary>
        /// Queues the run-away line first. Then, in parallel, the mole moves back to the center pin
        /// after a delay of 330, the hole opens after 630, and the hide animation runs. After that,
        /// the hole closes, an explosion plays, and both mole objects reset to default.
        /// </summary>
        public void Hide(IAnimationBuilder builder)
        {
            _moleTooltip.RunAway(builder);

            builder
                .Group.Series()
                .Group.Parallel(ParallelType.WaitAll)
                .Group.Series()
                .General.Delay(330)
                .Move.MoveToObjectWithDuration("mole_holder",
                    $"mole_pin_{CenterPosition}", 300)
                .Group.End()
                .Group.Series()
                .General.Delay(630)
                .State.ChangeState("mole_hole", "show")
                .Group.End()
                .State.WaitState($"mole_{_level}",
                    $"hide_{MolezillaSocialBonusGameConstants.MoleDirections[_direction]}")
                .Group.End()
                .State.ChangeState("mole_hole", "hide")
                .State.ChangeState("mole_explosion", "anim")
                .Group.End();

            RemoveMole(builder);
        }

        public void Smiling(IAnimationBuilder builder)
        {
            builder.Group.Series()
                .State.WaitState($"mole_{_level}",
                    $"smiling_{MolezillaSocialBonusGameConstants.MoleDirections[_direction]}")
                .State.ChangeState($"mole_{_level}",
                    $"idle_{MolezillaSocialBonusGameConstants.MoleDirections[_direction]}")
                .Group.End();
        }

        /// <summary>
        /// Clears the watermelon flag so the next hit shows its tooltip again, then walks and ends
        /// with a smile.
        /// </summary>
        public void RandomMoleAnimation(IAnimationBuilder builder, bool shouldHide)
        {
            _watermelonStarted = false;

            builder.Group.Series();

            SeriesSteps(builder, shouldHide);

            Smiling(builder);

            builder.Group.End();
        }

        /// <summary>
        /// Keeps stepping until the turns and steps have used up a budget of 2750. When hiding, it
        /// also keeps going until the mole is within two pins of center. Because &amp;&amp; binds
        /// tighter than ||, the hide condition applies only when shouldHide is true. For example,
        /// with a StepDuration of 600 and no turns, the budget goes 2750, 2150, 1550, 950, 350,
        /// -250, which is five steps.
        /// </summary>
        private void SeriesSteps(IAnimationBuilder builder, bool shouldHide)
        {
            var duration = 2750;

            do
            {
                duration -= ChooseDirection(builder, shouldHide);
                duration -= MoleStep(builder);
            } while (duration > 0 || shouldHide && Math.Abs(_position - CenterPosition) > 2);
        }

        /// <summary>
        /// Moves one pin in the current direction. The step animation runs in parallel with a move
        /// whose start delay, moving time and end delay add up to StepDuration. That StepDuration
        /// is returned to the caller's budget.
        /// </summary>
        private int MoleStep(IAnimationBuilder builder)
        {
            _position += _direction;

            builder
                .State.ChangeState($"mole_{_level}",
                    $"idle_{MolezillaSocialBonusGameConstants.MoleDirections[_direction]}")
                .Group.Parallel(ParallelType.WaitAll)
                .State.WaitState($"mole_{_level}",
                    $"step_{MolezillaSocialBonusGameConstants.MoleDirections[_direction]}")
                .Group.Series()
                .General.Delay(MolezillaSocialBonusGameConstants.MoleSettingsMapping[_level].StepStartDuration)
                .Move.MoveToObjectWithDuration("mole_holder",
                    $"mole_pin_{_position}",
                    MolezillaSocialBonusGameConstants.MoleSettingsMapping[_level].StepMovingDuration)
                .General.Delay(MolezillaSocialBonusGameConstants.MoleSettingsMapping[_level].StepEndDuration)
                .Group.End().Group.End();

            return MolezillaSocialBonusGameConstants.MoleSettingsMapping[_level].StepDuration;
        }

        /// <summary>
        /// Places the jump effect at the mole's current pin and starts it 720 into the hit
        /// animation. Then the mole smiles and returns to idle.
        /// </summary>
        public void TomatoAnimation(IAnimationBuilder builder)
        {
            _moleTooltip.Tomato(builder);

            builder.Group.Series()
                .Position.ChangePosition("mole_jump",
                    $"mole_pin_{_position}")
                .Group.Parallel(ParallelType.WaitAll)
                .State.WaitState($"mole_{_level}",
                    $"hit_{MolezillaSocialBonusGameConstants.MoleDirections[_direction]}")
                .Group.Series()
                .General.Delay(720)
                .State.ChangeState("mole_jump", "anim")
                .Group.End().Group.End()
                .State.WaitState($"mole_{_level}",
                    $"smiling_{MolezillaSocialBonusGameConstants.MoleDirections[_direction]}")
                .State.ChangeState($"mole_{_level}",
                    $"idle_{MolezillaSocialBonusGameConstants.MoleDirections[_direction]}")
                .Group.End();
        }

        /// <summary>
        /// Smiling and the out-of-lives tooltip sit inside one parallel group, so they play
        /// together.
        /// </summary>
        public void MoleWon(IAnimationBuilder builder)
        {
            builder.Group.Parallel(ParallelType.WaitAll);

            Smiling(builder);
            _moleTooltip.OutOfLives(builder);

            builder.Group.End();
        }

        /// <summary>
        /// Resets both the large and the small mole of the stored level to their default state.
        /// </summary>
        public void RemoveMole(IAnimationBuilder builder)
        {
            builder.State.ChangeState($"mole_{_level}",
                "default");
            builder.State.ChangeState($"small_mole_{_level}",
                "default");
        }

        /// <summary>
        /// Returns the turn time to subtract from the walk budget, or 0 when no turn happens. The
        /// animation name uses the old direction and then the negated one, so it must be built
        /// before _direction flips.
        /// </summary>
        private int ChooseDirection(IAnimationBuilder builder, bool shouldHide)
        {
            if (!ShouldTurn(shouldHide))
            {
                return 0;
            }

            builder.State.WaitState($"mole_{_level}",
                $"turn_{MolezillaSocialBonusGameConstants.MoleDirections[_direction]}_to_{MolezillaSocialBonusGameConstants.MoleDirections[_direction * -1]}");

            _direction *= -1;
            return MolezillaSocialBonusGameConstants.MoleSettingsMapping[_level].TurnDuration;
        }

        /// <summary>
        /// At pin 0 facing -1, or at pin 8 facing 1, the mole always turns back, which keeps
        /// _position within 0..8. When not hiding, it turns with a 10 in 100 chance per step.
        /// </summary>
        private bool ShouldTurn(bool shouldHide)
        {
            if (_position == 0 && _direction == -1 ||
                _position == 8 && _direction == 1)
            {
                return true;
            }

            if (!shouldHide)
            {
                return _random.Next(100) < 10;
            }

            // When hiding, the mole turns only if it is more than two pins from center and facing
            // away. For example, at position 7 with direction 1, (7-4)*1 = 3 > 2, so it turns.
            return (_position - CenterPosition) * _direction > 2;
        }
    }
}
