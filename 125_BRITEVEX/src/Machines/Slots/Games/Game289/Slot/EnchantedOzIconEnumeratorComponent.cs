/*
 * Replaces the reel strips used by the icon enumerator when a free-spin minigame starts, and
 * restores them when regular spins begin. OnStart builds two remapped copies of the configured
 * free-spin strips, one for minigame 1 and one for minigames 3 and 13. Each copy substitutes some
 * symbol ids with a fixed id or a random one. The state machine's FreeSpin entry picks a copy by
 * the response's MinigameId. RegularSpin entry puts back the strips from StartGameResponse.
 */
using ReelsEngine.BaseGame.StateMachine;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components;
using System.Collections.Generic;
using System.Linq;

namespace BRITEVEX.Machines.Slots.Games.Game289.Slot
{
    internal class EnchantedOzIconEnumeratorComponent : IconEnumeratorComponent
    {
        /// <summary>
        /// Filled once in OnStart and handed to IconEnumerator.SetSpinedReels on free-spin entry.
        /// </summary>
        private readonly List<List<int>> _witchSpinedReels = new List<List<int>>();
        private readonly List<List<int>> _wizardSpinedReels = new List<List<int>>();
        protected override void OnStart()
        {
            GameEnvironment.GameStateMachine.FreeSpin.ParamedEntered += ChangeSpinedReelsToFree;
            GameEnvironment.GameStateMachine.RegularSpin.Entered += ChangeSpinedReelsToRegular;
            // All random substitutes are drawn here, once, so a replaced position keeps the same
            // symbol for as long as these lists live.
            var rnd = GameEnvironment.RootScene.Game.Random;

            // Pass i gathers entry i of every configured strip into one new list. For example, 5
            // strips of 30 entries give 30 lists of 5 values. There must be at least one strip,
            // and every strip must be at least as long as the first, or the indexing throws.
            for (var i = 0; i < GameEnvironment.GameConfig.FreeSpinConfig.SpinedReels[0].Count(); i++)
            {
                // The lambda captures the loop variable i, but ToList runs the Select inside the
                // same iteration, so each list is built with the current i.
                _witchSpinedReels.Add(GameEnvironment.GameConfig.FreeSpinConfig.SpinedReels.Select(spinedReel =>
                {
                    switch (spinedReel[i])
                    {
                        // Witch mapping: ids 0 and 13 become 1, ids 19, 18 and 12 get a random id
                        // from rnd.Next(5, 11), and every other id is kept. So 13 becomes 1, while
                        // 1 stays 1.
                        case 0:
                        case 13:
                        {
                            return 1;
                        }
                        case 19:
                        case 18:
                        case 12:
                        {
                            return rnd.Next(5, 11);
                        }
                        default:
                        {
                            return spinedReel[i];
                        }
                    }
                }).ToList());

                _wizardSpinedReels.Add(GameEnvironment.GameConfig.FreeSpinConfig.SpinedReels.Select(spinedReel =>
                {
                    switch (spinedReel[i])
                    {
                        // Wizard mapping mirrors the witch one the other way: ids 0 and 1 become
                        // 13, the same three ids are randomised, and 13 itself passes through
                        // unchanged.
                        case 0:
                        case 1:
                        {
                            return 13;
                        }
                        case 19:
                        case 18:
                        case 12:
                        {
                            return rnd.Next(5, 11);
                        }
                        default:
                        {
                            return spinedReel[i];
                        }
                    }
                }).ToList());
            }

            base.OnStart();
        }

        private void ChangeSpinedReelsToRegular()
        {
            // Restores the strips from the start-game response, so leaving free spins undoes
            // either remapped set.
            GameEnvironment.IconEnumerator.SetSpinedReels(StartGameResponse.SpinedReels);
        }

        private void ChangeSpinedReelsToFree(SpinResponseEx current, SpinResponseEx previous)
        {
            // Minigame 1 selects the witch set, and 3 and 13 both select the wizard set. Any other
            // id falls back to the regular strips, so an unknown free-spin minigame spins on the
            // normal reels.
            switch (current.MinigameId)
            {
                case 1:
                {
                    GameEnvironment.IconEnumerator.SetSpinedReels(_witchSpinedReels);
                    break;
                }
                case 3:
                {
                    GameEnvironment.IconEnumerator.SetSpinedReels(_wizardSpinedReels);
                    break;
                }
                case 13:
                {
                    GameEnvironment.IconEnumerator.SetSpinedReels(_wizardSpinedReels);
                    break;
                }
                default:
                {
                    ChangeSpinedReelsToRegular();
                    break;
                }
            }
        }

        protected override void OnStop()
        {
            GameEnvironment.GameStateMachine.FreeSpin.ParamedEntered -= ChangeSpinedReelsToFree;
            GameEnvironment.GameStateMachine.RegularSpin.Entered -= ChangeSpinedReelsToRegular;

            base.OnStop();
        }
    }
}
