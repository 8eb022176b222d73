/*
 * Lets animation components pick the spin config and reel sound model for the current spin. While
 * SlotState.IsAutospins is false they get the regular-spin pair, and during autospins they get the
 * free-spin config and the free-spin sound model.
 */
using ReelsEngine.BaseGame.Config;
using ReelsEngine;

namespace BRITEVEX.Machines.Slots.Components.Animations
{
    public abstract class AnimationComponentBase : SlotComponentBase
    {
        protected ISpinConfig GetRegularSpinConfig()
        {
            if (!GameEnvironment.SlotState.IsAutospins)
                return GameEnvironment.GameConfig.RegularSpinConfig;
            else
                return GameEnvironment.GameConfig.FreeSpinConfig;
        }

        protected IReelSoundModel GetRegularSoundModel()
        {
            if (!GameEnvironment.SlotState.IsAutospins)
                return GameEnvironment.RegularSpinSoundModel;
            else
                return GameEnvironment.FreeSpinSoundModel;
        }
    }
}
