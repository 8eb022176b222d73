/*
 * Queues scene-wide state and sound changes on an animation builder when a level starts and ends.
 * It also tracks whether the screen shadow is applied, so a shadow add or remove is queued only
 * when that state actually flips. Repeated EndLevel or RemoveShadow calls therefore add nothing to
 * the builder.
 */
using BRITEVEX.AnimationBuilder.Contracts.Builders;
using BRITEVEX.MolezillaSocialBonusGame.GameContainer.Models;

namespace BRITEVEX.MolezillaSocialBonusGame.GameContainer.Controllers
{
    public class EnvironmentController
    {
        /// <summary>
        /// Shadow state shared by AddShadow and RemoveShadow; it guards both against queuing the
        /// same transition twice.
        /// </summary>
        private bool _isShaded;
        
        public void StartLevel(IAnimationBuilder builder, MolezillaData data)
        {
            // Each object name embeds the level number, e.g. level 2 gives mole_bg_2 and
            // bg_sound_2. The thunder state is looked up in ThunderAnimStateMapping by the same
            // level.
            builder.State.ChangeState(
                    "thunder_anim",
                    MolezillaSocialBonusGameConstants.ThunderAnimStateMapping[data.Level])
                .State.ChangeState("moles_bg", $"mole_bg_{data.Level}")
                .Sound.PlaySound($"bg_sound_{data.Level}")
                .State.ChangeState("health_tooltip", "default");
        }

        public void EndLevel(IAnimationBuilder builder, MolezillaData data)
        {
            // Stops the sound under the same name that StartLevel played, so data.Level must match
            // between the two calls.
            builder.Sound.StopSound($"bg_sound_{data.Level}");
            AddShadow(builder);
        }

        public void RemoveShadow(IAnimationBuilder builder)
        {
            if (!_isShaded)
            {
                return;
            }

            builder.State.ChangeState("screen_shadow", "remove_shadow");
            _isShaded = false;
        }

        private void AddShadow(IAnimationBuilder builder)
        {
            if (_isShaded)
            {
                return;
            }

            builder.State.ChangeState("screen_shadow", "add_shadow");
            _isShaded = true;
        }
    }
}
