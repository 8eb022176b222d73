// Written from the program's callers: BRITEVEX.Machines.Slots.Components.Actions.Animations.DespicableWolfSlotStopAction is used
// here but not held by this program. Game348's reels stop: the slot stop action (reels stopped on the view reels in turn, with
// the anticipation where the config asks for it); it keeps the bonus icons the machine anticipates.
using System.Collections.Generic;
using ReelsEngine;
using ReelsEngine.BaseGame.Config;

namespace BRITEVEX.Machines.Slots.Components.Actions.Animations
{
    internal class DespicableWolfSlotStopAction : Stop.SlotStopAction
    {
        protected readonly List<int> BonusIcons;

        internal DespicableWolfSlotStopAction(ReelEngine reelEngine, List<List<int>> viewReels, ISpinConfig spinConfig, IAnticipationConfig anticipationConfig,
            IReelSoundModel sounds, IReelAnimationActivator anticipatorActivator, List<int> bonusIcons)
            : base(reelEngine, viewReels, spinConfig, anticipationConfig, sounds, anticipatorActivator)
        {
            BonusIcons = bonusIcons ?? new List<int>();
        }
    }
}
