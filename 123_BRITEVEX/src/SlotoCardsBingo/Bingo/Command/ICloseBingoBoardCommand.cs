/*
 * Execute is synchronous and void, unlike the open command.
 */
namespace BRITEVEX.SlotoCardsBingo.Bingo.Command
{
    public interface ICloseBingoBoardCommand
    {
        void Execute();
    }
}
