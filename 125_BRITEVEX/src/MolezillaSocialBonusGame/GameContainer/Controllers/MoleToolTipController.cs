/*
 * Picks a random voice-line variant for each mole event and queues it as a state of the current
 * level's mole tooltip object. Intro stores the level that every other method uses, so Intro must
 * run first. Otherwise the target name uses level 0.
 */
using System;
using BRITEVEX.AnimationBuilder.Contracts.Builders;

namespace BRITEVEX.MolezillaSocialBonusGame.GameContainer.Controllers
{
    public class MoleToolTipController
    {
        private readonly Random _random;

        private int _level;

        /// <summary>
        /// Number of variants per event. GetRandomForCount returns 0 to count-1, so CountIntroVo 3
        /// yields mole_intro_0, mole_intro_1 or mole_intro_2.
        /// </summary>
        private const int CountIntroVo = 3;
        private const int CountPumpkinVo = 2;
        private const int CountWatermelonVo = 4;
        private const int CountRunAwayVo = 3;
        private const int CountTomatoVo = 3;
        private const int CountOutOfLivesVo = 3;

        /// <summary>
        /// The Random comes from the caller. MoleController passes its own, so draws here and in
        /// the mole's turn checks share one sequence.
        /// </summary>
        public MoleToolTipController(Random random)
        {
            _random = random;
        }

        public void Intro(IAnimationBuilder builder, int level)
        {
            _level = level;
            builder.State.ChangeState($"tooltip_mole_{_level}",
                $"mole_intro_{GetRandomForCount(CountIntroVo)}");
        }

        public void Pumpkin(IAnimationBuilder builder)
        {
            builder.State.ChangeState($"tooltip_mole_{_level}",
                $"mole_pumpkin_{GetRandomForCount(CountPumpkinVo)}");
        }

        public void Watermelon(IAnimationBuilder builder)
        {
            builder.State.ChangeState($"tooltip_mole_{_level}",
                $"mole_watermelon_{GetRandomForCount(CountWatermelonVo)}");
        }

        public void RunAway(IAnimationBuilder builder)
        {
            builder.State.ChangeState($"tooltip_mole_{_level}",
                $"mole_run_away_{GetRandomForCount(CountRunAwayVo)}");
        }

        public void Tomato(IAnimationBuilder builder)
        {
            builder.State.ChangeState($"tooltip_mole_{_level}",
                $"mole_tomato_{GetRandomForCount(CountTomatoVo)}");
        }

        public void OutOfLives(IAnimationBuilder builder)
        {
            builder.State.ChangeState($"tooltip_mole_{_level}",
                $"mole_out_of_lives_{GetRandomForCount(CountOutOfLivesVo)}");
        }

        /// <summary>
        /// Random.Next(count) excludes count itself.
        /// </summary>
        private int GetRandomForCount(int count)
        {
            return _random.Next(count);
        }
    }
}
