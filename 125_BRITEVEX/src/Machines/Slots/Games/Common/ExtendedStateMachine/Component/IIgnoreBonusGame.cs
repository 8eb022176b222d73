/*
 * Offers one awaitable call, IgnoreBonus, for ignoring a bonus game.
 */
using System.Threading.Tasks;

namespace BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Component
{
    public interface IIgnoreBonusGame
    {
        Task IgnoreBonus(); 
    }
}
