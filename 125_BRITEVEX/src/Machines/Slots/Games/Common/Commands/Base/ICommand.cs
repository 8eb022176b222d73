/*
 * A command with a single Execute call and no result.
 */
namespace BRITEVEX.Machines.Slots.Games.Common.Commands.Base
{
    public interface ICommand
    {
        void Execute();
    }
}
