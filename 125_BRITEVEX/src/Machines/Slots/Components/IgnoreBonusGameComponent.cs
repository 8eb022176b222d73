using System.Threading.Tasks;
using BRITEVEX.Machines.Slots.Common.BaseGame;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Component;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.StateMachine;
// using BRITEVEX.Machines.Slots.Games.Common.ReelsEngine; (a namespace the program does not hold; nothing of it is used here)

namespace BRITEVEX.Machines.Slots.Components
{
    public class IgnoreBonusGameComponent : SlotComponentBase, IIgnoreBonusGame
    {
        /// <summary>
        /// Completes at once, so the bonus game step is skipped.
        /// </summary>
        public Task IgnoreBonus()
        {
            return Task.CompletedTask;
        }
    }
}
