using System.Collections.Generic;
using Monosyne.Actions.Interval;
using ReelsEngine;
using ReelsEngine.BaseGame.Config;

namespace BRITEVEX.Machines.Slots.Games.Game289.Slot
{
    /// <summary>
    /// Enchanted Oz's own action plans (its plan builder names them as its ActionPlans): the anticipated spin is
    /// stopped as the reel engine's plans stop it, the start-spin sound left for the builder to fade.
    /// </summary>
    public static class EnchantedOzActionPlans
    {
        public static class Spin
        {
            public static AbstractIntervalAction AnticipationSpinStop(ReelEngine engine, List<List<int>> viewReels, IAnticipationConfig config,
                ISpinConfig spinConfig, IReelAnimationActivator anticipatorActivator, IReelSoundModel sounds) =>
                global::ReelsEngine.BaseGame.ActionPlans.Spin.AnticipationSpinStop(engine, viewReels, config, spinConfig, anticipatorActivator, sounds, false);
        }
    }
}
