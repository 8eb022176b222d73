/*
 * One read-write flag; IOpenBingoBoardCommand.Execute takes a bool of the same name.
 */
namespace BRITEVEX.SlotoCardsBingo.Bingo.Board.Context
{
    public interface IBingoBoardContext
    {
        bool AllowAutoClose { set; get; }
    }
}
